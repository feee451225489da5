using Setup.UI.View.MessageBoxes;
using Setup.UI.ViewModel.MessageBoxes;
using System.Windows;

namespace OBMENO_LanguageManager
{
    /// <summary>
    /// Shows the setup's own message boxes (View/MessageBoxes), one window per button set, modally on the calling
    /// thread. The boxes get the texts of the current language like the main window, so their buttons are labelled
    /// in it.
    /// </summary>
    public static class ObmenoMessageManager
    {
        /// <summary>
        /// The language manager of the setup's main window.
        /// </summary>
        public static ObmenoLanguageManager ObmenoLanguage { get; set; }

        public static MessageBoxResult ShowObmenoMessageBox(string message, string caption, EObmenoMessageBoxButton button, EObmenoMessageBoxImage image)
        {
            MessageBoxesVM messageBoxesVm = new MessageBoxesVM(message, caption);
            Window messageBox;
            switch (button)
            {
                case EObmenoMessageBoxButton.OkCancel:
                    messageBox = new OkCancel(messageBoxesVm);
                    break;

                case EObmenoMessageBoxButton.YesNoCancel:
                    messageBox = new YesNoCancel(messageBoxesVm);
                    break;

                case EObmenoMessageBoxButton.YesNo:
                    messageBox = new YesNo(messageBoxesVm);
                    break;

                default:
                    messageBox = new Ok(messageBoxesVm);
                    break;
            }

            ObmenoLanguageManager.Initialize(messageBox);
            messageBox.ShowDialog();
            return messageBoxesVm.Result;
        }
    }
}
