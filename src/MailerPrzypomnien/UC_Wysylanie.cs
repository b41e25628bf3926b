using System.Text;
using System.Net.Mail;
using System.Windows.Forms;
using elmeTia;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;

namespace MailerPrzypomnien
{
    /// <summary>
    /// Klasa modułu kontroli używanego do wysyłania maili i sms
    /// </summary>
    public partial class UC_Wysylanie : UC_Obiekt
    {
        /// <summary>
        /// konstruktor UC_Wysylanie()
        /// </summary>
        public UC_Wysylanie()
        {
            // Inicjalizacja wszystkich komponentów
            InitializeComponent();

            // The parameter object is declared with the designer fields but is not created there,
            // so it is built here once InitializeComponent has run.
            vrcParametr = new Administracja.Cl_Parametr();
            // Settings are loaded in the base constructor, so a derived screen can read them as
            // soon as its own constructor body starts.
            vrcParametr.Zaladuj();
        }

        /// <summary>
        /// The base answer is false, so a screen that does not override this never continues.
        /// </summary>
        protected virtual bool SprawdzCzyKontynuowac()
        {
            return false;
        }

        /// <summary>
        /// Wysyla wiadomosci.
        /// </summary>
        /// <param name="vrpKlient">przekazuje klienta smtp, w którego parametrach znajduja sie adres serwera, login i haslo</param>
        /// <param name="vrpWyslanych">przekazany poprzez wskaznik jest to liczba wyslanych wiadomosci</param>
        /// <param name="vrpLog">przekazany poprzez wskaznik jest to zawartosc loga</param>
        /// <param name="vrpBlad">przekazany poprzez wskaznik wskaznik okresla czy wystepil jakis blad</param>
        protected virtual void WyslijWiadomosci(ref SmtpClient vrpKlient, ref int vrpWyslanych, ref StringBuilder vrpLog, ref bool vrpBlad)
        {
        }

        protected void WyslijMaile()
        {
            Cl_Wspolna.Blad(" jak widzisz to okno to skopiuj sobie zawartosc funkcji z uc_reklama");
        }

        protected void WyslijSMS()
        {
            Cl_Wspolna.Blad(" jak widzisz to okno to skopiuj sobie zawartosc funkcji z uc_reklama");
        }

        protected void PerformLoading()
        {
            Cl_Wspolna.Blad(" jak widzisz to okno to skopiuj sobie zawartosc funkcji z uc_reklama");
        }

        protected void PerformLoading(string vrpLabelText)
        {
            // The exact type is compared, so a window derived from Frm_Ladowanie is not matched
            // and its label is left as it is.
            if (vrcOkno.GetType() == typeof(elmeTia.Frm_Ladowanie))
            {
                vrcOkno.MainLabel = vrpLabelText;
            }

            // The label is set before the shared loading step runs, so that step already shows the
            // new text.
            PerformLoading();
        }

        protected string PobierzWiadomosc(string vrpNazwaWiadomosci)
        {
            Cl_Wspolna.Blad(" jak widzisz to okno to skopiuj sobie zawartosc funkcji z uc_reklama");
            return "";
        }

    }
}
