/*
 * Shared static state and dialogs: the current connection string, program name and version, user
 * fields, message-box helpers captioned with vrsProgramNazwa, and database selection.
 * WybierzPodmiot takes vrsCiagPolaczenia and lets Frm_WyborPodmiotu list databases on that server.
 * On confirmation it writes the chosen database back into vrsCiagPolaczenia and, if requested,
 * into the saved setting that the table adapters read.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace elmeTia
{
    /// <summary>System, dla którego wybierany jest podmiot.</summary>
    public enum InsertSystem
    {
        Subiekt
    }

    /// <summary>Wspólne ustawienia i komunikaty programu.</summary>
    public static class Cl_Wspolna
    {
        public static string vrsCiagPolaczenia;
        public static string vrsProgramNazwa = "eMailer wezwania";
        public static string vrsProgramNazwaLicencja = "eMailer";
        /// <summary>
        /// Computed once when the class is first used, from the version of the assembly containing
        /// Cl_Wspolna.
        /// </summary>
        public static string vrsWersja = typeof(Cl_Wspolna).Assembly.GetName().Version.ToString();

        public static int vrsUzytkownikId;
        public static string vrsUzytkownikNazwa;
        public static string vrsUzytkownikHaslo;
        public static byte vrsUzytkownikTyp;
        public static string vrsUzytkownikNazwaSub;
        public static string vrsUzytkownikHasloSub;

        public static void Komunikat(string vrpTresc)
        {
            MessageBox.Show(vrpTresc, vrsProgramNazwa, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Blad(string vrpTresc)
        {
            MessageBox.Show(vrpTresc, vrsProgramNazwa, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Ostrzezenie(string vrpTresc)
        {
            MessageBox.Show(vrpTresc, vrsProgramNazwa, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static bool Pytanie(string vrpTresc)
        {
            // Returns true only when the user picks Yes.
            return MessageBox.Show(vrpTresc, vrsProgramNazwa, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public static void WybierzPodmiot(bool vrpStart, bool vrpZapisz)
        {
            // Subiekt is the only InsertSystem value.
            WybierzPodmiot(vrpStart, vrpZapisz, InsertSystem.Subiekt);
        }

        /// <summary>
        /// Pokazuje listę baz serwera z bieżącego ciągu połączenia. Wybrana baza trafia do ciągu
        /// połączenia, a przy zapisie do ustawień, z wyłączonym trybem Start.
        /// </summary>
        public static void WybierzPodmiot(bool vrpStart, bool vrpZapisz, InsertSystem vrpSystem)
        {
            SqlConnectionStringBuilder vrlCiag = new SqlConnectionStringBuilder(vrsCiagPolaczenia);
            Frm_WyborPodmiotu vrlOkno = new Frm_WyborPodmiotu(vrpSystem);
            try
            {
                vrlOkno.Wczytaj(vrsCiagPolaczenia);
            }
            catch (SqlException vrlEx)
            {
                // Only SqlException is caught. The message names the server from the connection
                // string, and the method returns with vrsCiagPolaczenia unchanged; other
                // exceptions propagate.
                Blad("Brak połączenia z serwerem " + vrlCiag.DataSource + ".\n" + vrlEx.Message);
                return;
            }

            if (vrlOkno.ShowDialog() == DialogResult.OK)
            {
                // Only the database name changes; the server and all other keys of the string are
                // kept. Without vrpZapisz, the choice lasts only in memory for this run.
                vrlCiag.InitialCatalog = vrlOkno.Podmiot;
                vrsCiagPolaczenia = vrlCiag.ConnectionString;

                if (vrpZapisz)
                {
                    MailerPrzypomnien.Properties.Settings.Default.elmeTiaConnectionString = vrsCiagPolaczenia;
                    if (vrpStart)
                    {
                        // With vrpStart, Start is cleared here so that it is stored as false
                        // together with the new connection string.
                        MailerPrzypomnien.Properties.Settings.Default.Start = false;
                    }
                    MailerPrzypomnien.Properties.Settings.Default.Save();
                }
            }
        }
    }
}
