namespace MailerPrzypomnien
{
    partial class UC_TagiEmailReklama
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSymbolKh = new DevExpress.XtraEditors.SimpleButton();
            this.btnKhNazwa = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btnSymbolKh
            // 
            this.btnSymbolKh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSymbolKh.Location = new System.Drawing.Point(10, 13);
            this.btnSymbolKh.Name = "btnSymbolKh";
            this.btnSymbolKh.Size = new System.Drawing.Size(140, 23);
            this.btnSymbolKh.TabIndex = 0;
            this.btnSymbolKh.Text = "{KONTRAHENT_SYMBOL}";
            this.btnSymbolKh.Click += new System.EventHandler(this.btnKhSymbol_Click);
            // 
            // btnKhNazwa
            // 
            this.btnKhNazwa.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnKhNazwa.Location = new System.Drawing.Point(156, 13);
            this.btnKhNazwa.Name = "btnKhNazwa";
            this.btnKhNazwa.Size = new System.Drawing.Size(130, 23);
            this.btnKhNazwa.TabIndex = 1;
            this.btnKhNazwa.Text = "{KONTRAHENT_NAZWA}";
            this.btnKhNazwa.Click += new System.EventHandler(this.btnKhNazwa_Click);
            // 
            // UC_TagiEmailReklama
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnKhNazwa);
            this.Controls.Add(this.btnSymbolKh);
            this.Name = "UC_TagiEmailReklama";
            this.Size = new System.Drawing.Size(297, 48);
            this.Load += new System.EventHandler(this.UC_TagiEmailReklama_Load);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.SimpleButton btnSymbolKh;
        private DevExpress.XtraEditors.SimpleButton btnKhNazwa;


    }
}
