namespace MailerPrzypomnien.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Każde ustawienie jest przed zapisem ustawiane na swoją wartość: dostawca ustawień Mono
        /// zapisuje ustawienia niezmienione jako puste.
        /// </summary>
        public override void Save()
        {
            foreach (global::System.Configuration.SettingsProperty vrlUstawienie in Properties)
            {
                this[vrlUstawienie.Name] = this[vrlUstawienie.Name];
            }
            base.Save();
        }
    }
}
