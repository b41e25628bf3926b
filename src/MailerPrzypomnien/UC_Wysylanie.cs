/*
 * Lists overdue settlements in a grid, filtered by contractor group and feature, and sends
 * reminders to the selected rows by e-mail or SMS. Loading runs on
 * backgroundWorkerPobieranieDanych while the modal vrcOkno window is shown, and each
 * RunWorkerCompleted handler sets its DialogResult to end that dialog. Both send paths first group
 * the selected rows by contractor into vrcKontrahenci and then ask SprawdzCzyKontynuowac. E-mail
 * sending happens on backgroundWorkerWysylanie through the virtual WyslijWiadomosci, while SMS is
 * sent synchronously. Grid layouts can be saved as named XML variants in a per-module folder and
 * restored from a bar menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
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

            // Mail and SMS settings are loaded once here, so parameter changes made later are not
            // seen by this instance.
            vrcParametr = new Administracja.Cl_Parametr();
            vrcParametr.Zaladuj();
        }

        /// <summary>
        /// Hook checked after the rows are grouped. The base returns false, so WyslijMaile and
        /// WyslijSMS stop there unless a derived class overrides it.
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

        /// <summary>Zaznaczone wiersze listy pogrupowane po kontrahencie.</summary>
        protected List<IGrouping<int, DataRow>> vrcKontrahenci;

        /// <summary>
        /// Name of the current layout variant, shown in the menu caption as "Wariant (name)".
        /// </summary>
        private string vrcWariant = "";
        /// <summary>
        /// Menu passed to PodepnijWarianty, kept so that saving a new variant can rebuild it; null
        /// until then.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem vrcWariantLista;

        /// <summary>
        /// The path is the local application data folder plus elmeTia\Warianty\ModulNazwa, so each
        /// module keeps its own variants.
        /// </summary>
        private string FolderWariantow
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "elmeTia", "Warianty", ModulNazwa); }
        }

        private void PobierzKontrahentow()
        {
            // Each group key is the nzf_IdObiektu of the rows. For example, three selected
            // invoices of one contractor give one group of three rows, so that contractor gets one
            // message.
            vrcKontrahenci = gridView1.GetSelectedRows().Select(h => gridView1.GetDataRow(h))
                .GroupBy(r => Convert.ToInt32(r["nzf_IdObiektu"])).ToList();
        }

        protected void WyslijMaile()
        {
            PobierzKontrahentow();
            if (!SprawdzCzyKontynuowac())
            {
                return;
            }

            // Credentials are set only when a login is configured; otherwise the client keeps its
            // default credentials.
            SmtpClient vrlKlient = new SmtpClient(vrcParametr.SmtpSerwer, vrcParametr.SmtpPort);
            vrlKlient.EnableSsl = vrcParametr.SmtpSsl;
            if (vrcParametr.SmtpLogin != "")
            {
                vrlKlient.Credentials = new NetworkCredential(vrcParametr.SmtpLogin, vrcParametr.SmtpHaslo);
            }

            // The worker is started before ShowDialog because ShowDialog blocks until
            // backgroundWorkerWysylanie_RunWorkerCompleted sets DialogResult.
            backgroundWorkerWysylanie.RunWorkerAsync(vrlKlient);
            vrcOkno.MainLabel = "Wysyłanie wiadomości...";
            vrcOkno.ShowDialog();
        }

        /// <summary>Wysyła e-mail do kontrahenta z wiersza; brak adresu albo błąd trafia do loga.</summary>
        protected void WyslijMail(SmtpClient vrpKlient, DataRow vrpKontrahent, string vrpTemat, string vrpTresc, ref int vrpWyslanych, StringBuilder vrpLog, ref bool vrpBlad)
        {
            // ToString turns a DBNull address into an empty string, which the check below treats
            // as missing.
            string vrlAdres = vrpKontrahent["kh_EMail"].ToString().Trim();
            try
            {
                if (vrlAdres == "")
                {
                    // Throwing here sends a missing address down the same catch path as send
                    // failures, so it is logged and flagged the same way.
                    throw new Exception("brak adresu e-mail");
                }
                MailMessage vrlWiadomosc = new MailMessage(vrcParametr.SmtpNadawca, vrlAdres, vrpTemat, vrpTresc);
                // The body is sent as HTML, so the text should use cncHtmlNewLine rather than
                // plain line breaks.
                vrlWiadomosc.IsBodyHtml = true;
                vrpKlient.Send(vrlWiadomosc);
                vrpWyslanych++;
            }
            catch (Exception vrlEx)
            {
                // Each log line is the contractor symbol followed by the reason, which Raport
                // later lists under "Nie wysłano".
                vrpLog.AppendLine(vrpKontrahent["adr_Symbol"] + ": " + vrlEx.Message);
                vrpBlad = true;
            }
        }

        protected void WyslijSMS()
        {
            PobierzKontrahentow();
            if (!SprawdzCzyKontynuowac())
            {
                return;
            }

            // This path runs on the UI thread without the loading window, so the form is blocked
            // until every SMS has been tried.
            elmeTia.SMS.SMS vrlSms = new elmeTia.SMS.SMS(vrcParametr.SmsLogin, vrcParametr.SmsHaslo, false, vrcParametr.SmsNadawca);
            // The same text from the "SmsTresc" message is sent to every contractor.
            string vrlTresc = PobierzWiadomosc("SmsTresc");
            int vrlWyslanych = 0;
            StringBuilder vrlLog = new StringBuilder();

            foreach (IGrouping<int, DataRow> vrlKontrahent in vrcKontrahenci)
            {
                // Only the first row of each group is read, so the phone number comes from that
                // row.
                DataRow vrlWiersz = vrlKontrahent.First();
                string vrlNumer = vrlWiersz["tel_Numer"].ToString();
                try
                {
                    // A false result is treated as a bad number and logged; an exception is logged
                    // with its message. Neither one stops the loop.
                    if (vrlSms.Wyslij(vrlTresc, vrlNumer, false))
                    {
                        vrlWyslanych++;
                    }
                    else
                    {
                        vrlLog.AppendLine(vrlWiersz["adr_Symbol"] + ": błędny numer telefonu " + vrlNumer);
                    }
                }
                catch (Exception vrlEx)
                {
                    vrlLog.AppendLine(vrlWiersz["adr_Symbol"] + ": " + vrlEx.Message);
                }
            }

            // The error flag is derived from the log. For example, 5 contractors with one failure
            // report "Wysłano wiadomości: 4" followed by one log line.
            Raport(vrlWyslanych, vrlLog, vrlLog.Length > 0);
        }

        private void Raport(int vrpWyslanych, StringBuilder vrpLog, bool vrpBlad)
        {
            if (vrpBlad)
            {
                Cl_Wspolna.Blad("Wysłano wiadomości: " + vrpWyslanych + "\nNie wysłano:\n" + vrpLog);
            }
            else
            {
                Cl_Wspolna.Komunikat("Wysłano wiadomości: " + vrpWyslanych);
            }
        }

        /// <summary>Pobiera listę w tle, pokazując okno ładowania.</summary>
        protected void PerformLoading()
        {
            // This guard keeps a second filter change during a load from calling RunWorkerAsync on
            // a busy worker, which would throw.
            if (backgroundWorkerPobieranieDanych.IsBusy)
            {
                return;
            }
            // The order of the filter array (group, then feature) must match the indices read in
            // backgroundWorkerPobieranieDanych_DoWork.
            backgroundWorkerPobieranieDanych.RunWorkerAsync(new int?[] { Filtr(frintGrupaKh), Filtr(frintCechaKh) });
            vrcOkno.ShowDialog();
        }

        private static int? Filtr(DevExpress.XtraEditors.LookUpEdit vrpLista)
        {
            // A cleared lookup, shown as its "(wszystkie ...)" text, gives null here and is passed
            // on as no filter.
            return vrpLista.EditValue == null ? (int?)null : Convert.ToInt32(vrpLista.EditValue);
        }

        private void UC_Wysylanie_Load(object sender, EventArgs e)
        {
            try
            {
                // The lookup lists are filled before the first load. A failure is only shown, and
                // the settlement list is still loaded.
                sl_GrupaKhTableAdapter1.Fill(dS_DataSet.sl_GrupaKh);
                sl_CechaKhTableAdapter1.Fill(dS_DataSet.sl_CechaKh);
            }
            catch (Exception vrlEx)
            {
                Cl_Wspolna.Blad(vrlEx.Message);
            }
            Odswiez();
        }

        private void frintFiltr_EditValueChanged(object sender, EventArgs e)
        {
            Odswiez();
        }

        private void backgroundWorkerPobieranieDanych_DoWork(object sender, DoWorkEventArgs e)
        {
            int?[] vrlFiltr = (int?[])e.Argument;
            // The query fills a new DataSet on the worker thread, so the grid-bound dS_DataSet is
            // only changed on the UI thread.
            DS_DataSet vrlDane = new DS_DataSet();
            zzs_emi_ListaRozrachunkowTableAdapter.Fill(vrlDane.zzs_emi_ListaRozrachunkow, vrlFiltr[0], vrlFiltr[1]);
            e.Result = vrlDane.zzs_emi_ListaRozrachunkow;
        }

        private void backgroundWorkerPobieranieDanych_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            vrcOkno.DialogResult = DialogResult.OK;
            // The result is only read when there is no error, because reading e.Result after a
            // failed DoWork throws.
            if (e.Error != null)
            {
                Cl_Wspolna.Blad(e.Error.Message);
                return;
            }
            // Clearing before Merge replaces the rows instead of combining them with the previous
            // load.
            dS_DataSet.zzs_emi_ListaRozrachunkow.Clear();
            dS_DataSet.zzs_emi_ListaRozrachunkow.Merge((DataTable)e.Result);
            // Every loaded row starts selected, so sending right after a load targets all listed
            // contractors.
            gridView1.SelectAll();
        }

        private void backgroundWorkerWysylanie_DoWork(object sender, DoWorkEventArgs e)
        {
            SmtpClient vrlKlient = (SmtpClient)e.Argument;
            int vrlWyslanych = 0;
            StringBuilder vrlLog = new StringBuilder();
            bool vrlBlad = false;
            WyslijWiadomosci(ref vrlKlient, ref vrlWyslanych, ref vrlLog, ref vrlBlad);
            // The order is count, log, flag; backgroundWorkerWysylanie_RunWorkerCompleted unpacks
            // it by these indices.
            e.Result = new object[] { vrlWyslanych, vrlLog, vrlBlad };
        }

        private void backgroundWorkerWysylanie_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            vrcOkno.DialogResult = DialogResult.OK;
            if (e.Error != null)
            {
                Cl_Wspolna.Blad(e.Error.Message);
                return;
            }
            object[] vrlWynik = (object[])e.Result;
            Raport((int)vrlWynik[0], (StringBuilder)vrlWynik[1], (bool)vrlWynik[2]);
        }

        public override void Odswiez()
        {
            PerformLoading("Pobieranie rozrachunków...");
        }

        public override bool ZaznaczWszystkie()
        {
            // Works as a toggle. With 10 rows all selected it clears the selection and returns
            // false; otherwise it selects all and returns true.
            if (gridView1.SelectedRowsCount == gridView1.RowCount)
            {
                gridView1.ClearSelection();
                return false;
            }
            gridView1.SelectAll();
            return true;
        }

        public override void Eksport()
        {
            SaveFileDialog vrlOkno = new SaveFileDialog();
            vrlOkno.Filter = "Plik CSV (*.csv)|*.csv";
            vrlOkno.FileName = ModulNazwa + ".csv";
            if (vrlOkno.ShowDialog() == DialogResult.OK)
            {
                gridView1.ExportToCsv(vrlOkno.FileName);
                Cl_Wspolna.Komunikat("Zapisano plik " + vrlOkno.FileName);
            }
        }

        public override void PokazEdytorWariantow()
        {
            Frm_KreatorWariantow vrlKreator = new Frm_KreatorWariantow(gridView1, vrcWariant);
            if (vrlKreator.ShowDialog() == DialogResult.OK)
            {
                // The folder is created first, because saving the layout into a missing folder
                // would fail. A variant with the same name is overwritten.
                Directory.CreateDirectory(FolderWariantow);
                gridView1.SaveLayoutToXml(Path.Combine(FolderWariantow, vrlKreator.Nazwa + ".xml"));
                vrcWariant = vrlKreator.Nazwa;
                if (vrcWariantLista != null)
                {
                    // The menu is rebuilt so the new file appears, and its caption shows the new
                    // variant name.
                    PodepnijWarianty(vrcWariantLista);
                }
            }
        }

        /// <summary>Wypełnia listę wariantów zapisanymi wariantami modułu.</summary>
        public override void PodepnijWarianty(DevExpress.XtraBars.BarSubItem vrpLista)
        {
            vrcWariantLista = vrpLista;
            vrpLista.Caption = "Wariant (" + vrcWariant + ")";
            // Old items are cleared first so repeated calls do not duplicate entries. Items are
            // sorted by full path, which gives alphabetical order within one folder.
            vrpLista.ItemLinks.Clear();
            if (!Directory.Exists(FolderWariantow))
            {
                return;
            }
            foreach (string vrlPlik in Directory.GetFiles(FolderWariantow, "*.xml").OrderBy(p => p))
            {
                DevExpress.XtraBars.BarButtonItem vrlPozycja = new DevExpress.XtraBars.BarButtonItem(vrpLista.Manager, Path.GetFileNameWithoutExtension(vrlPlik));
                vrlPozycja.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Wariant_ItemClick);
                vrpLista.AddItem(vrlPozycja);
            }
        }

        private void Wariant_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The file is found again from the item caption, which PodepnijWarianty set from the
            // file name without its extension.
            gridView1.RestoreLayoutFromXml(Path.Combine(FolderWariantow, e.Item.Caption + ".xml"));
            vrcWariant = e.Item.Caption;
            vrcWariantLista.Caption = "Wariant (" + vrcWariant + ")";
        }

        protected void PerformLoading(string vrpLabelText)
        {
            // The label is set only when the window's exact type is Frm_Ladowanie; a derived
            // window type keeps its old label.
            if (vrcOkno.GetType() == typeof(elmeTia.Frm_Ladowanie))
            {
                vrcOkno.MainLabel = vrpLabelText;
            }

            PerformLoading();
        }

        protected string PobierzWiadomosc(string vrpNazwaWiadomosci)
        {
            // Looks up the message text stored under the given key in the loaded parameters, for
            // example "SmsTresc".
            return vrcParametr.Wiadomosci[vrpNazwaWiadomosci];
        }

    }
}
