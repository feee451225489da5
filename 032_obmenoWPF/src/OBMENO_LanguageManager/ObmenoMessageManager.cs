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
}
