/*
 * A dialog for choosing one database on the SQL Server instance named in a connection string. The
 * caller builds it and calls Wczytaj, which fills the list from sys.databases and tries to
 * preselect the connection's own catalog. The caller then shows the dialog and, after OK, reads
 * the choice from Podmiot. OK, Enter and a double-click on the list all go through btnOK_Click,
 * which will not close the dialog while nothing is selected; Anuluj and Esc cancel.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace elmeTia
{
    /// <summary>Wybór bazy podmiotu spośród baz serwera.</summary>
    public class Frm_WyborPodmiotu : DevExpress.XtraEditors.XtraForm
    {
        private System.Windows.Forms.ListBox frlstPodmioty;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnAnuluj;

        private void InitializeComponent()
        {
            this.frlstPodmioty = new System.Windows.Forms.ListBox();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnAnuluj = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // frlstPodmioty
            // 
            this.frlstPodmioty.Location = new System.Drawing.Point(8, 8);
            this.frlstPodmioty.Name = "frlstPodmioty";
            this.frlstPodmioty.Size = new System.Drawing.Size(264, 160);
            this.frlstPodmioty.TabIndex = 0;
            this.frlstPodmioty.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(116, 176);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Wybierz";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(197, 176);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btnAnuluj.TabIndex = 2;
            this.btnAnuluj.Text = "Anuluj";
            // 
            // Frm_WyborPodmiotu
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(280, 207);
            this.Controls.Add(this.frlstPodmioty);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_WyborPodmiotu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wybór podmiotu";
            this.ResumeLayout(false);
        }

        public Frm_WyborPodmiotu(InsertSystem vrpSystem)
        {
            InitializeComponent();
            this.Text = "Wybór podmiotu - " + vrpSystem;
        }

        /// <summary>Nazwa wybranej bazy.</summary>
        public string Podmiot
        {
            // Convert.ToString turns a missing selection (null) into an empty string.
            get { return Convert.ToString(frlstPodmioty.SelectedItem); }
        }

        /// <summary>Wczytuje bazy serwera wskazanego w ciągu połączenia.</summary>
        public void Wczytaj(string vrpCiagPolaczenia)
        {
            string vrlBiezaca = new SqlConnectionStringBuilder(vrpCiagPolaczenia).InitialCatalog;
            using (SqlConnection vrlPolaczenie = new SqlConnection(vrpCiagPolaczenia))
            {
                // A database_id above 4 leaves out SQL Server's four system databases (master,
                // tempdb, model and msdb).
                SqlCommand vrlKomenda = new SqlCommand("SELECT name FROM sys.databases WHERE database_id > 4 ORDER BY name", vrlPolaczenie);
                vrlPolaczenie.Open();
                using (SqlDataReader vrlCzytnik = vrlKomenda.ExecuteReader())
                {
                    while (vrlCzytnik.Read())
                    {
                        frlstPodmioty.Items.Add(vrlCzytnik.GetString(0));
                    }
                }
            }
            frlstPodmioty.SelectedItem = vrlBiezaca;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (frlstPodmioty.SelectedItem == null)
            {
                Cl_Wspolna.Ostrzezenie("Wybierz podmiot z listy");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
