/*
 * Runs the program's main window: it either runs the entity choice and exits, or checks the
 * licence, shows a login dialog and a splash, and then opens maximised. Module user controls
 * (UC_Obiekt) are shown one at a time in frmPanel, and the code treats Controls[0] as the shown
 * one. PanelDodajObiekt swaps modules, and PodepnijPozycjeMenu merges the shown module's bars into
 * the form's bars that have the same BarName, then unmerges them before the module leaves. The
 * bottom toolbar buttons pass refresh, export, variant editing and select-all on to the shown
 * module. vrcListaObiektow keeps modules taken off the panel, but only in history mode.
 */
using System;
using MailerPrzypomnien.Administracja;
using System.Windows.Forms;
using MailerPrzypomnien;
using System.Collections.Generic;

namespace elmeTia
{
    public class Frm_Glowna : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Modules taken off the panel when PanelDodajObiekt runs with history, oldest at index 0;
        /// both loaders in this class pass false, so this list is not filled by them.
        /// </summary>
        private List<UC_Obiekt> vrcListaObiektow;
        /// <summary>
        /// Cap on vrcListaObiektow; when the count equals it, index 0 is disposed before the next
        /// module is kept.
        /// </summary>
        private int vrcListaObiektowDlugosc;

        private UC_Obiekt vrcUC;

        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraBars.BarManager frmBarManager;
        private DevExpress.XtraBars.Bar frmToolBoxTop;
        private DevExpress.XtraBars.Bar frmMainMenu;
        private DevExpress.XtraBars.Bar frmStatusBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl frmPanel;
        private DevExpress.XtraNavBar.NavBarControl frmNavigationBar;
        private DevExpress.XtraNavBar.NavBarGroup nvgModules;
        private DevExpress.XtraBars.BarStaticItem ttlFirma;
        private DevExpress.XtraNavBar.NavBarGroup nvgAdministracja;
        private DevExpress.XtraBars.Bar frmToolBoxBottom;
        private DevExpress.XtraBars.BarButtonItem tbbOdswiez;
        private DevExpress.XtraBars.BarButtonItem tbbEksport;
        private DevExpress.XtraBars.BarStaticItem stlZalogowany;
        private DevExpress.XtraBars.BarSubItem frmWariantLista;
        private DevExpress.XtraBars.BarButtonItem tbbKreatorWariantow;
        private DevExpress.XtraBars.BarStaticItem ttlPusty;
        private DevExpress.XtraBars.BarSubItem mmpModuly;
        private DevExpress.XtraBars.BarSubItem mmpAdministracja;
        private DevExpress.XtraBars.BarSubItem mmpProgram;
        private DevExpress.XtraBars.BarButtonItem mmiProgramWyloguj;
        private DevExpress.XtraNavBar.NavBarItem navBarItemWezwania;
        private DevExpress.XtraNavBar.NavBarItem navBarItemReklama;
        private DevExpress.XtraNavBar.NavBarItem navBarItemUstawienia;
        private DevExpress.Utils.ImageCollection imgNavBar;
        private DevExpress.Utils.ImageCollection ImagesNavBarItems;
        private DevExpress.XtraBars.BarButtonItem mmiReklama;
        private DevExpress.XtraBars.BarButtonItem mmiWezwania;
        private DevExpress.XtraBars.BarButtonItem mmiUstawienia;
        private DevExpress.XtraBars.BarCheckItem tbbZaznaczWszystkie;
        private DevExpress.Utils.ImageCollection ImagesBarsItems;
        private System.ComponentModel.IContainer components = null;

        public Frm_Glowna()
        {
            InitializeComponent();

            vrcListaObiektow = new List<UC_Obiekt>();
            vrcListaObiektowDlugosc = 5;

            // The connection string from settings goes into the shared static field before Load
            // runs.
            Cl_Wspolna.vrsCiagPolaczenia = MailerPrzypomnien.Properties.Settings.Default.elmeTiaConnectionString;
        }

        /// <summary>Obsługa zdarzenia załadowania głównego okna programu.</summary>
        private void Frm_Glowna_Load(object sender, EventArgs e)
        {
            try
            {
                // With the Start setting on, neither licence nor login is checked: WybierzBaze
                // runs the entity choice and ends the program.
                if (MailerPrzypomnien.Properties.Settings.Default.Start)
                {// WYMUSZONE POJAWIENIE SIĘ OKNA WYBORU BAZY
                    WybierzBaze();
                }
                else
                {
                    Cl_Licencja3 vrlLicencja = new Cl_Licencja3(Cl_Wspolna.vrsProgramNazwaLicencja);

                    // Only a result of 0 continues; any other value ends the program with no
                    // message from this method.
                    if (vrlLicencja.Weryfikacja() == 0)
                    {
                        Frm_Logowanie vrlFormularz = new Frm_Logowanie(true);

                        // Cancelling the login dialog ends the program.
                        if (vrlFormularz.ShowDialog() == DialogResult.OK)
                        {
                            stlZalogowany.Caption = Cl_Wspolna.vrsUzytkownikNazwa;

                            // The splash shows the licence holder's company name and NIP, each on
                            // its own line.
                            Frm_Splash vrfSplash = new Frm_Splash(true, "Licencja dla:\n" + vrlLicencja.NazwaFirmy + "\nNIP: " + vrlLicencja.NIP);
                            vrfSplash.ShowDialog();

                            WindowState = FormWindowState.Maximized;
                        }
                        else
                        {
                            Application.Exit();
                        }
                    }
                    else
                    {
                        Application.Exit();
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException vrlEx)
            {
                // With Start on, the database error is shown and the program ends. Otherwise the
                // user may choose the entity again, and the program ends either way.
                if (MailerPrzypomnien.Properties.Settings.Default.Start)
                {
                    Cl_Wspolna.Blad(vrlEx.Message);
                    Application.Exit();
                }
                else
                {
                    if (Cl_Wspolna.Pytanie("Nastąpił błąd połączenia z bazą danych.\nWybrać ponownie podmiot?"))
                    {
                        Cl_Wspolna.WybierzPodmiot(true, true);
                    }
                    Application.Exit();
                }
            }
            catch (Exception vrlEx)
            {
                // Any other failure is shown and ends the program.
                Cl_Wspolna.Blad(vrlEx.Message);
                Application.Exit();
            }

            // Runs after every branch, including those that called Application.Exit, because Exit
            // does not leave this method; the version is added to the designer title.
            this.Text = this.Text + " (" + Cl_Wspolna.vrsWersja + ")";
        }

        private void WybierzBaze()
        {
            // This is only called when Start is on, so the first argument is true here.
            Cl_Wspolna.WybierzPodmiot(MailerPrzypomnien.Properties.Settings.Default.Start, true, InsertSystem.Subiekt);
            Application.Exit();
        }

        #region *** INTERFEJS GRAFICZNY ***
        /// <summary>
        /// Bars are unmerged before Clear, because PodepnijPozycjeMenu reads Controls[0], which is
        /// gone afterwards. Clear removes controls without disposing them, so callers either keep
        /// them in history or dispose them.
        /// </summary>
        private void PanelWyczysc()
        {
            if (frmPanel.Controls.Count > 0)
            {
                PodepnijPozycjeMenu(false);

                frmPanel.Controls.Clear();
            }
        }

        /// <summary>
        /// Returns 1 when the control was placed in the panel, and 0 when a control with the same
        /// Name is already shown. Name is the only key, so each module must get a fixed, distinct
        /// Name. Without history, the replaced control, or the one passed in when 0 is returned, is
        /// disposed.
        /// </summary>
        private int PanelDodajObiekt(UC_Obiekt vrpKontrolka, bool vrpPamietajHistorie)
        {
            int vrlWynik;

            if (vrpPamietajHistorie)
            {
                foreach (UC_Obiekt vrlObiekt in vrcListaObiektow)
                {
                    if (vrlObiekt.Name == vrpKontrolka.Name)
                    {
                        vrcListaObiektow.Remove(vrlObiekt);

                        // The module shown now goes into history before the panel is cleared and
                        // the cached one takes its place.
                        UC_Obiekt vrlObiektAktywny = (UC_Obiekt)frmPanel.Controls[0];
                        vrcListaObiektow.Add(vrlObiektAktywny);

                        PanelWyczysc();

                        vrlObiekt.Dock = DockStyle.Fill;
                        frmPanel.Controls.Add(vrlObiekt);

                        PodepnijPozycjeMenu(true);

                        vrlWynik = 1;
                    }
                }

                // After a cached module with the same Name is restored, this check finds it shown,
                // so the result becomes 0 and vrpKontrolka itself is not added.
                if ( ! frmPanel.Controls.ContainsKey(vrpKontrolka.Name))
                {
                    // Example: with 5 kept, index 0 is disposed and the count drops to 4; the
                    // shown module is then pushed, bringing it back to 5.
                    if (vrcListaObiektow.Count == vrcListaObiektowDlugosc)
                    {
                        UC_Obiekt vrlObiekt = vrcListaObiektow[0];
                        vrlObiekt.Dock = DockStyle.Fill;
                        vrcListaObiektow.RemoveAt(0);
                        vrlObiekt.Dispose();
                    }

                    // On the first module the panel is empty and nothing is pushed.
                    if (frmPanel.Controls.Count > 0)
                    {
                        UC_Obiekt vrlObiektAktywny = (UC_Obiekt)frmPanel.Controls[0];
                        vrcListaObiektow.Add(vrlObiektAktywny);
                    }

                    PanelWyczysc();

                    vrpKontrolka.Dock = DockStyle.Fill;

                    // Add raises frmPanel_ControlAdded, which hooks up variants before the bars
                    // are merged on the next step.
                    frmPanel.Controls.Add(vrpKontrolka);

                    PodepnijPozycjeMenu(true);

                    vrlWynik = 1;
                }
                else
                {
                    vrlWynik = 0;
                }
            }
            else
            {
                if (!frmPanel.Controls.ContainsKey(vrpKontrolka.Name))
                {
                    // The shown module is taken before Clear, because Clear leaves it undisposed;
                    // it is disposed right after.
                    UC_Obiekt vrlObiektAktywny = frmPanel.Controls.Count > 0 ? (UC_Obiekt)frmPanel.Controls[0] : null;
                    PanelWyczysc();
                    if (vrlObiektAktywny != null)
                    {
                        vrlObiektAktywny.Dispose();
                    }

                    vrpKontrolka.Dock = DockStyle.Fill;

                    frmPanel.Controls.Add(vrpKontrolka);

                    PodepnijPozycjeMenu(true);

                    vrlWynik = 1;
                }
                else
                {
                    vrpKontrolka.Dispose();
                    vrlWynik = 0;
                }
            }

            // The title uses the passed module's ModulNazwa whatever the result, including when 0
            // is returned.
            this.Text = Cl_Wspolna.vrsProgramNazwa + " - " + vrpKontrolka.ModulNazwa + " (" + Cl_Wspolna.vrsWersja + ")";
            return vrlWynik;
        }

        private void PodepnijPozycjeMenu(bool vrpPodepnij)
        {
            if (frmPanel.Controls.Count > 0)
            {
                UC_Obiekt vrlObiekt = (UC_Obiekt)frmPanel.Controls[0];
                DevExpress.XtraBars.BarManager vrlBarManager = vrlObiekt.ZwrocBarManagera();

                // A module that returns no BarManager leaves the form's bars as they are.
                if (vrlBarManager != null)
                {
                    // Both managers finish initialization before their bars are read and merged.
                    frmBarManager.ForceInitialize();
                    vrlBarManager.ForceInitialize();

                    foreach (DevExpress.XtraBars.Bar vrBar in vrlBarManager.Bars)
                    {

                        // Bars are matched by BarName. For example, a module bar named
                        // "NarzedziaDol" merges into frmToolBoxBottom, and bars with names the
                        // form lacks are skipped.
                        DevExpress.XtraBars.Bar vrBarFormularza = frmBarManager.Bars[vrBar.BarName];
                        if (vrBarFormularza != null)
                        {
                            if (vrpPodepnij)
                            {
                                // Any earlier merge into this bar is undone first, so repeated
                                // calls start from the form's own items. The module's own bar is
                                // then hidden, so its items show only on the form's bar.
                                vrBarFormularza.UnMerge();
                                vrBarFormularza.Merge(vrBar);
                                vrBar.Visible = false;
                            }
                            else
                            {
                                vrBarFormularza.UnMerge();
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region *** ZDARZENIA ***
        private void tbbOdswiez_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Does nothing on an empty panel; the export, variant and select-all handlers use the
            // same guard.
            if (frmPanel.Controls.Count > 0)
            {
                UC_Obiekt vrlObiekt = (UC_Obiekt)frmPanel.Controls[0];
                vrlObiekt.Odswiez();
            }
        }

        private void tbbEksport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (frmPanel.Controls.Count > 0)
            {
                UC_Obiekt vrlObiekt = (UC_Obiekt)frmPanel.Controls[0];
                vrlObiekt.Eksport();
            }
        }

        private void tbbKreatorWariantow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (frmPanel.Controls.Count > 0)
            {
                UC_Obiekt vrlObiekt = (UC_Obiekt)frmPanel.Controls[0];
                vrlObiekt.PokazEdytorWariantow();

                // The merge is run again after the editor returns, so the form's bars match the
                // module's bars.
                PodepnijPozycjeMenu(true);
            }
        }

        private void frmPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            if (frmPanel.Controls.Count > 0)
            {
                UC_Obiekt vrlObiekt = (UC_Obiekt)frmPanel.Controls[0];
                // ControlAdded fires on every Add into frmPanel, so each newly shown module gets
                // the frmWariantLista submenu.
                vrlObiekt.PodepnijWarianty(frmWariantLista);
            }
        }

        #endregion

        #region *** PASEK NAWIGACYJNY ***
        private void nbiUstawienia_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here. Errors are shown, not thrown.
                MailerPrzypomnien.Administracja.Frm_Ustawienia vrlForm = new Frm_Ustawienia();
                vrlForm.ShowDialog();
                vrlForm.Dispose();
            }
            catch (Exception vrlEx)
            {
                Cl_Wspolna.Blad(vrlEx.Message);
            }
        }
        #endregion

        #region *** PASEK MENU ***
        private void mmiProgramWyloguj_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Restart closes this instance and starts a new one, so Load runs again with the
            // licence check and login.
            Application.Restart();
        }
        #endregion

        private void frmNavigationBar_Click(object sender, EventArgs e)
        {
            
        }

        private void navBarItemWezwania_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            this.ZaladujWezwania();          
        }

        private void ZaladujWezwania()
        {
            UC_Wezwania vrcUC_Wezwania = new UC_Wezwania();
            // Because of this fixed Name, a second click while the module is shown returns 0. The
            // existing instance stays, and the one just created is disposed.
            vrcUC_Wezwania.Name = "UC_Wezwania";
            PanelDodajObiekt(vrcUC_Wezwania, false);
        }

        private void ZaladujReklame()
        {
            UC_Reklama vrcUC_Reklama = new UC_Reklama();
            // The fixed Name works as it does for Wezwania: a second open while shown keeps the
            // existing instance.
            vrcUC_Reklama.Name = "UC_Reklama";
            PanelDodajObiekt(vrcUC_Reklama, false);
        }

        private void navBarItemReklama_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            this.ZaladujReklame();
        }

        private void mmiReklama_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ZaladujReklame();
        }

        private void mmiWezwania_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ZaladujWezwania();
        }

        private void mmiUstawienia_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unlike the navigation bar handler, this one has no try/catch, so an exception from
            // the settings form is not caught here.
            MailerPrzypomnien.Administracja.Frm_Ustawienia vrcForm = new Frm_Ustawienia();
            vrcForm.ShowDialog();
            vrcForm.Dispose();
        }

        private void tbbZaznaczWszystkie_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (frmPanel.Controls.Count == 0)
            {
                return;
            }

            UC_Obiekt vrlObiekt = (UC_Obiekt)frmPanel.Controls[0];
            // The caption follows the returned value: true gives "Odznacz wszystkie", false gives
            // "Zaznacz wszystkie". The designer starts it Checked with the "Odznacz" caption.
            if (vrlObiekt.ZaznaczWszystkie())
            {
                tbbZaznaczWszystkie.Caption = "Odznacz wszystkie";
            }
            else 
            {
                tbbZaznaczWszystkie.Caption = "Zaznacz wszystkie";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form. The bar names NarzedziaGora, MenuGlowne, PasekStanu and NarzedziaDol
        /// are the keys PodepnijPozycjeMenu matches on. Item Ids go up to 34 and MaxItemId is 35.
        /// Load and frmPanel.ControlAdded are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Glowna));
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.frmBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.frmToolBoxTop = new DevExpress.XtraBars.Bar();
            this.ttlFirma = new DevExpress.XtraBars.BarStaticItem();
            this.frmMainMenu = new DevExpress.XtraBars.Bar();
            this.mmpProgram = new DevExpress.XtraBars.BarSubItem();
            this.mmiProgramWyloguj = new DevExpress.XtraBars.BarButtonItem();
            this.mmpModuly = new DevExpress.XtraBars.BarSubItem();
            this.mmiReklama = new DevExpress.XtraBars.BarButtonItem();
            this.mmiWezwania = new DevExpress.XtraBars.BarButtonItem();
            this.mmpAdministracja = new DevExpress.XtraBars.BarSubItem();
            this.mmiUstawienia = new DevExpress.XtraBars.BarButtonItem();
            this.frmStatusBar = new DevExpress.XtraBars.Bar();
            this.stlZalogowany = new DevExpress.XtraBars.BarStaticItem();
            this.frmToolBoxBottom = new DevExpress.XtraBars.Bar();
            this.ttlPusty = new DevExpress.XtraBars.BarStaticItem();
            this.tbbOdswiez = new DevExpress.XtraBars.BarButtonItem();
            this.tbbEksport = new DevExpress.XtraBars.BarButtonItem();
            this.tbbZaznaczWszystkie = new DevExpress.XtraBars.BarCheckItem();
            this.frmWariantLista = new DevExpress.XtraBars.BarSubItem();
            this.tbbKreatorWariantow = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.ImagesBarsItems = new DevExpress.Utils.ImageCollection(this.components);
            this.frmNavigationBar = new DevExpress.XtraNavBar.NavBarControl();
            this.nvgModules = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemWezwania = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemReklama = new DevExpress.XtraNavBar.NavBarItem();
            this.nvgAdministracja = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemUstawienia = new DevExpress.XtraNavBar.NavBarItem();
            this.imgNavBar = new DevExpress.Utils.ImageCollection(this.components);
            this.frmPanel = new DevExpress.XtraEditors.PanelControl();
            this.ImagesNavBarItems = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.frmBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesBarsItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmNavigationBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgNavBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesNavBarItems)).BeginInit();
            this.SuspendLayout();
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Blue";
            // 
            // frmBarManager
            // 
            this.frmBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.frmToolBoxTop,
            this.frmMainMenu,
            this.frmStatusBar,
            this.frmToolBoxBottom});
            this.frmBarManager.DockControls.Add(this.barDockControlTop);
            this.frmBarManager.DockControls.Add(this.barDockControlBottom);
            this.frmBarManager.DockControls.Add(this.barDockControlLeft);
            this.frmBarManager.DockControls.Add(this.barDockControlRight);
            this.frmBarManager.Form = this;
            this.frmBarManager.Images = this.ImagesBarsItems;
            this.frmBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ttlFirma,
            this.tbbOdswiez,
            this.tbbEksport,
            this.stlZalogowany,
            this.tbbKreatorWariantow,
            this.frmWariantLista,
            this.ttlPusty,
            this.mmpModuly,
            this.mmpAdministracja,
            this.mmiReklama,
            this.mmiWezwania,
            this.mmiUstawienia,
            this.tbbZaznaczWszystkie,
            this.mmpProgram,
            this.mmiProgramWyloguj});
            this.frmBarManager.MainMenu = this.frmMainMenu;
            this.frmBarManager.MaxItemId = 35;
            this.frmBarManager.StatusBar = this.frmStatusBar;
            // 
            // frmToolBoxTop
            // 
            this.frmToolBoxTop.BarName = "NarzedziaGora";
            this.frmToolBoxTop.DockCol = 0;
            this.frmToolBoxTop.DockRow = 1;
            this.frmToolBoxTop.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.frmToolBoxTop.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ttlFirma)});
            this.frmToolBoxTop.OptionsBar.AllowQuickCustomization = false;
            this.frmToolBoxTop.OptionsBar.DrawDragBorder = false;
            this.frmToolBoxTop.OptionsBar.UseWholeRow = true;
            this.frmToolBoxTop.Text = "Tools";
            // 
            // ttlFirma
            // 
            this.ttlFirma.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.ttlFirma.Caption = "elmeTia";
            this.ttlFirma.Id = 0;
            this.ttlFirma.Name = "ttlFirma";
            this.ttlFirma.TextAlignment = System.Drawing.StringAlignment.Center;
            this.ttlFirma.Width = 144;
            // 
            // frmMainMenu
            // 
            this.frmMainMenu.BarName = "MenuGlowne";
            this.frmMainMenu.DockCol = 0;
            this.frmMainMenu.DockRow = 0;
            this.frmMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.frmMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mmpProgram),
            new DevExpress.XtraBars.LinkPersistInfo(this.mmpModuly),
            new DevExpress.XtraBars.LinkPersistInfo(this.mmpAdministracja, true)});
            this.frmMainMenu.OptionsBar.AllowQuickCustomization = false;
            this.frmMainMenu.OptionsBar.DrawDragBorder = false;
            this.frmMainMenu.OptionsBar.MultiLine = true;
            this.frmMainMenu.OptionsBar.UseWholeRow = true;
            this.frmMainMenu.Text = "Main menu";
            // 
            // mmpProgram
            // 
            this.mmpProgram.Caption = "Program";
            this.mmpProgram.Id = 33;
            this.mmpProgram.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mmiProgramWyloguj)});
            this.mmpProgram.Name = "mmpProgram";
            // 
            // mmiProgramWyloguj
            // 
            this.mmiProgramWyloguj.Caption = "Wyloguj";
            this.mmiProgramWyloguj.Id = 34;
            this.mmiProgramWyloguj.Name = "mmiProgramWyloguj";
            this.mmiProgramWyloguj.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiProgramWyloguj_ItemClick);
            // 
            // mmpModuly
            // 
            this.mmpModuly.Caption = "Moduły";
            this.mmpModuly.Id = 18;
            this.mmpModuly.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mmiReklama),
            new DevExpress.XtraBars.LinkPersistInfo(this.mmiWezwania)});
            this.mmpModuly.Name = "mmpModuly";
            // 
            // mmiReklama
            // 
            this.mmiReklama.Caption = "Reklama";
            this.mmiReklama.Id = 29;
            this.mmiReklama.Name = "mmiReklama";
            this.mmiReklama.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiReklama_ItemClick);
            // 
            // mmiWezwania
            // 
            this.mmiWezwania.Caption = "Wezwania";
            this.mmiWezwania.Id = 30;
            this.mmiWezwania.Name = "mmiWezwania";
            this.mmiWezwania.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiWezwania_ItemClick);
            // 
            // mmpAdministracja
            // 
            this.mmpAdministracja.Caption = "Administracja";
            this.mmpAdministracja.Id = 19;
            this.mmpAdministracja.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mmiUstawienia)});
            this.mmpAdministracja.Name = "mmpAdministracja";
            // 
            // mmiUstawienia
            // 
            this.mmiUstawienia.Caption = "Ustawienia";
            this.mmiUstawienia.Id = 31;
            this.mmiUstawienia.Name = "mmiUstawienia";
            this.mmiUstawienia.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiUstawienia_ItemClick);
            // 
            // frmStatusBar
            // 
            this.frmStatusBar.BarName = "PasekStanu";
            this.frmStatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.frmStatusBar.DockCol = 0;
            this.frmStatusBar.DockRow = 0;
            this.frmStatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.frmStatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.stlZalogowany)});
            this.frmStatusBar.OptionsBar.AllowQuickCustomization = false;
            this.frmStatusBar.OptionsBar.DrawDragBorder = false;
            this.frmStatusBar.OptionsBar.UseWholeRow = true;
            this.frmStatusBar.Text = "Status bar";
            // 
            // stlZalogowany
            // 
            this.stlZalogowany.Caption = "Zalogowany:";
            this.stlZalogowany.Id = 12;
            this.stlZalogowany.Name = "stlZalogowany";
            this.stlZalogowany.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // frmToolBoxBottom
            // 
            this.frmToolBoxBottom.BarName = "NarzedziaDol";
            this.frmToolBoxBottom.DockCol = 0;
            this.frmToolBoxBottom.DockRow = 1;
            this.frmToolBoxBottom.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.frmToolBoxBottom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ttlPusty),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbbOdswiez, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbbEksport, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbbZaznaczWszystkie, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.frmWariantLista, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.tbbKreatorWariantow, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", "")});
            this.frmToolBoxBottom.OptionsBar.AllowQuickCustomization = false;
            this.frmToolBoxBottom.OptionsBar.AllowRename = true;
            this.frmToolBoxBottom.OptionsBar.DrawDragBorder = false;
            this.frmToolBoxBottom.OptionsBar.UseWholeRow = true;
            this.frmToolBoxBottom.Text = "barNarzedziaDol";
            // 
            // ttlPusty
            // 
            this.ttlPusty.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.ttlPusty.Id = 17;
            this.ttlPusty.Name = "ttlPusty";
            this.ttlPusty.TextAlignment = System.Drawing.StringAlignment.Near;
            this.ttlPusty.Width = 144;
            // 
            // tbbOdswiez
            // 
            this.tbbOdswiez.Caption = "Odśwież";
            this.tbbOdswiez.Id = 4;
            this.tbbOdswiez.ImageIndex = 2;
            this.tbbOdswiez.Name = "tbbOdswiez";
            this.tbbOdswiez.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbOdswiez_ItemClick);
            // 
            // tbbEksport
            // 
            this.tbbEksport.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.tbbEksport.Caption = "Eksport";
            this.tbbEksport.Id = 5;
            this.tbbEksport.ImageIndex = 0;
            this.tbbEksport.Name = "tbbEksport";
            this.tbbEksport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbEksport_ItemClick);
            // 
            // tbbZaznaczWszystkie
            // 
            this.tbbZaznaczWszystkie.Caption = "Odznacz wszystkie";
            this.tbbZaznaczWszystkie.Checked = true;
            this.tbbZaznaczWszystkie.Id = 32;
            this.tbbZaznaczWszystkie.ImageIndex = 3;
            this.tbbZaznaczWszystkie.Name = "tbbZaznaczWszystkie";
            this.tbbZaznaczWszystkie.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbZaznaczWszystkie_ItemClick);
            // 
            // frmWariantLista
            // 
            this.frmWariantLista.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.frmWariantLista.Caption = "Wariant ()";
            this.frmWariantLista.Id = 16;
            this.frmWariantLista.Name = "frmWariantLista";
            // 
            // tbbKreatorWariantow
            // 
            this.tbbKreatorWariantow.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.tbbKreatorWariantow.Caption = "Kreator wariantów";
            this.tbbKreatorWariantow.Hint = "Otwiera okienko kreatora wariantów";
            this.tbbKreatorWariantow.Id = 14;
            this.tbbKreatorWariantow.ImageIndex = 1;
            this.tbbKreatorWariantow.Name = "tbbKreatorWariantow";
            this.tbbKreatorWariantow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbKreatorWariantow_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(784, 51);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 511);
            this.barDockControlBottom.Size = new System.Drawing.Size(784, 53);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 51);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 460);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(784, 51);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 460);
            // 
            // ImagesBarsItems
            // 
            this.ImagesBarsItems.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImagesBarsItems.ImageStream")));
            this.ImagesBarsItems.Images.SetKeyName(3, "CheckBoxHS.png");
            // 
            // frmNavigationBar
            // 
            this.frmNavigationBar.ActiveGroup = this.nvgModules;
            this.frmNavigationBar.ContentButtonHint = null;
            this.frmNavigationBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.frmNavigationBar.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.frmNavigationBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.nvgModules,
            this.nvgAdministracja});
            this.frmNavigationBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItemWezwania,
            this.navBarItemReklama,
            this.navBarItemUstawienia});
            this.frmNavigationBar.LargeImages = this.imgNavBar;
            this.frmNavigationBar.Location = new System.Drawing.Point(0, 51);
            this.frmNavigationBar.Name = "frmNavigationBar";
            this.frmNavigationBar.OptionsNavPane.ExpandedWidth = 156;
            this.frmNavigationBar.OptionsNavPane.ShowOverflowPanel = false;
            this.frmNavigationBar.OptionsNavPane.ShowSplitter = false;
            this.frmNavigationBar.Size = new System.Drawing.Size(156, 460);
            this.frmNavigationBar.TabIndex = 0;
            this.frmNavigationBar.Text = "navBarControl1";
            this.frmNavigationBar.View = new DevExpress.XtraNavBar.ViewInfo.SkinNavigationPaneViewInfoRegistrator();
            this.frmNavigationBar.Click += new System.EventHandler(this.frmNavigationBar_Click);
            // 
            // nvgModules
            // 
            this.nvgModules.Caption = "Moduły";
            this.nvgModules.Expanded = true;
            this.nvgModules.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.nvgModules.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.nvgModules.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemWezwania),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemReklama)});
            this.nvgModules.Name = "nvgModules";
            // 
            // navBarItemWezwania
            // 
            this.navBarItemWezwania.Caption = "Wezwania";
            this.navBarItemWezwania.LargeImageIndex = 1;
            this.navBarItemWezwania.Name = "navBarItemWezwania";
            this.navBarItemWezwania.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemWezwania_LinkClicked);
            // 
            // navBarItemReklama
            // 
            this.navBarItemReklama.Caption = "Reklama";
            this.navBarItemReklama.LargeImageIndex = 1;
            this.navBarItemReklama.Name = "navBarItemReklama";
            this.navBarItemReklama.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemReklama_LinkClicked);
            // 
            // nvgAdministracja
            // 
            this.nvgAdministracja.Caption = "Administracja";
            this.nvgAdministracja.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.nvgAdministracja.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.nvgAdministracja.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemUstawienia)});
            this.nvgAdministracja.Name = "nvgAdministracja";
            // 
            // navBarItemUstawienia
            // 
            this.navBarItemUstawienia.Caption = "Ustawienia";
            this.navBarItemUstawienia.LargeImage = global::MailerPrzypomnien.Properties.Resources.toolStripSplitButton1_Image;
            this.navBarItemUstawienia.LargeImageIndex = 1;
            this.navBarItemUstawienia.Name = "navBarItemUstawienia";
            this.navBarItemUstawienia.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiUstawienia_LinkClicked);
            // 
            // imgNavBar
            // 
            this.imgNavBar.ImageSize = new System.Drawing.Size(36, 36);
            this.imgNavBar.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgNavBar.ImageStream")));
            this.imgNavBar.Images.SetKeyName(3, "calculator.ico");
            this.imgNavBar.Images.SetKeyName(4, "UnknownDrive.ico");
            this.imgNavBar.Images.SetKeyName(5, "Setup_Install.ico");
            this.imgNavBar.Images.SetKeyName(6, "VideoCamera.ico");
            this.imgNavBar.Images.SetKeyName(7, "Warning.png");
            // 
            // frmPanel
            // 
            this.frmPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frmPanel.Location = new System.Drawing.Point(156, 51);
            this.frmPanel.Name = "frmPanel";
            this.frmPanel.Size = new System.Drawing.Size(628, 460);
            this.frmPanel.TabIndex = 1;
            this.frmPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.frmPanel_ControlAdded);
            // 
            // ImagesNavBarItems
            // 
            this.ImagesNavBarItems.ImageSize = new System.Drawing.Size(36, 36);
            this.ImagesNavBarItems.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImagesNavBarItems.ImageStream")));
            // 
            // Frm_Glowna
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.frmPanel);
            this.Controls.Add(this.frmNavigationBar);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Frm_Glowna";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "valvaNo - eMailer wezwania";
            this.Load += new System.EventHandler(this.Frm_Glowna_Load);
            ((System.ComponentModel.ISupportInitialize)(this.frmBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesBarsItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmNavigationBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgNavBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesNavBarItems)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
