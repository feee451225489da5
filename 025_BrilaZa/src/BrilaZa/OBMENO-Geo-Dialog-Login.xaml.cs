/*
 * Login dialog that sets the user level in BrilaZa_Main.Benutzer: 0 for user, 1 for expert, 2 for
 * administrator. When the dialog loads, the radio buttons reflect the current level. The password
 * is typed on an on-screen keyboard into an invisible WinForms TextBox and kept in a field, and
 * the button shows only a mask. Login checks the chosen level against the password. On success it
 * stores the level, colours the field green and sets DialogResult to true. On failure it resets
 * the level to 0 and colours the field red, and the dialog stays open.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace BrilaZa
{
    /// <summary>
    /// Interaktionslogik für BrilaZa_Dialog_Login.xaml
    /// </summary>
    public partial class BrilaZa_Dialog_Login : Window
    {
        /// <summary>
        /// Holds the last non-blank keyboard entry, empty until one is made.
        /// </summary>
        private String passwort = String.Empty;

        public BrilaZa_Dialog_Login()
        {
            InitializeComponent();

            //Sprachen übersetzen
            Translate();
        }

        /// <summary>
        /// The radio buttons are set from the cancel button's Loaded event. A level outside 0–2
        /// leaves them as defined in XAML.
        /// </summary>
        private void btn_Cancel_Loaded(object sender, RoutedEventArgs e)
        {
            switch (BrilaZa_Main.Benutzer)
            {
                case 0:
                    rbtn_benutzer.IsChecked = true;
                    rbtn_experte.IsChecked = false;
                    rbtn_admin.IsChecked = false;
                    break;
                case 1:
                    rbtn_benutzer.IsChecked = false;
                    rbtn_experte.IsChecked = true;
                    rbtn_admin.IsChecked = false;
                    break;
                case 2:
                    rbtn_benutzer.IsChecked = false;
                    rbtn_experte.IsChecked = false;
                    rbtn_admin.IsChecked = true;
                    break;
            }

        }
        private void btn_Login_Click(object sender, RoutedEventArgs e)
        {
            // Administrator is checked first, then expert. Only these two levels need the
            // password, and user level is accepted without one.
            if (rbtn_admin.IsChecked == true && passwort == "PASSWORD_PLACEHOLDER")
            {
                BrilaZa_Main.Benutzer = 2;
                txt_passwort.Background = Brushes.Green;
                // Setting DialogResult closes a dialog that was opened with ShowDialog.
                DialogResult = true;
            }
            else if (rbtn_experte.IsChecked == true && passwort == "PASSWORD_PLACEHOLDER")
            {
                BrilaZa_Main.Benutzer = 1;
                txt_passwort.Background = Brushes.Green;
                DialogResult = true;
            }
            else if (rbtn_benutzer.IsChecked == true)
            {
                BrilaZa_Main.Benutzer = 0;
                txt_passwort.Background = Brushes.Green;
                DialogResult = true;
            }
            else{
                // A failed attempt also lowers any previously set level to 0.
                BrilaZa_Main.Benutzer = 0;
                txt_passwort.Background = Brushes.Red;
            }
        }
                
        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void txt_passwort_Click(object sender, RoutedEventArgs e)
        {
            // This TextBox is never shown. It only receives the keyboard's text.
            System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();

            // The keyboard gets the country code from the user config. The using block disposes it
            // after the modal dialog returns.
            using (EvraRio.TastaturAlpha tastaturAlpha = new EvraRio.TastaturAlpha(textBox, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
            {
                tastaturAlpha.ShowDialog();

                if (tastaturAlpha.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // Cancel, or a blank or whitespace entry, keeps the previous password.
                    if (!String.IsNullOrWhiteSpace(textBox.Text))
                    {
                        passwort = textBox.Text;

                        // Always six asterisks, whatever the password's length.
                        txt_passwort.Content = "******";
                    }
                }
            }
        }

        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Setting DialogResult to false already closes a modal dialog.
            DialogResult = false;

            Close();
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Each control's current XAML text is passed along with its translation key.
        /// </summary>
        private void Translate()
        {
            lbl_Kopf.Content = App.Translate("BrilaZa_Label_Login", lbl_Kopf.Content.ToString());
            lbl_Benutzer.Content = App.Translate("Glossar_Benutzer", lbl_Benutzer.Content.ToString());
            lbl_Passwort.Content = App.Translate("Glossar_Passwort", lbl_Passwort.Content.ToString());
            rbtn_admin.Content = App.Translate("Glossar_Administrator", rbtn_admin.Content.ToString());
            rbtn_experte.Content = App.Translate("Glossar_Experte", rbtn_experte.Content.ToString());
            rbtn_benutzer.Content = App.Translate("Glossar_Benutzer", rbtn_benutzer.Content.ToString());
            btn_Login.Content = App.Translate("Glossar_Login", btn_Login.Content.ToString());
        }
    }
}
