/*
 * Lets tests run code that opens modal windows on the single STA test thread. The WinForms timer
 * keeps ticking while a modal loop pumps messages, and Sprawdz then inspects every open form.
 * Tests queue an Action<Form> with Potem before the click that opens a window. Start, called from
 * Baza's SetUp, empties the lists and the queue between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

[assembly: Apartment(ApartmentState.STA)]

namespace Tests
{
    /// <summary>
    /// Answers the program's modal windows from a timer on the test thread: a message box is recorded and
    /// answered with its first button (OK or Yes); a queued action takes the next other window, and
    /// a window with no action queued is recorded and closed.
    /// </summary>
    static class Okna
    {
        /// <summary>
        /// Message box texts, in the order they were shown.
        /// </summary>
        public static readonly List<string> Komunikaty = new List<string>();
        /// <summary>
        /// Type names of windows closed because no action was queued.
        /// </summary>
        public static readonly List<string> Inne = new List<string>();
        static readonly Queue<Action<Form>> Akcje = new Queue<Action<Form>>();
        /// <summary>
        /// Forms already handled, so a window still visible on the next tick is not answered twice;
        /// hidden ones are dropped every tick.
        /// </summary>
        static readonly HashSet<Form> Obsluzone = new HashSet<Form>();
        static System.Windows.Forms.Timer Zegar;

        public static void Start()
        {
            // A WinForms synchronization context is installed when the test thread has none.
            if (SynchronizationContext.Current == null)
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Komunikaty.Clear();
            Inne.Clear();
            Akcje.Clear();
            // The timer is created once per process; later calls only clear the lists and queue.
            if (Zegar != null) return;
            Zegar = new System.Windows.Forms.Timer { Interval = 50 };
            Zegar.Tick += Sprawdz;
            Zegar.Start();
        }

        public static void Potem(Action<Form> vrpAkcja)
        {
            Akcje.Enqueue(vrpAkcja);
        }

        public static string Tekst(Form vrpOkno)
        {
            // Reads the private msgbox_text field when the form type has one, otherwise falls back
            // to the form caption.
            FieldInfo vrlPole = vrpOkno.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return vrlPole != null ? (string)vrlPole.GetValue(vrpOkno) : vrpOkno.Text;
        }

        /// <summary>Types the file name into the save dialog and saves.</summary>
        public static void ZapiszJako(Form vrpOkno, string vrpPlik)
        {
            // Picks the editable plain ComboBox, which holds the file name; the exact-type test
            // skips derived combo boxes.
            vrpOkno.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = vrpPlik;
            vrpOkno.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
        }

        public static T Kontrolka<T>(Control vrpRodzic, string vrpNazwa) where T : Control
        {
            // Searches all descendants; Single throws if the name is missing or repeated.
            T vrlKontrolka = (T)vrpRodzic.Controls.Find(vrpNazwa, true).Single();
            // Every TabPage ancestor is selected so the control sits on a visible tab.
            for (Control vrlRodzic = vrlKontrolka.Parent; vrlRodzic != null; vrlRodzic = vrlRodzic.Parent)
                if (vrlRodzic is TabPage)
                    ((TabControl)vrlRodzic.Parent).SelectedTab = (TabPage)vrlRodzic;
            return vrlKontrolka;
        }

        public static void Czekaj(Func<bool> vrpWarunek, int vrpSekundy = 20)
        {
            // Fails with "timed out" after vrpSekundy seconds, 20 by default; DoEvents lets
            // background results and timer ticks run between checks taken about every 20 ms.
            DateTime vrlKoniec = DateTime.Now.AddSeconds(vrpSekundy);
            while (!vrpWarunek())
            {
                Assert.That(DateTime.Now, Is.LessThan(vrlKoniec), "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static void Sprawdz(object sender, EventArgs e)
        {
            Obsluzone.RemoveWhere(f => !f.Visible);
            foreach (Form vrlOkno in Application.OpenForms.Cast<Form>().ToList())
            {
                // Skips hidden and non-modal windows, forms already handled, and Frm_Ladowanie.
                if (!vrlOkno.Visible || !vrlOkno.Modal || Obsluzone.Contains(vrlOkno) || vrlOkno is elmeTia.Frm_Ladowanie)
                    continue;
                Obsluzone.Add(vrlOkno);
                if (vrlOkno.GetType().Name.Contains("MessageBox"))
                {
                    Komunikaty.Add(Tekst(vrlOkno));
                    // The leftmost button is clicked, such as OK or Yes.
                    vrlOkno.Controls.OfType<Button>().OrderBy(b => b.Left).First().PerformClick();
                }
                else if (Akcje.Count > 0)
                {
                    // Each action is used once, in the order it was queued.
                    Akcje.Dequeue()(vrlOkno);
                }
                else
                {
                    Inne.Add(vrlOkno.GetType().Name);
                    vrlOkno.Close();
                }
            }
        }
    }
}
