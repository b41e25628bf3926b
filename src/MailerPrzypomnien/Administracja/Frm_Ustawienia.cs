/*
 * Dialog that edits the sending parameters and message templates, and also runs SQL typed by the
 * administrator. The constructor loads a Cl_Parametr and copies each value into its control.
 * btnZapisz_Click copies the controls back, persists them through Cl_Parametr.Zapisz and sets
 * DialogResult to OK. The SQL box is independent of the settings: its text goes to a Cl_Polecenie
 * built from Cl_Wspolna.vrsCiagPolaczenia when the form opens.
 */
using System;
using System.Data;
using System.Windows.Forms;
using elmeTia;

namespace MailerPrzypomnien.Administracja
{
    /// <summary>Ustawienia wysyłki, szablony wiadomości i polecenia SQL administratora.</summary>
    public partial class Frm_Ustawienia : DevExpress.XtraEditors.XtraForm
    {
        private Cl_Parametr vrcParametr;
        private Cl_Polecenie vrcPolecenie;

        public Frm_Ustawienia()
        {
            InitializeComponent();

            vrcParametr = new Cl_Parametr();
            vrcParametr.Zaladuj();
            // jedno polecenie obsługuje wszystkie wywołania okna
            vrcPolecenie = new Cl_Polecenie(Cl_Wspolna.vrsCiagPolaczenia);

            frtxtSmtpSerwer.Text = vrcParametr.SmtpSerwer;
            frintSmtpPort.Value = vrcParametr.SmtpPort;
            frchkSmtpSsl.Checked = vrcParametr.SmtpSsl;
            frtxtSmtpLogin.Text = vrcParametr.SmtpLogin;
            frtxtSmtpHaslo.Text = vrcParametr.SmtpHaslo;
            frtxtSmtpNadawca.Text = vrcParametr.SmtpNadawca;
            frtxtSmsLogin.Text = vrcParametr.SmsLogin;
            frtxtSmsHaslo.Text = vrcParametr.SmsHaslo;
            frtxtSmsNadawca.Text = vrcParametr.SmsNadawca;
            // These lookups rely on Zaladuj having put all five template names into Wiadomosci; a
            // missing name throws while the form is being built.
            frtxtWezwanieTemat.Text = vrcParametr.Wiadomosci["WezwanieTemat"];
            frtxtWezwanieTresc.Text = vrcParametr.Wiadomosci["WezwanieTresc"];
            frtxtReklamaTemat.Text = vrcParametr.Wiadomosci["ReklamaTemat"];
            frtxtReklamaTresc.Text = vrcParametr.Wiadomosci["ReklamaTresc"];
            frtxtSmsTresc.Text = vrcParametr.Wiadomosci["SmsTresc"];
        }

        /// <summary>Wstawia znacznik w miejscu kursora treści reklamy, zastępując zaznaczenie.</summary>
        public void TagWstaw(string vrpTag)
        {
            // Setting SelectedText replaces the current selection, or inserts at the caret when
            // nothing is selected. A tag such as {KONTRAHENT_NAZWA} therefore lands where the user
            // was typing.
            frtxtReklamaTresc.SelectedText = vrpTag;
        }

        private void btnWykonaj_Click(object sender, EventArgs e)
        {
            // The query text and the transaction checkbox are read at the moment of the click and
            // passed unchanged.
            vrcPolecenie.Wykonaj(frtxtPolecenie.Text, CommandType.Text, frchkTransakcja.Checked);
        }

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            vrcParametr.SmtpSerwer = frtxtSmtpSerwer.Text;
            vrcParametr.SmtpPort = (int)frintSmtpPort.Value;
            vrcParametr.SmtpSsl = frchkSmtpSsl.Checked;
            vrcParametr.SmtpLogin = frtxtSmtpLogin.Text;
            vrcParametr.SmtpHaslo = frtxtSmtpHaslo.Text;
            vrcParametr.SmtpNadawca = frtxtSmtpNadawca.Text;
            vrcParametr.SmsLogin = frtxtSmsLogin.Text;
            vrcParametr.SmsHaslo = frtxtSmsHaslo.Text;
            vrcParametr.SmsNadawca = frtxtSmsNadawca.Text;
            vrcParametr.Wiadomosci["WezwanieTemat"] = frtxtWezwanieTemat.Text;
            vrcParametr.Wiadomosci["WezwanieTresc"] = frtxtWezwanieTresc.Text;
            vrcParametr.Wiadomosci["ReklamaTemat"] = frtxtReklamaTemat.Text;
            vrcParametr.Wiadomosci["ReklamaTresc"] = frtxtReklamaTresc.Text;
            vrcParametr.Wiadomosci["SmsTresc"] = frtxtSmsTresc.Text;

            // Zapisz persists everything at once. DialogResult is set only after it returns, so an
            // exception during saving leaves the dialog open.
            vrcParametr.Zapisz();
            this.DialogResult = DialogResult.OK;
        }
    }
}
