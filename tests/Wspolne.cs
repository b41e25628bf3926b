/*
 * Shared base for the fixtures. Baza's SetUp deletes saved user.config files, reloads the
 * settings, copies the connection string into Cl_Wspolna and restarts Okna. TearDown disposes
 * every open form. The helpers read fields by reflection, run SQL, and read mail files from the
 * Stuby folder.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using elmeTia;
using NUnit.Framework;
using Ustawienia = MailerPrzypomnien.Properties.Settings;

namespace Tests
{
    /// <summary>The main window with Load skipped: the tests begin behind the licence check.</summary>
    class Glowna : Frm_Glowna
    {
        /// <summary>
        /// Not calling the base method means the Load event never fires.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
        }
    }

    abstract class Baza
    {
        /// <summary>
        /// Folder for mail and SMS files: MAILER_STUBS, or /tmp/mailer-stubs when that variable is
        /// unset.
        /// </summary>
        protected static readonly string Stuby = Environment.GetEnvironmentVariable("MAILER_STUBS") ?? "/tmp/mailer-stubs";

        [SetUp]
        public void Przygotuj()
        {
            string vrlDane = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Deleting every user.config resets user-scoped settings to the application defaults;
            // a missing folder yields no files.
            foreach (string vrlPlik in Directory.Exists(vrlDane) ? Directory.GetFiles(vrlDane, "user.config", SearchOption.AllDirectories) : new string[0])
                File.Delete(vrlPlik);
            Ustawienia.Default.Reload();
            // Copied anew because tests overwrite this static string.
            Cl_Wspolna.vrsCiagPolaczenia = Ustawienia.Default.elmeTiaConnectionString;
            Okna.Start();
        }

        [TearDown]
        public void Posprzataj()
        {
            // ToList takes a snapshot, since disposing forms changes OpenForms.
            foreach (Form vrlOkno in Application.OpenForms.Cast<Form>().ToList())
                vrlOkno.Dispose();
            // Lets messages queued by the disposal run before the next test.
            Application.DoEvents();
        }

        protected static T Pole<T>(object vrpObiekt, string vrpNazwa)
        {
            // Walks up the base types because GetField does not return private fields declared in
            // a base class; throws MissingFieldException if none matches.
            for (Type vrlTyp = vrpObiekt.GetType(); vrlTyp != null; vrlTyp = vrlTyp.BaseType)
            {
                FieldInfo vrlPole = vrlTyp.GetField(vrpNazwa, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (vrlPole != null)
                    return (T)vrlPole.GetValue(vrpObiekt);
            }
            throw new MissingFieldException(vrpNazwa);
        }

        protected static void Sql(string vrpPolecenie)
        {
            using (SqlConnection vrlPolaczenie = new SqlConnection(Ustawienia.Default.elmeTiaConnectionString))
            {
                vrlPolaczenie.Open();
                new SqlCommand(vrpPolecenie, vrlPolaczenie).ExecuteNonQuery();
            }
        }

        /// <summary>Reads the bodies of the mails the SMTP server kept, decoded.</summary>
        protected static string[] Poczta()
        {
            string vrlFolder = Path.Combine(Stuby, "poczta", "new");
            return !Directory.Exists(vrlFolder) ? new string[0] : Directory.GetFiles(vrlFolder).Select(p => Dekoduj(File.ReadAllText(p))).ToArray();
        }

        protected static void WyczyscPoczte()
        {
            foreach (string vrlPlik in Poczta().Length > 0 ? Directory.GetFiles(Path.Combine(Stuby, "poczta", "new")) : new string[0])
                File.Delete(vrlPlik);
        }

        static string Dekoduj(string vrpMail)
        {
            // Headers end at the first blank line written with LF line ends; without one, IndexOf
            // gives -1 and Substring throws.
            int vrlPoczatek = vrpMail.IndexOf("\n\n", StringComparison.Ordinal);
            string vrlNaglowki = vrpMail.Substring(0, vrlPoczatek), vrlTresc = vrpMail.Substring(vrlPoczatek + 2);
            // If "base64" appears anywhere in the headers, the whole body is decoded as UTF-8
            // after its line breaks are removed.
            if (vrlNaglowki.Contains("base64"))
                vrlTresc = Encoding.UTF8.GetString(Convert.FromBase64String(vrlTresc.Replace("\n", "").Replace("\r", "")));
            return vrlNaglowki + "\n\n" + vrlTresc;
        }
    }
}
