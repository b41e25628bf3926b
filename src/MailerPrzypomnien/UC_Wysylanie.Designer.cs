using System.ComponentModel;

namespace MailerPrzypomnien {
    partial class UC_Wysylanie {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        protected IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod wygenerowany przez Projektanta składników

        /// <summary>
        /// Metoda wspomagająca rejestrację projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Wysylanie));
            this.zzsemiListaRozrachunkowBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dS_DataSet = new MailerPrzypomnien.DS_DataSet();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.backgroundWorkerPobieranieDanych = new System.ComponentModel.BackgroundWorker();
            this.colnzf_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colnzf_IdObiektu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colnzf_IdDokumentAuto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colnzf_Data = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colnzf_NumerPelny = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coladr_Symbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coladr_Nazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colnzf_TerminPlatnosci = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDniSpoznienia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colnaleznosc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colkh_EMail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coltel_Numer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dS_DataSetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.btnFiltr = new System.Windows.Forms.Button();
            this.frtxtTowarSymbol = new DevExpress.XtraEditors.TextEdit();
            this.zzs_emi_ListaRozrachunkowTableAdapter = new MailerPrzypomnien.DS_DataSetTableAdapters.zzs_emi_ListaRozrachunkowTableAdapter();
            this.queriesTableAdapter1 = new MailerPrzypomnien.DS_DataSetTableAdapters.QueriesTableAdapter();
            this.backgroundWorkerWysylanie = new System.ComponentModel.BackgroundWorker();
            this.sl_CechaKhTableAdapter1 = new MailerPrzypomnien.DS_DataSetTableAdapters.sl_CechaKhTableAdapter();
            this.sl_GrupaKhTableAdapter1 = new MailerPrzypomnien.DS_DataSetTableAdapters.sl_GrupaKhTableAdapter();
            this.slCechaKhBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.slGrupaKhBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblGrupaKh = new System.Windows.Forms.Label();
            this.frintGrupaKh = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCechaKh = new System.Windows.Forms.Label();
            this.frintCechaKh = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.zzsemiListaRozrachunkowBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dS_DataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dS_DataSetBindingSource)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtTowarSymbol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slCechaKhBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slGrupaKhBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // zzsemiListaRozrachunkowBindingSource
            // 
            this.zzsemiListaRozrachunkowBindingSource.DataMember = "zzs_emi_ListaRozrachunkow";
            this.zzsemiListaRozrachunkowBindingSource.DataSource = this.dS_DataSet;
            // 
            // dS_DataSet
            // 
            this.dS_DataSet.DataSetName = "DS_DataSet";
            this.dS_DataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // backgroundWorkerPobieranieDanych
            // 
            this.backgroundWorkerPobieranieDanych.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerPobieranieDanych_DoWork);
            this.backgroundWorkerPobieranieDanych.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerPobieranieDanych_RunWorkerCompleted);
            // 
            // backgroundWorkerWysylanie
            // 
            this.backgroundWorkerWysylanie.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerWysylanie_DoWork);
            this.backgroundWorkerWysylanie.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerWysylanie_RunWorkerCompleted);
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.zzsemiListaRozrachunkowBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colnzf_Id,
            this.colnzf_IdObiektu,
            this.colnzf_IdDokumentAuto,
            this.colnzf_Data,
            this.colnzf_NumerPelny,
            this.coladr_Symbol,
            this.coladr_Nazwa,
            this.colnzf_TerminPlatnosci,
            this.colDniSpoznienia,
            this.colnaleznosc,
            this.colkh_EMail,
            this.coltel_Numer});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // Root
            // 
            this.Root.CustomizationFormText = "Root";
            this.Root.Location = new System.Drawing.Point(0, 0);
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(553, 319);
            this.Root.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Text = "Root";
            // 
            // colnzf_Id
            // 
            this.colnzf_Id.FieldName = "nzf_Id";
            this.colnzf_Id.Name = "colnzf_Id";
            this.colnzf_Id.Visible = true;
            this.colnzf_Id.VisibleIndex = 0;
            // 
            // colnzf_IdObiektu
            // 
            this.colnzf_IdObiektu.FieldName = "nzf_IdObiektu";
            this.colnzf_IdObiektu.Name = "colnzf_IdObiektu";
            this.colnzf_IdObiektu.Visible = true;
            this.colnzf_IdObiektu.VisibleIndex = 1;
            // 
            // colnzf_IdDokumentAuto
            // 
            this.colnzf_IdDokumentAuto.FieldName = "nzf_IdDokumentAuto";
            this.colnzf_IdDokumentAuto.Name = "colnzf_IdDokumentAuto";
            this.colnzf_IdDokumentAuto.Visible = true;
            this.colnzf_IdDokumentAuto.VisibleIndex = 2;
            // 
            // colnzf_Data
            // 
            this.colnzf_Data.FieldName = "nzf_Data";
            this.colnzf_Data.Name = "colnzf_Data";
            this.colnzf_Data.Visible = true;
            this.colnzf_Data.VisibleIndex = 3;
            // 
            // colnzf_NumerPelny
            // 
            this.colnzf_NumerPelny.FieldName = "nzf_NumerPelny";
            this.colnzf_NumerPelny.Name = "colnzf_NumerPelny";
            this.colnzf_NumerPelny.Visible = true;
            this.colnzf_NumerPelny.VisibleIndex = 4;
            // 
            // coladr_Symbol
            // 
            this.coladr_Symbol.FieldName = "adr_Symbol";
            this.coladr_Symbol.Name = "coladr_Symbol";
            this.coladr_Symbol.Visible = true;
            this.coladr_Symbol.VisibleIndex = 5;
            // 
            // coladr_Nazwa
            // 
            this.coladr_Nazwa.FieldName = "adr_Nazwa";
            this.coladr_Nazwa.Name = "coladr_Nazwa";
            this.coladr_Nazwa.Visible = true;
            this.coladr_Nazwa.VisibleIndex = 6;
            // 
            // colnzf_TerminPlatnosci
            // 
            this.colnzf_TerminPlatnosci.FieldName = "nzf_TerminPlatnosci";
            this.colnzf_TerminPlatnosci.Name = "colnzf_TerminPlatnosci";
            this.colnzf_TerminPlatnosci.Visible = true;
            this.colnzf_TerminPlatnosci.VisibleIndex = 7;
            // 
            // colDniSpoznienia
            // 
            this.colDniSpoznienia.FieldName = "DniSpoznienia";
            this.colDniSpoznienia.Name = "colDniSpoznienia";
            this.colDniSpoznienia.OptionsColumn.ReadOnly = true;
            this.colDniSpoznienia.Visible = true;
            this.colDniSpoznienia.VisibleIndex = 8;
            // 
            // colnaleznosc
            // 
            this.colnaleznosc.FieldName = "naleznosc";
            this.colnaleznosc.Name = "colnaleznosc";
            this.colnaleznosc.OptionsColumn.ReadOnly = true;
            this.colnaleznosc.Visible = true;
            this.colnaleznosc.VisibleIndex = 9;
            // 
            // colkh_EMail
            // 
            this.colkh_EMail.FieldName = "kh_EMail";
            this.colkh_EMail.Name = "colkh_EMail";
            this.colkh_EMail.Visible = true;
            this.colkh_EMail.VisibleIndex = 10;
            // 
            // coltel_Numer
            // 
            this.coltel_Numer.FieldName = "tel_Numer";
            this.coltel_Numer.Name = "coltel_Numer";
            this.coltel_Numer.OptionsColumn.ReadOnly = true;
            this.coltel_Numer.Visible = true;
            this.coltel_Numer.VisibleIndex = 11;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(270, 318);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "search.ico");
            this.imageList1.Images.SetKeyName(1, "filtr2.png");
            // 
            // dS_DataSetBindingSource
            // 
            this.dS_DataSetBindingSource.DataSource = this.dS_DataSet;
            this.dS_DataSetBindingSource.Position = 0;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 9;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.82051F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.82051F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.82051F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.82051F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.82051F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.89743F));
            this.tableLayoutPanel4.Controls.Add(this.lblGrupaKh, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.frintGrupaKh, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblCechaKh, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.frintCechaKh, 5, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnFiltr, 7, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel4.SetColumnSpan(this.frintGrupaKh, 2);
            this.tableLayoutPanel4.SetColumnSpan(this.frintCechaKh, 2);
            this.tableLayoutPanel4.Size = new System.Drawing.Size(703, 28);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // btnFiltr
            // 
            this.btnFiltr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFiltr.BackColor = System.Drawing.Color.Transparent;
            this.btnFiltr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnFiltr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFiltr.FlatAppearance.BorderSize = 0;
            this.btnFiltr.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFiltr.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFiltr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiltr.ImageIndex = 0;
            this.btnFiltr.Location = new System.Drawing.Point(138, 39);
            this.btnFiltr.Name = "btnFiltr";
            this.btnFiltr.Size = new System.Drawing.Size(24, 21);
            this.btnFiltr.TabIndex = 14;
            this.btnFiltr.UseVisualStyleBackColor = false;
            this.btnFiltr.Visible = false;
            // 
            // lblGrupaKh
            // 
            this.lblGrupaKh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblGrupaKh.AutoSize = true;
            this.lblGrupaKh.Name = "lblGrupaKh";
            this.lblGrupaKh.Text = "Grupa:";
            // 
            // frintGrupaKh
            // 
            this.frintGrupaKh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.frintGrupaKh.Name = "frintGrupaKh";
            this.frintGrupaKh.Properties.DataSource = this.slGrupaKhBindingSource1;
            this.frintGrupaKh.Properties.DisplayMember = "grk_Nazwa";
            this.frintGrupaKh.Properties.NullText = "(wszystkie grupy)";
            this.frintGrupaKh.Properties.ValueMember = "grk_Id";
            this.frintGrupaKh.TabIndex = 1;
            this.frintGrupaKh.EditValueChanged += new System.EventHandler(this.frintFiltr_EditValueChanged);
            // 
            // lblCechaKh
            // 
            this.lblCechaKh.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCechaKh.AutoSize = true;
            this.lblCechaKh.Name = "lblCechaKh";
            this.lblCechaKh.Text = "Cecha:";
            // 
            // frintCechaKh
            // 
            this.frintCechaKh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.frintCechaKh.Name = "frintCechaKh";
            this.frintCechaKh.Properties.DataSource = this.slCechaKhBindingSource1;
            this.frintCechaKh.Properties.DisplayMember = "ckh_Nazwa";
            this.frintCechaKh.Properties.NullText = "(wszystkie cechy)";
            this.frintCechaKh.Properties.ValueMember = "ckh_Id";
            this.frintCechaKh.TabIndex = 2;
            this.frintCechaKh.EditValueChanged += new System.EventHandler(this.frintFiltr_EditValueChanged);
            // 
            // frtxtTowarSymbol
            // 
            this.frtxtTowarSymbol.Location = new System.Drawing.Point(127, 3);
            this.frtxtTowarSymbol.Name = "frtxtTowarSymbol";
            this.frtxtTowarSymbol.Size = new System.Drawing.Size(5, 20);
            this.frtxtTowarSymbol.TabIndex = 13;
            this.frtxtTowarSymbol.Visible = false;
            // 
            // zzs_emi_ListaRozrachunkowTableAdapter
            // 
            this.zzs_emi_ListaRozrachunkowTableAdapter.ClearBeforeFill = true;
            // 
            // sl_CechaKhTableAdapter1
            // 
            this.sl_CechaKhTableAdapter1.ClearBeforeFill = true;
            // 
            // sl_GrupaKhTableAdapter1
            // 
            this.sl_GrupaKhTableAdapter1.ClearBeforeFill = true;
            // 
            // slCechaKhBindingSource1
            // 
            this.slCechaKhBindingSource1.DataMember = "sl_CechaKh";
            this.slCechaKhBindingSource1.DataSource = this.dS_DataSetBindingSource;
            // 
            // slGrupaKhBindingSource1
            // 
            this.slGrupaKhBindingSource1.DataMember = "sl_GrupaKh";
            this.slGrupaKhBindingSource1.DataSource = this.dS_DataSetBindingSource;
            // 
            // UC_Wysylanie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Name = "UC_Wysylanie";
            this.Size = new System.Drawing.Size(703, 317);
            this.Load += new System.EventHandler(this.UC_Wysylanie_Load);
            ((System.ComponentModel.ISupportInitialize)(this.zzsemiListaRozrachunkowBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dS_DataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dS_DataSetBindingSource)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frtxtTowarSymbol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slCechaKhBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slGrupaKhBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraGrid.Columns.GridColumn colnzf_Id;
        private DevExpress.XtraGrid.Columns.GridColumn colnzf_IdObiektu;
        private DevExpress.XtraGrid.Columns.GridColumn colnzf_IdDokumentAuto;
        private DevExpress.XtraGrid.Columns.GridColumn colnzf_Data;
        private DevExpress.XtraGrid.Columns.GridColumn colnzf_NumerPelny;
        private DevExpress.XtraGrid.Columns.GridColumn coladr_Symbol;
        private DevExpress.XtraGrid.Columns.GridColumn coladr_Nazwa;
        private DevExpress.XtraGrid.Columns.GridColumn colnzf_TerminPlatnosci;
        private DevExpress.XtraGrid.Columns.GridColumn colDniSpoznienia;
        private DevExpress.XtraGrid.Columns.GridColumn colnaleznosc;
        private DevExpress.XtraGrid.Columns.GridColumn colkh_EMail;
        private DevExpress.XtraGrid.Columns.GridColumn coltel_Numer;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        protected DevExpress.XtraGrid.GridControl gridControl1;
        protected DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Label lblGrupaKh;
        private DevExpress.XtraEditors.LookUpEdit frintGrupaKh;
        private System.Windows.Forms.Label lblCechaKh;
        private DevExpress.XtraEditors.LookUpEdit frintCechaKh;
        #region Kontrolki Uzytkownika
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Button btnFiltr;
        private DevExpress.XtraEditors.TextEdit frtxtTowarSymbol;
        private System.Windows.Forms.ImageList imageList1;
        #endregion

        #region dla filtrowania
        protected DS_DataSetTableAdapters.zzs_emi_ListaRozrachunkowTableAdapter zzs_emi_ListaRozrachunkowTableAdapter;
        protected DS_DataSet dS_DataSet;
        protected System.Windows.Forms.BindingSource dS_DataSetBindingSource;
        protected DS_DataSetTableAdapters.QueriesTableAdapter queriesTableAdapter1;
        protected System.Windows.Forms.BindingSource zzsemiListaRozrachunkowBindingSource;
        protected System.ComponentModel.BackgroundWorker backgroundWorkerPobieranieDanych;
        protected System.ComponentModel.BackgroundWorker backgroundWorkerWysylanie;
        protected MailerPrzypomnien.DS_DataSetTableAdapters.sl_GrupaKhTableAdapter sl_GrupaKhTableAdapter1;
        protected System.Windows.Forms.BindingSource slCechaKhBindingSource1;
        protected System.Windows.Forms.BindingSource slGrupaKhBindingSource1;
        protected MailerPrzypomnien.DS_DataSetTableAdapters.sl_CechaKhTableAdapter sl_CechaKhTableAdapter1;
        protected MailerPrzypomnien.Administracja.Cl_Parametr vrcParametr;
        #endregion

        protected const string cncHtmlNewLine = "<br>";
    }
}
