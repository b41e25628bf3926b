/*
 * Payment-demand module built on UC_Wysylanie, with e-mail and SMS buttons on its bottom bar.
 * WyslijWiadomosci turns each group of rows in vrcKontrahenci into one e-mail. Its body is the
 * WezwanieTresc template followed by one line per document. The SMS button goes straight to the
 * base's WyslijSMS.
 */
using System;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Text;

namespace MailerPrzypomnien
{
    /// <summary>Moduł wezwań do zapłaty: e-mail z listą dokumentów kontrahenta i SMS.</summary>
    public class UC_Wezwania : UC_Wysylanie
    {
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barNarzedziaDol;
        private DevExpress.XtraBars.BarButtonItem tbbWyslijMaile;
        private DevExpress.XtraBars.BarButtonItem tbbWyslijSMS;

        private void InitializeComponent()
        {
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barNarzedziaDol = new DevExpress.XtraBars.Bar();
            this.tbbWyslijMaile = new DevExpress.XtraBars.BarButtonItem();
            this.tbbWyslijSMS = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barNarzedziaDol});
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.tbbWyslijMaile,
            this.tbbWyslijSMS});
            this.barManager1.MaxItemId = 2;
            // 
            // barNarzedziaDol
            // 
            this.barNarzedziaDol.BarName = "NarzedziaDol";
            this.barNarzedziaDol.DockCol = 0;
            this.barNarzedziaDol.DockRow = 0;
            this.barNarzedziaDol.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barNarzedziaDol.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.tbbWyslijMaile, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.tbbWyslijSMS)});
            this.barNarzedziaDol.Text = "NarzedziaDol";
            // 
            // tbbWyslijMaile
            // 
            this.tbbWyslijMaile.Caption = "Wyślij wezwania e-mail";
            this.tbbWyslijMaile.Id = 0;
            this.tbbWyslijMaile.Name = "tbbWyslijMaile";
            this.tbbWyslijMaile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbWyslijMaile_ItemClick);
            // 
            // tbbWyslijSMS
            // 
            this.tbbWyslijSMS.Caption = "Wyślij SMS";
            this.tbbWyslijSMS.Id = 1;
            this.tbbWyslijSMS.Name = "tbbWyslijSMS";
            this.tbbWyslijSMS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbWyslijSMS_ItemClick);
            // 
            // UC_Wezwania
            // 
            this.Name = "UC_Wezwania";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        public UC_Wezwania()
        {
            InitializeComponent();
            ModulNazwa = "Wezwania";
        }

        public override DevExpress.XtraBars.BarManager ZwrocBarManagera()
        {
            return barManager1;
        }

        protected override bool SprawdzCzyKontynuowac()
        {
            return elmeTia.Cl_Wspolna.Pytanie("Wysłać wezwania do zaznaczonych kontrahentów (" + vrcKontrahenci.Count + ")?");
        }

        /// <summary>Jeden e-mail na kontrahenta: szablon wezwania, a po nim jego dokumenty.</summary>
        protected override void WyslijWiadomosci(ref SmtpClient vrpKlient, ref int vrpWyslanych, ref StringBuilder vrpLog, ref bool vrpBlad)
        {
            foreach (IGrouping<int, DataRow> vrlKontrahent in vrcKontrahenci)
            {
                StringBuilder vrlTresc = new StringBuilder(PobierzWiadomosc("WezwanieTresc"));
                foreach (DataRow vrlDokument in vrlKontrahent)
                {
                    // Each document is appended after cncHtmlNewLine. Dates use yyyy-MM-dd and the
                    // amount uses N2, which gives two decimals with the current culture's
                    // separators; for example, 1234.5 is shown with ",50" or ".50" at the end.
                    vrlTresc.Append(cncHtmlNewLine).AppendFormat("{0} z dnia {1:yyyy-MM-dd}, termin płatności {2:yyyy-MM-dd}, dni spóźnienia: {3}, kwota: {4:N2}",
                        vrlDokument["nzf_NumerPelny"], vrlDokument["nzf_Data"], vrlDokument["nzf_TerminPlatnosci"], vrlDokument["DniSpoznienia"], vrlDokument["naleznosc"]);
                }
                // The recipient data come from the group's first row, and the subject is the
                // WezwanieTemat template as stored.
                WyslijMail(vrpKlient, vrlKontrahent.First(), PobierzWiadomosc("WezwanieTemat"), vrlTresc.ToString(), ref vrpWyslanych, vrpLog, ref vrpBlad);
            }
        }

        private void tbbWyslijMaile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WyslijMaile();
        }

        private void tbbWyslijSMS_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WyslijSMS();
        }
    }
}
