/*
 * Shows two tag buttons whose clicks pass the button's caption, such as {KONTRAHENT_SYMBOL}, to
 * the settings form's TagWstaw. This happens only when a settings form was given to the
 * constructor.
 */
using System;
using System.Windows.Forms;

namespace MailerPrzypomnien
{
    public partial class UC_TagiEmailReklama : UC_Tagi
    {
        public UC_TagiEmailReklama()
        {
            InitializeComponent();
        }
        public UC_TagiEmailReklama(Administracja.Frm_Ustawienia vrpUstawienia)
        {
            InitializeComponent();
            vrcFormUstawienia = vrpUstawienia;
        }

        private void UC_TagiEmailReklama_Load(object sender, EventArgs e)
        {

        }

        private void btnKhSymbol_Click(object sender, EventArgs e)
        {
            // The parameterless constructor leaves the settings form null, and then clicks do
            // nothing.
            if (vrcFormUstawienia != null)
                vrcFormUstawienia.TagWstaw(btnSymbolKh.Text);
        }

        private void btnKhNazwa_Click(object sender, EventArgs e)
        {
            if (vrcFormUstawienia != null)
                vrcFormUstawienia.TagWstaw(btnKhNazwa.Text);
        }

        private MailerPrzypomnien.Administracja.Frm_Ustawienia vrcFormUstawienia;

        public override event TagSelectedDelegate TagSelected;
    }
}
