/*
 * Shows a modal choice window with up to nine answer buttons and reports which one was clicked.
 * The caller sets the header text with Set_Titel and the button captions with the Set_btn_N_Text
 * methods, then shows the window with ShowDialog. After it closes, My_Dialog_Result gives the
 * chosen button. Clicking an answer button sets DialogResult to true. Cancel and the picture both
 * set DialogResult to false and leave the choice unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace obmeno.WPF
{
    /// <summary>
    /// Interaktionslogik für Button_Fenster.xaml
    /// </summary>
    public partial class Button_Fenster : Window
    {


        /// <summary>
        /// Each value equals its button's number, so a choice can be cast to int for 1 to 9. None
        /// is 0 and means no answer button was clicked.
        /// </summary>
        public enum MyDialogResult
        {
            None = 0, btn_1 = 1, btn_2 = 2, btn_3 = 3, btn_4 = 4, btn_5 = 5, btn_6 = 6, btn_7 = 7, btn_8 = 8, btn_9 = 9
        }

        /// <summary>
        /// Read this after ShowDialog returns. It stays None when the window was closed through
        /// Cancel or the picture.
        /// </summary>
        public MyDialogResult My_Dialog_Result { get { return m_My_Dialog_Result; } }

        /// <summary>
        /// Holds the last choice made by btn_Click. It starts as None.
        /// </summary>
        public MyDialogResult m_My_Dialog_Result = MyDialogResult.None;

        /// <summary>
        /// Row height in pixels given to rows 3 to 9 when they receive a caption. Inside this class
        /// the name Height refers to this field, not to the window's Height property.
        /// </summary>
        GridLength Height = new GridLength(70);

        public Button_Fenster()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closing through the picture counts as a cancel, so the caller's ShowDialog returns
        /// false.
        /// </summary>
        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Lets the user move the borderless window by dragging the header label. DragMove only
        /// works while the left button is down, which holds inside this handler.
        /// </summary>
        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Schließen
        /// 
        /// Schießt das Fenster ohne Aktion.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Button geklickt
        /// 
        /// Diese Funktion ist für die Ereignisse sämtlicher Buttons zuständig. Der Wert wird nach Button-Name, 
        /// mit der entsprechenden Aktion, unten in m_My_Dialog_Result gespeichert.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Click(object sender, RoutedEventArgs e)
        {
            // The cast throws if this handler is attached to anything but a Button.
            Button btn = (Button)sender;

            // Maps the clicked control's Name to the enum value of the same name. For example, a
            // button named "btn_4" stores MyDialogResult.btn_4, which is 4.
            switch (btn.Name)
            {
                case "btn_1":
                    m_My_Dialog_Result = MyDialogResult.btn_1;
                    break;
                case "btn_2":
                    m_My_Dialog_Result = MyDialogResult.btn_2;
                    break;
                case "btn_3":
                    m_My_Dialog_Result = MyDialogResult.btn_3;
                    break;
                case "btn_4":
                    m_My_Dialog_Result = MyDialogResult.btn_4;
                    break;
                case "btn_5":
                    m_My_Dialog_Result = MyDialogResult.btn_5;
                    break;
                case "btn_6":
                    m_My_Dialog_Result = MyDialogResult.btn_6;
                    break;
                case "btn_7":
                    m_My_Dialog_Result = MyDialogResult.btn_7;
                    break;
                case "btn_8":
                    m_My_Dialog_Result = MyDialogResult.btn_8;
                    break;
                case "btn_9":
                    m_My_Dialog_Result = MyDialogResult.btn_9;
                    break;
                // A button with any other name still closes the window with a positive result, but
                // reports None.
                default:
                    m_My_Dialog_Result = MyDialogResult.None;
                    break;
            }

            // Setting DialogResult works only on a window shown with ShowDialog. Otherwise WPF
            // throws InvalidOperationException.
            this.DialogResult = true;
            this.Close();
        }





        /// <summary>
        /// A null or empty caption leaves the button exactly as it was. A real caption makes
        /// buttons 1 and 2 visible.
        /// </summary>
        public void Set_btn_1_Text(string Text)
        {
            if (string.IsNullOrEmpty(Text) == false)
            {
                btn_1.Visibility = Visibility.Visible;
                btn_1.Content = Text;
            }
        }

        public void Set_btn_2_Text(string Text)
        {
            if (string.IsNullOrEmpty(Text) == false)
            {
                btn_2.Visibility = Visibility.Visible;
                btn_2.Content = Text;
            }
        }

        /// <summary>
        /// Buttons 3 to 9 are revealed differently from 1 and 2: their grid row gets the 70-pixel
        /// height, and the button's Visibility is not touched.
        /// </summary>
        public void Set_btn_3_Text(string Text)
        {
            if (string.IsNullOrEmpty(Text) == false)
            {
                Row_3.Height = Height;
                btn_3.Content = Text;
            }
        }

        public void Set_btn_4_Text(string Text)
        {
            if (string.IsNullOrEmpty(Text) == false)
            {
                Row_4.Height = Height;
                btn_4.Content = Text;
            }
        }

        public void Set_btn_5_Text(string Text)
        {
            if (string.IsNullOrEmpty(Text) == false)
            {
                Row_5.Height = Height;
                btn_5.Content = Text;
            }
        }

        public void Set_btn_6_Text(string Text)
        {
            if (string.IsNullOrEmpty(Text) == false)
            {
                Row_6.Height = Height;
                btn_6.Content = Text;
            }
        }

        public void Set_btn_7_Text(string Text)
        {
            if (string.IsNullOrEmpty(Text) == false)
            {
                Row_7.Height = Height;
                btn_7.Content = Text;
            }
        }

        public void Set_btn_8_Text(string Text)
        {
            if (string.IsNullOrEmpty(Text) == false)
            {
                Row_8.Height = Height;
                btn_8.Content = Text;
            }
        }

        public void Set_btn_9_Text(string Text)
        {
            if (string.IsNullOrEmpty(Text) == false)
            {
                Row_9.Height = Height;
                btn_9.Content = Text;
            }
        }

        /// <summary>
        /// Sets the header label's text without any check, so a null or empty text blanks the
        /// header.
        /// </summary>
        public void Set_Titel(string Text)
        {
            lbl_Kopf.Content = Text;
        }

    }
}
