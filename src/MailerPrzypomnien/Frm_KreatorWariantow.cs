/*
 * Dialog that lets the user choose which columns of a grid view are visible and name the variant.
 * On save, visibility is applied directly to the caller's GridView, and the caller reads the
 * trimmed name afterwards through Nazwa.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace MailerPrzypomnien
{
    /// <summary>Kreator wariantu: wybór widocznych kolumn listy i nazwa wariantu.</summary>
    public class Frm_KreatorWariantow : DevExpress.XtraEditors.XtraForm
    {
        private System.Windows.Forms.CheckedListBox frlstKolumny;
        private System.Windows.Forms.Label lblNazwa;
        private System.Windows.Forms.TextBox frtxtNazwa;
        private DevExpress.XtraEditors.SimpleButton btnZapisz;
        private DevExpress.XtraEditors.SimpleButton btnAnuluj;

        private GridView vrcWidok;

        private void InitializeComponent()
        {
            this.frlstKolumny = new System.Windows.Forms.CheckedListBox();
            this.lblNazwa = new System.Windows.Forms.Label();
            this.frtxtNazwa = new System.Windows.Forms.TextBox();
            this.btnZapisz = new DevExpress.XtraEditors.SimpleButton();
            this.btnAnuluj = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // frlstKolumny
            // 
            this.frlstKolumny.CheckOnClick = true;
            this.frlstKolumny.Location = new System.Drawing.Point(8, 8);
            this.frlstKolumny.Name = "frlstKolumny";
            this.frlstKolumny.Size = new System.Drawing.Size(264, 184);
            this.frlstKolumny.TabIndex = 0;
            // 
            // lblNazwa
            // 
            this.lblNazwa.AutoSize = true;
            this.lblNazwa.Location = new System.Drawing.Point(8, 203);
            this.lblNazwa.Name = "lblNazwa";
            this.lblNazwa.Text = "Nazwa wariantu:";
            // 
            // frtxtNazwa
            // 
            this.frtxtNazwa.Location = new System.Drawing.Point(100, 200);
            this.frtxtNazwa.Name = "frtxtNazwa";
            this.frtxtNazwa.Size = new System.Drawing.Size(172, 21);
            this.frtxtNazwa.TabIndex = 1;
            // 
            // btnZapisz
            // 
            this.btnZapisz.Location = new System.Drawing.Point(116, 230);
            this.btnZapisz.Name = "btnZapisz";
            this.btnZapisz.Size = new System.Drawing.Size(75, 23);
            this.btnZapisz.TabIndex = 2;
            this.btnZapisz.Text = "Zapisz";
            this.btnZapisz.Click += new System.EventHandler(this.btnZapisz_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(197, 230);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 3;
            this.btnAnuluj.Text = "Anuluj";
            // 
            // Frm_KreatorWariantow
            // 
            this.AcceptButton = this.btnZapisz;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(280, 261);
            this.Controls.Add(this.frlstKolumny);
            this.Controls.Add(this.lblNazwa);
            this.Controls.Add(this.frtxtNazwa);
            this.Controls.Add(this.btnZapisz);
            this.Controls.Add(this.btnAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_KreatorWariantow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kreator wariantów";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public Frm_KreatorWariantow(GridView vrpWidok, string vrpNazwa)
        {
            InitializeComponent();
            vrcWidok = vrpWidok;
            frtxtNazwa.Text = vrpNazwa;
            // Items are added in the view's column order, so item i corresponds to Columns[i] when
            // saving.
            foreach (GridColumn vrlKolumna in vrcWidok.Columns)
            {
                frlstKolumny.Items.Add(vrlKolumna.FieldName, vrlKolumna.Visible);
            }
        }

        /// <summary>Nazwa zapisywanego wariantu.</summary>
        public string Nazwa
        {
            get { return frtxtNazwa.Text.Trim(); }
        }

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            // Both a non-blank trimmed name and at least one checked column are required.
            // Otherwise a warning is shown, the dialog stays open and the view is left untouched.
            if (Nazwa == "" || frlstKolumny.CheckedItems.Count == 0)
            {
                elmeTia.Cl_Wspolna.Ostrzezenie("Podaj nazwę wariantu i wybierz co najmniej jedną kolumnę");
                return;
            }
            for (int vrlI = 0; vrlI < frlstKolumny.Items.Count; vrlI++)
            {
                vrcWidok.Columns[vrlI].Visible = frlstKolumny.GetItemChecked(vrlI);
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
