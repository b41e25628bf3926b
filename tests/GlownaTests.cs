/*
 * Tests the main window through reflection. Each test opens a fresh Glowna, clicks nav-bar or bar
 * items by field name, then reads the hosted module, its grid view and the bottom toolbar
 * captions. The tests cover: merging a module's toolbar into the bottom bar; loading, filtering
 * and refreshing the grid; the select-all toggle; CSV export through the save dialog; and column
 * variants saved from a wizard. A modal window opened by a click is answered by an Okna action
 * queued with Potem before that click.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using MailerPrzypomnien;
using NUnit.Framework;

namespace Tests
{
    class GlownaTests : Baza
    {
        /// <summary>
        /// Recreated before every test; Baza's TearDown disposes it together with every other open
        /// form.
        /// </summary>
        Glowna vrcOkno;

        /// <summary>
        /// NUnit runs Baza's SetUp first, so settings are already reset and Okna is started before
        /// this window is built.
        /// </summary>
        [SetUp]
        public void Otworz()
        {
            vrcOkno = new Glowna();
            vrcOkno.Show();
        }

        UC_Wysylanie Modul
        {
            // Single throws when no module has been opened or when more than one is hosted, so
            // every read also checks that switching modules replaced the previous one.
            get { return (UC_Wysylanie)Pole<PanelControl>(vrcOkno, "frmPanel").Controls.Cast<Control>().Single(); }
        }

        GridView Widok
        {
            // Read from the current module on each access, so after switching modules it returns
            // the new module's grid.
            get { return Pole<GridView>(Modul, "gridView1"); }
        }

        string[] DolnyPasek
        {
            // Captions are collected anew on every access, so counts reflect the bar after the
            // latest merge.
            get { return Pole<Bar>(vrcOkno, "frmToolBoxBottom").ItemLinks.Select(l => l.Item.Caption).ToArray(); }
        }

        void Kliknij(string vrpPozycja)
        {
            // The field may hold a nav-bar item or a bar item; any other type fails with
            // InvalidCastException at the second cast.
            object vrlPozycja = Pole<object>(vrcOkno, vrpPozycja);
            if (vrlPozycja is NavBarItem)
                ((NavBarItem)vrlPozycja).PerformClick();
            else
                ((BarItem)vrlPozycja).PerformClick();
        }

        static string[] Napisy(Control vrpKontrolka)
        {
            // Recursive depth first, so children's texts precede the control's own text; ToolStrip
            // items are added separately because they are not in Controls; empty texts are kept.
            return vrpKontrolka.Controls.Cast<Control>().SelectMany(Napisy).Concat(new[] { vrpKontrolka.Text })
                .Concat(vrpKontrolka is ToolStrip ? ((ToolStrip)vrpKontrolka).Items.Cast<ToolStripItem>().Select(i => i.Text) : new string[0]).ToArray();
        }

        [Test]
        public void ModulyOtwieraneZPaskaIMenuScalajaSwojPasekZDolnym()
        {
            // The captions may sit anywhere in the control tree; "Wariant ()" is the variant list
            // caption before any variant is named (compare "Wariant (Krotki)" below).
            CollectionAssert.IsSubsetOf(new[] { "Program", "Moduły", "Administracja", "elmeTia", "Wezwania", "Reklama", "Ustawienia",
                "Odśwież", "Eksport", "Odznacz wszystkie", "Wariant ()", "Kreator wariantów", "Zalogowany:" }, Napisy(vrcOkno));
            Kliknij("navBarItemWezwania");
            UC_Wysylanie vrlWezwania = Modul;
            Assert.IsInstanceOf<UC_Wezwania>(vrlWezwania);
            StringAssert.Contains("Wezwania", vrcOkno.Text);
            CollectionAssert.IsSubsetOf(new[] { "Odśwież", "Wyślij wezwania e-mail", "Wyślij SMS" }, DolnyPasek);

            // The menu item opens the same module as the nav-bar item, so the hosted instance and
            // the merged bar must stay unchanged.
            Kliknij("mmiWezwania");
            Assert.AreSame(vrlWezwania, Modul, "a second click keeps the module shown");
            Assert.AreEqual(1, DolnyPasek.Count(c => c == "Wyślij SMS"), "merging twice does not repeat items");

            // Opening another module must drop the previous module's own buttons from the bottom
            // bar.
            Kliknij("mmiReklama");
            Assert.IsInstanceOf<UC_Reklama>(Modul);
            StringAssert.Contains("Reklama", vrcOkno.Text);
            CollectionAssert.Contains(DolnyPasek, "Wyślij reklamę e-mail");
            CollectionAssert.DoesNotContain(DolnyPasek, "Wyślij SMS");

            BarSubItem vrlProgram = Pole<BarSubItem>(vrcOkno, "mmpProgram");
            CollectionAssert.Contains(Pole<Bar>(vrcOkno, "frmMainMenu").ItemLinks.Select(l => l.Item), vrlProgram);
            Assert.AreEqual("Wyloguj", vrlProgram.ItemLinks.Single().Item.Caption);
        }

        [Test]
        public void ListaLadujeRozrachunkiFiltrujeIOdswieza()
        {
            Kliknij("navBarItemReklama");
            // The database holds 5 rows for this module.
            Assert.AreEqual(5, Widok.RowCount);
            Assert.AreEqual(5, Widok.SelectedRowsCount, "all rows are selected after loading");

            LookUpEdit vrlGrupa = Pole<LookUpEdit>(Modul, "frintGrupaKh");
            // Choosing a group filters at once; AreEquivalent ignores order, and ABC appears twice
            // because the grid has one row per settlement.
            vrlGrupa.SelectedIndex = vrlGrupa.FindStringExact("Hurt");
            CollectionAssert.AreEquivalent(new[] { "ABC", "ABC", "BEZMAIL" },
                Enumerable.Range(0, Widok.RowCount).Select(i => Widok.GetDataRow(i)["adr_Symbol"].ToString()));

            // The group list goes back to its first entry before the feature list is used.
            vrlGrupa.SelectedIndex = 0;
            LookUpEdit vrlCecha = Pole<LookUpEdit>(Modul, "frintCechaKh");
            vrlCecha.SelectedIndex = vrlCecha.FindStringExact("VIP");
            Assert.AreEqual(2, Widok.RowCount);
            Assert.AreEqual(30, Widok.GetDataRow(0)["DniSpoznienia"]);

            // Emptying the dataset table means the 2 rows seen after the refresh must come from a
            // reload, with the VIP filter still applied.
            Pole<MailerPrzypomnien.DS_DataSet>(Modul, "dS_DataSet").zzs_emi_ListaRozrachunkow.Clear();
            Kliknij("tbbOdswiez");
            Assert.AreEqual(2, Widok.RowCount);
        }

        [Test]
        public void ZaznaczOdznaczWszystkiePrzelaczaIZmieniaNapis()
        {
            Kliknij("navBarItemWezwania");
            BarCheckItem vrlPrzycisk = Pole<BarCheckItem>(vrcOkno, "tbbZaznaczWszystkie");

            // Rows are all selected after loading, so the first click clears them and flips the
            // caption.
            Kliknij("tbbZaznaczWszystkie");
            Assert.AreEqual(0, Widok.SelectedRowsCount);
            Assert.AreEqual("Zaznacz wszystkie", vrlPrzycisk.Caption);

            Kliknij("tbbZaznaczWszystkie");
            Assert.AreEqual(Widok.RowCount, Widok.SelectedRowsCount);
            Assert.AreEqual("Odznacz wszystkie", vrlPrzycisk.Caption);
        }

        [Test]
        public void EksportZapisujeWidoczneKolumnyWKolejnosci()
        {
            Kliknij("navBarItemWezwania");
            // A hidden column must be left out of the exported file.
            Widok.Columns["nzf_Id"].Visible = false;
            // A GUID in the name keeps runs from overwriting each other's files.
            string vrlPlik = Path.Combine(Path.GetTempPath(), "eksport-" + System.Guid.NewGuid() + ".csv");
            // Queued before the click because the save dialog is modal: Kliknij blocks until the
            // timer runs the action.
            Okna.Potem(f => Okna.ZapiszJako(f, vrlPlik));
            Kliknij("tbbEksport");

            string[] vrlWiersze = File.ReadAllLines(vrlPlik);
            // Header plus the 5 rows; fields are separated by semicolons.
            Assert.AreEqual(6, vrlWiersze.Length);
            StringAssert.StartsWith("nzf_IdObiektu;nzf_IdDokumentAuto;nzf_Data;nzf_NumerPelny;adr_Symbol", vrlWiersze[0]);
            StringAssert.Contains(";ABC;", vrlWiersze[1]);
        }

        [Test]
        public void WariantZapisanyWKreatorzeJestNaLiscieIDajeSieWybrac()
        {
            Kliknij("navBarItemWezwania");
            // In the wizard, only the two columns are checked, the variant is named and then
            // saved.
            Okna.Potem(f =>
            {
                CheckedListBox vrlKolumny = Okna.Kontrolka<CheckedListBox>(f, "frlstKolumny");
                for (int i = 0; i < vrlKolumny.Items.Count; i++)
                    vrlKolumny.SetItemChecked(i, new[] { "adr_Symbol", "naleznosc" }.Contains(vrlKolumny.Items[i]));
                Okna.Kontrolka<TextBox>(f, "frtxtNazwa").Text = "Krotki";
                Okna.Kontrolka<SimpleButton>(f, "btnZapisz").PerformClick();
            });
            Kliknij("tbbKreatorWariantow");

            BarSubItem vrlLista = Pole<BarSubItem>(vrcOkno, "frmWariantLista");
            Assert.AreEqual("Wariant (Krotki)", vrlLista.Caption);
            // All columns are shown first, so choosing the variant has to hide the others.
            foreach (var vrlKolumna in Widok.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>())
                vrlKolumna.Visible = true;

            // Picking the variant from the list must reapply its column set and order.
            vrlLista.ItemLinks.Cast<BarItemLink>().Single(l => l.Item.Caption == "Krotki").Item.PerformClick();
            CollectionAssert.AreEqual(new[] { "adr_Symbol", "naleznosc" },
                Widok.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).Select(c => c.FieldName));
            Assert.AreEqual("Wariant (Krotki)", vrlLista.Caption);
            Assert.AreEqual(Widok.RowCount, Widok.SelectedRowsCount, "a relayout keeps the selected rows");
        }
    }
}
