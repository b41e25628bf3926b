/*
 * Advertising module built on UC_Wysylanie. It supplies the bar manager, the confirmation question
 * and the per-contractor message loop. Template lookup, sending and logging go through the base's
 * PobierzWiadomosc and WyslijMail, and the toolbar button starts the base's WyslijMaile.
 */
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Text;

namespace MailerPrzypomnien
{
    /// <summary>Moduł reklamy: e-mail z szablonu reklamy do każdego kontrahenta.</summary>
    public class UC_Reklama : UC_Wysylanie
    {
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barNarzedziaDol;
        private DevExpress.XtraBars.BarButtonItem tbbWyslijMaile;

        private void InitializeComponent()
        {
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barNarzedziaDol = new DevExpress.XtraBars.Bar();
            this.tbbWyslijMaile = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barNarzedziaDol});
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.tbbWyslijMaile});
            this.barManager1.MaxItemId = 1;
            // 
            // barNarzedziaDol
            // 
            this.barNarzedziaDol.BarName = "NarzedziaDol";
            this.barNarzedziaDol.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barNarzedziaDol.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.tbbWyslijMaile, true)});
            this.barNarzedziaDol.Text = "NarzedziaDol";
            // 
            // tbbWyslijMaile
            // 
            this.tbbWyslijMaile.Caption = "Wyślij reklamę e-mail";
            this.tbbWyslijMaile.Id = 0;
            this.tbbWyslijMaile.Name = "tbbWyslijMaile";
            this.tbbWyslijMaile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbWyslijMaile_ItemClick);
            // 
            // UC_Reklama
            // 
            this.Name = "UC_Reklama";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        public UC_Reklama()
        {
            InitializeComponent();
            ModulNazwa = "Reklama";
        }

        public override DevExpress.XtraBars.BarManager ZwrocBarManagera()
        {
            return barManager1;
        }

        protected override bool SprawdzCzyKontynuowac()
        {
            // The number shown is the count of groups in vrcKontrahenci, which is the number of
            // e-mails the loop below sends.
            return elmeTia.Cl_Wspolna.Pytanie("Wysłać reklamę do zaznaczonych kontrahentów (" + vrcKontrahenci.Count + ")?");
        }

        /// <summary>Jeden e-mail na kontrahenta: szablon reklamy z jego symbolem i nazwą.</summary>
        protected override void WyslijWiadomosci(ref SmtpClient vrpKlient, ref int vrpWyslanych, ref StringBuilder vrpLog, ref bool vrpBlad)
        {
            foreach (IGrouping<int, DataRow> vrlKontrahent in vrcKontrahenci)
            {
                // Only the first row of each group supplies the symbol and name. The template is
                // fetched anew for each group, and any placeholder absent from it is simply not
                // replaced.
                DataRow vrlWiersz = vrlKontrahent.First();
                string vrlTresc = PobierzWiadomosc("ReklamaTresc")
                    .Replace("{KONTRAHENT_SYMBOL}", vrlWiersz["adr_Symbol"].ToString())
                    .Replace("{KONTRAHENT_NAZWA}", vrlWiersz["adr_Nazwa"].ToString());
                WyslijMail(vrpKlient, vrlWiersz, PobierzWiadomosc("ReklamaTemat"), vrlTresc, ref vrpWyslanych, vrpLog, ref vrpBlad);
            }
        }

        private void tbbWyslijMaile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WyslijMaile();
        }
    }
}
