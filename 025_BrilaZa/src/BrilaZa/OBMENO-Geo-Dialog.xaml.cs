/*
 * Generic host window that shows a title in its header label and navigates its frame to the passed
 * user control. The image and the close button close it, and the header drags it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrilaZa {
    /// <summary>
    /// Interaktionslogik für BrilaZa_Dialog.xaml
    /// </summary>

    public partial class BrilaZa_Dialog : Window {
        #region Konstruktor
        public BrilaZa_Dialog(String csTitel, UserControl _UserControl) {
            InitializeComponent(); // Initialize the components (controls) of the window
            
            this.lbl_Kopf.Content = csTitel;
            this.FRM_UserControl.Navigate(_UserControl);
        }
        #endregion

        #region Events
        // Mouse events
        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            this.Close();
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            // DragMove needs the left button held, which this handler guarantees.
            this.DragMove();
        }

        private void btn_Close_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }
        #endregion
    }
}
