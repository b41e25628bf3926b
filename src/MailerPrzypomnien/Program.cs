/*
 * Entry point: enables visual styles, switches off compatible GDI+ text rendering, and runs
 * Frm_Glowna as the main form until it closes.
 */
using System;
using System.Windows.Forms;

namespace MailerPrzypomnien
{
    static class Program
    {
        /// <summary>Główny punkt wejścia programu.</summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new elmeTia.Frm_Glowna());
        }
    }
}
