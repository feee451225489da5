using EvraRio;
using System.Windows;
using System.Windows.Media;

namespace BrilaZa.Source
{
    /// <summary>
    /// Abfrage des PassWortes für das Laden der Experten-Parameter des Docking-Fensters
    /// </summary>
    public partial class BrilaZa_Login : Window
    {
        #region Initialisierungen

        /// <summary>
        /// Konstruktor
        /// </summary>
        public BrilaZa_Login()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Eventhandling - das Dialog-Fenster wurde geladen
        /// </summary>
        /// <param name="sender">Objekt, das das Ereignis aufgelöst hat.</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btn_Cancel_Loaded(object sender, RoutedEventArgs e)
        {
            // Schaltflächen
            if (BrilaZa_Main.Benutzer == 0)
            {
                // Preselects the button for the current level: 0 user, 1 expert, 2 admin. Any
                // other value leaves all three unchecked. Runs on the Cancel button's Loaded
                // event.
                rbtn_benutzer.IsChecked = true;
                rbtn_experte.IsChecked = false;
                rbtn_admin.IsChecked = false;
            }
            else if (BrilaZa_Main.Benutzer == 1)
            {
                rbtn_benutzer.IsChecked = false;
                rbtn_experte.IsChecked = true;
                rbtn_admin.IsChecked = false;
            }
            else if (BrilaZa_Main.Benutzer == 2)
            {
                rbtn_benutzer.IsChecked = false;
                rbtn_experte.IsChecked = false;
                rbtn_admin.IsChecked = true;
            }
        }

        /// <summary>
        /// Eventhandling - Login
        /// </summary>
        /// <param name="sender">Objekt, das das Ereignis aufgelöst hat.</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btn_Login_Click(object sender, RoutedEventArgs e)
        {
            // Administrator
            if (rbtn_admin.IsChecked == true && txt_passwort.Password == "PASSWORD_PLACEHOLDER")
            {
                // The admin and expert levels require the entered password to match the compared
                // literal.
                BrilaZa_Main.Benutzer = 2;
                txt_passwort.Background = Brushes.Green;

                // Setting DialogResult closes the window and makes ShowDialog return true.
                DialogResult = true;
            }
            // Experte
            else if (rbtn_experte.IsChecked == true && txt_passwort.Password == "PASSWORD_PLACEHOLDER")
            {
                BrilaZa_Main.Benutzer = 1;
                txt_passwort.Background = Brushes.Green;

                DialogResult = true;
            }
            // Benutzer
            else if (rbtn_benutzer.IsChecked == true)
            {
                // The user level is accepted with any password.
                BrilaZa_Main.Benutzer = 0;
                txt_passwort.Background = Brushes.Green;

                DialogResult = true;
            }

            // Fehler
            else
            {
                // On failure the level drops to 0, the box turns red and the dialog stays open.
                BrilaZa_Main.Benutzer = 0;
                txt_passwort.Background = Brushes.Red;
            }
        }

        /// <summary>
        /// Eventhandling - Cancel
        /// </summary>
        /// <param name="sender">Objekt, das das Ereignis aufgelöst hat.</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without DialogResult makes ShowDialog return false and leaves the level
            // unchanged.
            Close();
        }

        /// <summary>
        /// Eventhandling - Passwort einstellen
        /// </summary>
        /// <param name="sender">Objekt, das das Ereignis aufgelöst hat.</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btn_passwort_aendern_Click(object sender, RoutedEventArgs e)
        {
            // A Forms TextBox used only as the target of the on-screen keyboard.
            System.Windows.Forms.TextBox txt_Profil = new System.Windows.Forms.TextBox();
            using (TastaturAlpha Passwort_Tastatur = new TastaturAlpha(txt_Profil, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
            {
                Passwort_Tastatur.ShowDialog();

                if (Passwort_Tastatur.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // OK with blank input keeps the previous password. Any other result clears it.
                    if (string.IsNullOrWhiteSpace(txt_Profil.Text) == false)
                    {
                        txt_passwort.Password = txt_Profil.Text;
                    }
                }
                else
                {
                    txt_passwort.Password = string.Empty;
                }
            }
        }

        #endregion Initialisierungen
    }
}
