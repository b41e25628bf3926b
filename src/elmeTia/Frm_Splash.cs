/*
 * Shows the licence text centred in a small fixed window titled with the program name and version
 * from Cl_Wspolna; a click on the text, or the 2.5-second timer tick when auto-close is asked for,
 * closes it through Zamknij.
 */
using System;
using System.Windows.Forms;

namespace elmeTia
{
    /// <summary>Okno powitalne z danymi licencji.</summary>
    public class Frm_Splash : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblLicencja;
        private System.Windows.Forms.Timer tmrZamknij;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblLicencja = new System.Windows.Forms.Label();
            this.tmrZamknij = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblLicencja
            // 
            this.lblLicencja.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLicencja.Name = "lblLicencja";
            this.lblLicencja.TabIndex = 0;
            this.lblLicencja.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLicencja.Click += new System.EventHandler(this.Zamknij);
            // 
            // tmrZamknij
            // 
            this.tmrZamknij.Interval = 2500;
            this.tmrZamknij.Tick += new System.EventHandler(this.Zamknij);
            // 
            // Frm_Splash
            // 
            this.ClientSize = new System.Drawing.Size(340, 160);
            this.Controls.Add(this.lblLicencja);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Frm_Splash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        /// <param name="vrpAutoZamkniecie">true: okno zamyka się samo po chwili</param>
        /// <param name="vrpTekst">tekst licencji</param>
        public Frm_Splash(bool vrpAutoZamkniecie, string vrpTekst)
        {
            InitializeComponent();
            this.Text = Cl_Wspolna.vrsProgramNazwa + " " + Cl_Wspolna.vrsWersja;
            lblLicencja.Text = vrpTekst;
            tmrZamknij.Enabled = vrpAutoZamkniecie;
        }

        private void Zamknij(object sender, EventArgs e)
        {
            // Stopping the timer first keeps it from ticking into this handler again once the
            // window is closing.
            tmrZamknij.Enabled = false;
            Close();
        }
    }
}
