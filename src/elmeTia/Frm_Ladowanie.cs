/*
 * Waiting window with a marquee progress bar whose text callers can replace through MainLabel;
 * ControlBox is off, so it shows no close button.
 */
using System.Windows.Forms;

namespace elmeTia
{
    /// <summary>Okno pokazywane w czasie pracy w tle.</summary>
    public class Frm_Ladowanie : DevExpress.XtraEditors.XtraForm
    {
        private System.Windows.Forms.Label lblTekst;
        private System.Windows.Forms.ProgressBar prgPostep;

        private void InitializeComponent()
        {
            this.lblTekst = new System.Windows.Forms.Label();
            this.prgPostep = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblTekst
            // 
            this.lblTekst.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTekst.Name = "lblTekst";
            this.lblTekst.Size = new System.Drawing.Size(300, 40);
            this.lblTekst.TabIndex = 0;
            this.lblTekst.Text = "Trwa ładowanie danych...";
            this.lblTekst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // prgPostep
            // 
            this.prgPostep.Location = new System.Drawing.Point(20, 45);
            this.prgPostep.MarqueeAnimationSpeed = 30;
            this.prgPostep.Name = "prgPostep";
            this.prgPostep.Size = new System.Drawing.Size(260, 18);
            this.prgPostep.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.prgPostep.TabIndex = 1;
            // 
            // Frm_Ladowanie
            // 
            this.ClientSize = new System.Drawing.Size(300, 80);
            this.ControlBox = false;
            this.Controls.Add(this.prgPostep);
            this.Controls.Add(this.lblTekst);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Frm_Ladowanie";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Proszę czekać";
            this.ResumeLayout(false);
        }

        public Frm_Ladowanie()
        {
            InitializeComponent();
        }

        /// <summary>Tekst pokazywany w oknie.</summary>
        public string MainLabel
        {
            get { return lblTekst.Text; }
            set { lblTekst.Text = value; }
        }
    }
}
