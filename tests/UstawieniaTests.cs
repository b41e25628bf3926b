/*
 * Tests the settings window. Values saved from it are read back through Cl_Parametr after the
 * settings are reloaded. Tag buttons insert text at the caret of the advertising template. The SQL
 * command box runs statements with and without a transaction. The database state is checked over a
 * separate connection.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MailerPrzypomnien.Administracja;
using NUnit.Framework;

namespace Tests
{
    class UstawieniaTests : Baza
    {
        [Test]
        public void UstawieniaZapisaneZOknaWracajaPrzezParametry()
        {
            // Runs when the nav item opens the settings window modally.
            Okna.Potem(f =>
            {
                Assert.IsInstanceOf<Frm_Ustawienia>(f);
                Okna.Kontrolka<TextBox>(f, "frtxtSmtpSerwer").Text = "poczta.example.com";
                Okna.Kontrolka<NumericUpDown>(f, "frintSmtpPort").Value = 587;
                Okna.Kontrolka<TextBox>(f, "frtxtReklamaTresc").Text = "Oferta dla {KONTRAHENT_NAZWA}";
                Okna.Kontrolka<SimpleButton>(f, "btnZapisz").PerformClick();
            });
            Glowna vrlGlowna = new Glowna();
            vrlGlowna.Show();
            Pole<DevExpress.XtraNavBar.NavBarItem>(vrlGlowna, "navBarItemUstawienia").PerformClick();

            // Reload makes Cl_Parametr read the values saved to disk.
            MailerPrzypomnien.Properties.Settings.Default.Reload();
            Cl_Parametr vrlParametr = new Cl_Parametr();
            vrlParametr.Zaladuj();
            Assert.AreEqual("poczta.example.com", vrlParametr.SmtpSerwer);
            Assert.AreEqual(587, vrlParametr.SmtpPort);
            // The template is stored under the key ReklamaTresc.
            Assert.AreEqual("Oferta dla {KONTRAHENT_NAZWA}", vrlParametr.Wiadomosci["ReklamaTresc"]);
        }

        [Test]
        public void ZnacznikWstawiaSieWMiejscuKursoraSzablonuReklamy()
        {
            Frm_Ustawienia vrlOkno = new Frm_Ustawienia();
            vrlOkno.Show();
            TextBox vrlSzablon = Okna.Kontrolka<TextBox>(vrlOkno, "frtxtReklamaTresc");
            // The text has two spaces, and index 4 puts the caret between them, after "Dla ".
            vrlSzablon.Text = "Dla  - oferta";
            vrlSzablon.Select(4, 0);
            Okna.Kontrolka<SimpleButton>(vrlOkno, "btnSymbolKh").PerformClick();
            Assert.AreEqual("Dla {KONTRAHENT_SYMBOL} - oferta", vrlSzablon.Text);
            // The second tag lands right after the first, so the caret moves to the end of the
            // inserted text.
            Okna.Kontrolka<SimpleButton>(vrlOkno, "btnKhNazwa").PerformClick();
            Assert.AreEqual("Dla {KONTRAHENT_SYMBOL}{KONTRAHENT_NAZWA} - oferta", vrlSzablon.Text);
        }

        [Test]
        public void PolecenieSqlWTransakcjiIBezNiejJednoPoDrugim()
        {
            Frm_Ustawienia vrlOkno = new Frm_Ustawienia();
            vrlOkno.Show();
            TextBox vrlPolecenie = Okna.Kontrolka<TextBox>(vrlOkno, "frtxtPolecenie");
            CheckBox vrlTransakcja = Okna.Kontrolka<CheckBox>(vrlOkno, "frchkTransakcja");
            Button vrlWykonaj = Okna.Kontrolka<Button>(vrlOkno, "btnWykonaj");

            vrlPolecenie.Text = "UPDATE sl_CechaKh SET ckh_Nazwa = 'VIP' WHERE ckh_Id = 1";
            vrlTransakcja.Checked = true;
            vrlWykonaj.PerformClick();
            vrlTransakcja.Checked = false;
            vrlWykonaj.PerformClick();
            // Both modes report the same success message.
            CollectionAssert.AreEqual(new[] { "Polecenie zostało wykonane.", "Polecenie zostało wykonane." }, Okna.Komunikaty);

            // The UPDATE is followed by a division by zero; inside the transaction the update is
            // rolled back, which the final Nazwa check confirms.
            vrlPolecenie.Text = "UPDATE sl_CechaKh SET ckh_Nazwa = 'X' WHERE ckh_Id = 1; SELECT 1/0";
            vrlTransakcja.Checked = true;
            vrlWykonaj.PerformClick();
            vrlPolecenie.Text = "UPDATE brak_tabeli SET x = 1";
            vrlTransakcja.Checked = false;
            vrlWykonaj.PerformClick();
            // Each failure adds one message, giving 4 in all; the missing-table error names the
            // table.
            Assert.AreEqual(4, Okna.Komunikaty.Count);
            StringAssert.Contains("brak_tabeli", Okna.Komunikaty[3]);

            // A no-op update, so the name read afterwards is whatever the earlier steps left.
            vrlPolecenie.Text = "UPDATE sl_CechaKh SET ckh_Nazwa = ckh_Nazwa WHERE ckh_Id = 1";
            vrlWykonaj.PerformClick();
            Assert.AreEqual("Polecenie zostało wykonane.", Okna.Komunikaty[4]);
            Assert.AreEqual("VIP", Nazwa());
        }

        string Nazwa()
        {
            // A fresh connection reads the value straight from the database, not from the window.
            using (var vrlPolaczenie = new System.Data.SqlClient.SqlConnection(MailerPrzypomnien.Properties.Settings.Default.elmeTiaConnectionString))
            {
                vrlPolaczenie.Open();
                return (string)new System.Data.SqlClient.SqlCommand("SELECT ckh_Nazwa FROM sl_CechaKh WHERE ckh_Id = 1", vrlPolaczenie).ExecuteScalar();
            }
        }
    }
}
