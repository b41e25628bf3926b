/*
 * Tests the login form in the two modes chosen by its constructor flag. With true, the stored
 * password is compared against the encoding from InsERT.DodatkiClass. With false, a coded password
 * is checked and its case matters. A successful login sets DialogResult to OK and fills the static
 * Cl_Wspolna user fields. Warnings shown as message boxes are read back from Okna.Komunikaty.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using elmeTia;
using NUnit.Framework;

namespace Tests
{
    class LogowanieTests : Baza
    {
        /// <summary>
        /// The user is chosen by matching uz_nazwisko in the lookup's BindingSource rows; Single
        /// throws if the name is missing or repeated, and null leaves nobody chosen.
        /// </summary>
        Frm_Logowanie Otworz(bool vrpSfera, string vrpUzytkownik)
        {
            Frm_Logowanie vrlOkno = new Frm_Logowanie(vrpSfera);
            vrlOkno.Show();
            if (vrpUzytkownik != null)
            {
                LookUpEdit vrlLista = Okna.Kontrolka<LookUpEdit>(vrlOkno, "frintUzytkownik");
                vrlLista.EditValue = ((BindingSource)vrlLista.Properties.DataSource).Cast<DataRowView>()
                    .Single(r => r["uz_nazwisko"].ToString() == vrpUzytkownik);
            }
            return vrlOkno;
        }

        /// <summary>
        /// Message boxes raised by the click are answered by the Okna timer while the click is
        /// blocked, so Komunikaty is filled when this returns.
        /// </summary>
        static void Zaloguj(Form vrpOkno, string vrpHaslo)
        {
            Okna.Kontrolka<TextBox>(vrpOkno, "frtxtHaslo").Text = vrpHaslo;
            Okna.Kontrolka<SimpleButton>(vrpOkno, "btnZaloguj").PerformClick();
        }

        [Test]
        public void LogowaniePrzezInsertListujeUzytkownikowIPrzyjmujeDobreHaslo()
        {
            Frm_Logowanie vrlOkno = Otworz(true, "Kowalski Jan");
            LookUpEdit vrlLista = Okna.Kontrolka<LookUpEdit>(vrlOkno, "frintUzytkownik");
            CollectionAssert.AreEqual(new[] { "Kowalski Jan", "Nowak Anna" },
                ((BindingSource)vrlLista.Properties.DataSource).Cast<DataRowView>().Select(r => r["uz_nazwisko"].ToString()));

            Zaloguj(vrlOkno, "zle");
            // Exactly one warning, and the form stays open.
            CollectionAssert.AreEqual(new[] { "Hasło jest nieprawidłowe" }, Okna.Komunikaty);
            Assert.AreNotEqual(DialogResult.OK, vrlOkno.DialogResult);

            Zaloguj(vrlOkno, "jan");
            Assert.AreEqual(DialogResult.OK, vrlOkno.DialogResult);
            Assert.AreEqual(1, Cl_Wspolna.vrsUzytkownikId);
            Assert.AreEqual("Kowalski Jan", Cl_Wspolna.vrsUzytkownikNazwa);
            // The stored value must equal InsERT's own encoding of the same password.
            Assert.AreEqual(new InsERT.DodatkiClass().Szyfruj("jan"), Cl_Wspolna.vrsUzytkownikHasloSub);
        }

        [Test]
        public void LogowanieZwykleSprawdzaHasloKodowaneXor()
        {
            Frm_Logowanie vrlOkno = Otworz(false, "Nowicki");
            Zaloguj(vrlOkno, "admin1");
            // "admin1" fails even though "ADMIN1" is accepted next.
            Assert.AreNotEqual(DialogResult.OK, vrlOkno.DialogResult, "the coded password is case-sensitive");

            Zaloguj(vrlOkno, "ADMIN1");
            Assert.AreEqual(DialogResult.OK, vrlOkno.DialogResult);
            Assert.AreEqual("Adam Nowicki", Cl_Wspolna.vrsUzytkownikNazwa);
            Assert.AreEqual(1, Cl_Wspolna.vrsUzytkownikTyp);
            Assert.AreEqual("ADMIN1", Cl_Wspolna.vrsUzytkownikHaslo);
        }

        [Test]
        public void BezWybranegoUzytkownikaOstrzega()
        {
            Frm_Logowanie vrlOkno = Otworz(true, null);
            Zaloguj(vrlOkno, "jan");
            CollectionAssert.AreEqual(new[] { "Wybierz użytkownika z listy" }, Okna.Komunikaty);
            Assert.AreNotEqual(DialogResult.OK, vrlOkno.DialogResult);
        }

        [Test]
        public void TrzecieZleHasloKonczyProgram()
        {
            // The first two failures leave the form open; the third closes it, and each attempt
            // raised one message box, giving 3.
            Frm_Logowanie vrlOkno = Otworz(false, "Kowalski");
            Zaloguj(vrlOkno, "x");
            Zaloguj(vrlOkno, "y");
            Assert.IsTrue(vrlOkno.Visible);
            Zaloguj(vrlOkno, "z");
            Assert.AreEqual(3, Okna.Komunikaty.Count);
            Assert.IsFalse(vrlOkno.Visible, "the third wrong password ends the program");
        }

        [Test]
        public void BladBazyWychodziZKonstruktoraJakoSqlException()
        {
            // The wrong password makes the constructor's database read fail; 18456 is SQL Server's
            // login-failed error number.
            Cl_Wspolna.vrsCiagPolaczenia = "Data Source=127.0.0.1;Initial Catalog=Firma_Demo;User ID=elmetia;Password=zle";
            SqlException vrlBlad = Assert.Throws<SqlException>(() => new Frm_Logowanie(true));
            Assert.AreEqual(18456, vrlBlad.Number);
        }
    }
}
