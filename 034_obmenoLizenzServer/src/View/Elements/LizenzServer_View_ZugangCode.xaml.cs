/*
 * Access-code panel. Each time it becomes visible it draws random numbers, shows a derived
 * challenge code and keeps the expected PIN. It then checks a PIN typed through the numeric entry
 * dialog, and only a matching PIN enables the OK button. OK and Cancel leave the control only as
 * an Event_Aktion notification for whoever hosts it. It also shows the machine serial number and
 * can copy it to the clipboard.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using obmeno.WPF.OBMENO_Button;

namespace obmeno.LizenzServer.View.Elements
{
    public partial class LizenzServer_View_ZugangCode : UserControl
    {
        #region Event

        // custom event arguments
        public class Aktion : EventArgs
        {
            private eAktion _Aktion;

            public Aktion(eAktion Aktion) { _Aktion = Aktion; }

            public eAktion Response { get { return _Aktion; } }
        }

        /// <summary>
        /// Raised by OK and Cancel through Event; the host decides what follows, since the control
        /// closes nothing itself.
        /// </summary>
        public event EventHandler<Aktion> Event_Aktion;

        #endregion
        public enum eAktion
        {
            Cancel,
            OK,
        }
        private enum eBTN
        {
            None,
            OK,
            Wrong
        }

        /// <summary>
        /// Expected PIN for the challenge currently shown; NewCode replaces it.
        /// </summary>
        private string m_csCode;

        /// <summary>
        /// One cryptographic generator shared by all instances, used by NextRandom.
        /// </summary>
        private static readonly System.Security.Cryptography.RandomNumberGenerator m_Rng = System.Security.Cryptography.RandomNumberGenerator.Create();

        public LizenzServer_View_ZugangCode()
        {
            InitializeComponent();

            // Merges the template dictionary from the OBMENO-WPF assembly so its styles are
            // available to this control.
            Uri resourceLocator = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
            this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = resourceLocator });

            TXT_Serialnumber.Text = "Seriennummer: " + Get_Serialnumber();

            this.UpdateLayout();
        }

        private void UserControl_IsVisibleChanged(object sender,System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // A fresh challenge is drawn on every showing, so a code from an earlier showing no
            // longer matches.
            if ((bool)e.NewValue)
            {
                NewCode();
            }
        }

        private void btn_Code_Click(object sender, RoutedEventArgs e)
        {
            string csPIN = obmeno.LizenzServer.Controller.Global_Controller.Eingabe_Num("");
            // Empty input leaves the current state untouched.
            if (string.IsNullOrEmpty(csPIN)) return;

            // The button text is masked whether or not the PIN matches.
            btn_Code.Content = "********";
            if (csPIN == m_csCode)
            {
                Set_CODE_BTN(eBTN.OK);
            }
            else
            {
                Set_CODE_BTN(eBTN.Wrong);
                btn_OK.IsEnabled = false;
            }
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e) { Event(eAktion.Cancel); }
        private void btn_OK_Click(object sender, RoutedEventArgs e) { Event(eAktion.OK); }

        /// <summary>
        /// Returns a value from iMin to iMax-1; iMax must be greater than iMin, otherwise the
        /// modulus is zero and the division throws.
        /// </summary>
        private static int NextRandom(int iMin, int iMax)
        {
            byte[] abData = new byte[4];
            m_Rng.GetBytes(abData);
            return iMin + (int)(BitConverter.ToUInt32(abData, 0) % (uint)(iMax - iMin));
        }

        private void NewCode()
        {
            // Worked example: iTRG1 = 42, iTRG3 = 15, iTRG4 = 6 gives the shown code "39" + "9" +
            // "6" = "3996" and the expected PIN "42" + "15" = "4215"; add 3 to the first two
            // digits, and add the last digit to the part between them.
            int iTRG1 = NextRandom(3, 99);
            string csTRG2 = (iTRG1 - 3).ToString("00");

            int iTRG3 = NextRandom(1, 18);
            int iTRG4 = NextRandom(0, 9);

            // iTRG3 ranges from 1 to 17 and iTRG4 from 0 to 8, so the shown code is four or five
            // characters long, while the PIN always has four digits.
            int iTRG3_1 = iTRG3 - iTRG4;
            string csTRG3_4 = iTRG3_1.ToString() + iTRG4.ToString();

            m_csCode = iTRG1.ToString("00") + iTRG3.ToString("00"); ;

            lbl_Code.Content = csTRG2+ csTRG3_4;

            btn_Code.Content = "PIN";
            Set_CODE_BTN(eBTN.None);
        }

        /// <summary>
        /// Resets to the neutral look with OK disabled first, then applies only what the given
        /// state adds: OK enables the OK button and marks the code button green, and Wrong marks it
        /// active.
        /// </summary>
        private void Set_CODE_BTN(eBTN _eBTN)
        {
            //NONE
            obmenoButtonExtension.SetIsGreen(btn_Code, false);
            obmenoButtonExtension.SetIsActive(btn_Code, false);
            btn_OK.IsEnabled = false;

            switch (_eBTN)
            {
                //OK
                case eBTN.OK:
                    btn_OK.IsEnabled = true;
                    obmenoButtonExtension.SetIsGreen(btn_Code, true);
                    break;

                //Wrong
                case eBTN.Wrong:
                    obmenoButtonExtension.SetIsActive(btn_Code, true);
                    break;
            }
        }

        private void btn_Refresh_Click(object sender, RoutedEventArgs e)
        {
            NewCode();
        }

        internal void Event(eAktion _eAktion)
        {
            // Without subscribers nothing happens.
            if (Event_Aktion != null) Event_Aktion(this, new Aktion(_eAktion));
        }

        public string Get_Serialnumber()
        {
            // The serial comes from the shared Serialnumber instance and feeds both the label and
            // the clipboard copy.
            obmeno.Util.ISerialnumber INumber = obmeno.Util.Serialnumber.Instance;
            return INumber.GetSerialnumber();
        }

        private void btn_CopySN_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(Get_Serialnumber());
        }
    }
}
