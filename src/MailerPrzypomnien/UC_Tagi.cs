using System.Windows.Forms;

namespace MailerPrzypomnien
{
    public delegate void TagSelectedDelegate(string vrpTag);

    /// <summary>Panel przycisków wstawiających znaczniki do szablonu.</summary>
    public abstract class UC_Tagi : UserControl
    {
        public abstract event TagSelectedDelegate TagSelected;
    }
}
