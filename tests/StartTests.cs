/*
 * Tests the start-up path of Frm_Glowna. With the Start setting on, choosing a company database
 * saves it into the connection string and turns Start off. The other tests check cancelling, an
 * unreachable server and a licence refusal for what each leaves in the settings and on screen. The
 * company list window is answered by a Potem action.
 */
using System.Linq;
using System.Windows.Forms;
using elmeTia;
using NUnit.Framework;
using Ustawienia = MailerPrzypomnien.Properties.Settings;

namespace Tests
{
    class StartTests : Baza
    {
        [Test]
        public void TrybStartuZapisujeWybranyPodmiotIWylaczaStart()
        {
            // Filled inside the action, which runs while Show is blocked by the modal list.
            string[] vrlBazy = null;
            Okna.Potem(f =>
            {
                ListBox vrlLista = Okna.Kontrolka<ListBox>(f, "frlstPodmioty");
                vrlBazy = vrlLista.Items.Cast<string>().ToArray();
                vrlLista.SelectedItem = "Firma_Druga";
                Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
            });
            Frm_Glowna vrlOkno = new Frm_Glowna();
            vrlOkno.Show();

            CollectionAssert.IsEmpty(Okna.Komunikaty);
            CollectionAssert.AreEqual(new[] { "Firma_Demo", "Firma_Druga" }, vrlBazy);
            // Reload rereads the saved file, so the checks see what was written rather than
            // in-memory values.
            Ustawienia.Default.Reload();
            StringAssert.Contains("Initial Catalog=Firma_Druga", Ustawienia.Default.elmeTiaConnectionString);
            Assert.IsFalse(Ustawienia.Default.Start);
            Assert.AreEqual("127.0.0.1", Ustawienia.Default.SmtpSerwer, "the other settings keep their values");
            // The choice ends the program, so the main window is no longer visible.
            Assert.IsFalse(vrlOkno.Visible, "the program ends after the choice");
        }

        [Test]
        public void AnulowanieWyboruNiczegoNieZmienia()
        {
            string vrlCiag = Cl_Wspolna.vrsCiagPolaczenia;
            Okna.Potem(f => Okna.Kontrolka<Button>(f, "btnAnuluj").PerformClick());
            // Called directly rather than through the main window.
            Cl_Wspolna.WybierzPodmiot(true, true, InsertSystem.Subiekt);

            Assert.AreEqual(vrlCiag, Cl_Wspolna.vrsCiagPolaczenia);
            Ustawienia.Default.Reload();
            // Start stays on and the catalog is unchanged after cancelling.
            Assert.IsTrue(Ustawienia.Default.Start);
            StringAssert.Contains("Initial Catalog=Firma_Demo", Ustawienia.Default.elmeTiaConnectionString);
        }

        [Test]
        public void BrakSerweraPrzyWyborzeToKomunikatZamiastWyjatku()
        {
            // Port 1 with a 2-second timeout makes the connection fail quickly.
            Cl_Wspolna.vrsCiagPolaczenia = "Data Source=127.0.0.1,1;Initial Catalog=Firma_Demo;User ID=elmetia;Password=elmetia;Connect Timeout=2";
            Cl_Wspolna.WybierzPodmiot(true, true);

            StringAssert.StartsWith("Brak połączenia z serwerem", Okna.Komunikaty.Single());
        }

        [Test]
        public void LicencjaOdmawiaIProgramSieKonczyBezLogowania()
        {
            // With Start off, the licence check runs; Inne stays empty, showing that no login form
            // was shown.
            Ustawienia.Default.Start = false;
            Frm_Glowna vrlOkno = new Frm_Glowna();
            vrlOkno.Show();

            Assert.IsFalse(vrlOkno.Visible, "the program ends at the licence refusal");
            CollectionAssert.IsEmpty(Okna.Inne, "no login form is shown");
        }
    }
}
