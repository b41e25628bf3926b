/*
 * Holds the SMTP and SMS sending parameters and five message templates as a working copy of the
 * user settings. Zaladuj copies each value from Properties.Settings.Default into the fields and
 * fills Wiadomosci under the names in vrcSzablony. The caller then edits the fields, and Zapisz
 * writes them all back and persists them with Save.
 */
using System.Collections.Generic;

namespace MailerPrzypomnien.Administracja
{
    /// <summary>Parametry wysyłki poczty i SMS, trzymane w ustawieniach użytkownika.</summary>
    public class Cl_Parametr
    {
        public string SmtpSerwer;
        public int SmtpPort;
        public bool SmtpSsl;
        public string SmtpLogin;
        public string SmtpHaslo;
        public string SmtpNadawca;
        public string SmsLogin;
        public string SmsHaslo;
        public string SmsNadawca;

        /// <summary>Szablony wiadomości według nazw ustawień.</summary>
        public Dictionary<string, string> Wiadomosci = new Dictionary<string, string>();

        /// <summary>
        /// Each name is both a Wiadomosci key and a settings property name, and Zaladuj and Zapisz
        /// loop over this list. A new template therefore needs an entry here and a matching string
        /// setting.
        /// </summary>
        private static readonly string[] vrcSzablony = { "WezwanieTemat", "WezwanieTresc", "ReklamaTemat", "ReklamaTresc", "SmsTresc" };

        public void Zaladuj()
        {
            Properties.Settings vrlUstawienia = Properties.Settings.Default;
            SmtpSerwer = vrlUstawienia.SmtpSerwer;
            SmtpPort = vrlUstawienia.SmtpPort;
            SmtpSsl = vrlUstawienia.SmtpSsl;
            SmtpLogin = vrlUstawienia.SmtpLogin;
            SmtpHaslo = vrlUstawienia.SmtpHaslo;
            SmtpNadawca = vrlUstawienia.SmtpNadawca;
            SmsLogin = vrlUstawienia.SmsLogin;
            SmsHaslo = vrlUstawienia.SmsHaslo;
            SmsNadawca = vrlUstawienia.SmsNadawca;

            // The settings indexer returns object, so each template setting must hold a string for
            // the cast to succeed.
            foreach (string vrlNazwa in vrcSzablony)
                Wiadomosci[vrlNazwa] = (string)vrlUstawienia[vrlNazwa];
        }

        public void Zapisz()
        {
            Properties.Settings vrlUstawienia = Properties.Settings.Default;
            vrlUstawienia.SmtpSerwer = SmtpSerwer;
            vrlUstawienia.SmtpPort = SmtpPort;
            vrlUstawienia.SmtpSsl = SmtpSsl;
            vrlUstawienia.SmtpLogin = SmtpLogin;
            vrlUstawienia.SmtpHaslo = SmtpHaslo;
            vrlUstawienia.SmtpNadawca = SmtpNadawca;
            vrlUstawienia.SmsLogin = SmsLogin;
            vrlUstawienia.SmsHaslo = SmsHaslo;
            vrlUstawienia.SmsNadawca = SmsNadawca;

            // Each key is read with the dictionary indexer, so every name must already be in
            // Wiadomosci, as Zaladuj ensures. Otherwise a KeyNotFoundException stops the method
            // before Save runs.
            foreach (string vrlNazwa in vrcSzablony)
                vrlUstawienia[vrlNazwa] = Wiadomosci[vrlNazwa];

            vrlUstawienia.Save();
        }
    }
}
