using System.Windows;

namespace OBMENO_LanguageManager
{
    /// <summary>
    /// Werte wie System.Windows.MessageBoxButton (die Aufrufer vergleichen mit den Zahlen des
    /// Installer-Hinweises).
    /// </summary>
    public enum EObmenoMessageBoxButton
    {
        Ok = 0,
        OkCancel = 1,
        YesNoCancel = 3,
        YesNo = 4
    }

    /// <summary>
    /// Werte wie System.Windows.MessageBoxImage.
    /// </summary>
    public enum EObmenoMessageBoxImage
    {
        None = 0,
        Error = 16,
        Warning = 48
    }

    /// <summary>
    /// Meldungen für die Oberfläche, die mit ObmenoLanguage eingerichtet wurde; das Fenster dieser
    /// Oberfläche ist Besitzer der Meldung.
    /// </summary>
    public static class ObmenoMessageManager
    {
        public static ObmenoLanguageManager ObmenoLanguage { get; set; }

        public static MessageBoxResult ShowObmenoMessageBox(string message, string caption, EObmenoMessageBoxButton button, EObmenoMessageBoxImage image)
        {
            Window owner = ObmenoLanguage?.Element == null ? null : Window.GetWindow(ObmenoLanguage.Element);
            if (owner != null)
                return MessageBox.Show(owner, message, caption, (MessageBoxButton)button, (MessageBoxImage)image);
            return MessageBox.Show(message, caption, (MessageBoxButton)button, (MessageBoxImage)image);
        }
    }
}
