/*
 * Code-behind of a borderless dialog whose data lives in a view model taken from the window
 * resources. The constructor hands that model the window and the file argument, and the template's
 * header and image parts get mouse handlers for dragging and cancelling.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BrilaZa.Source.Dialoge;

namespace BrilaZa {
    /// <summary>
    /// Interaktionslogik für BrilaZa_Dialog_Anlage.xaml
    /// </summary>
    public partial class BrilaZa_Dialog_Anlage : Window {
        #region global definition
            public BrilaZa_Dialog_Anlage_Model viewmodel {
                get {
                    return (BrilaZa_Dialog_Anlage_Model)Resources["viewmodel"];
                    }
            }
        #endregion
        #region Konstruktor
            public BrilaZa_Dialog_Anlage( String File ) {
                InitializeComponent(); // Initialize the components (controls) of the window
                // This is set before Init_BrilaZa_Dialog_Anlage so the model already holds the
                // window when it is initialised.
                viewmodel.ThisWindow = this;
                viewmodel.Init_BrilaZa_Dialog_Anlage( File );
                }
        #endregion
        #region Events
            // Mouse events
            public override void OnApplyTemplate() {
                base.OnApplyTemplate();
                // The window template must contain a DockPanel named border_top and an Image named
                // picOBMENO.
                DockPanel diePicOBMENO = GetTemplateChild( "border_top" ) as DockPanel;
                diePicOBMENO.MouseLeftButtonDown += lbl_Kopf_MouseLeftButtonDown;
                Image diePicOBMENO3 = GetTemplateChild( "picOBMENO" ) as Image;
                diePicOBMENO3.MouseLeftButtonDown += picOBMENO_MouseLeftButtonDown;
            }
            private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
                // Setting DialogResult only works when the window was opened with ShowDialog;
                // otherwise it throws.
                this.DialogResult = false;
                Close();
            }

            private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
                this.DragMove();
            }
        #endregion
    }
}
