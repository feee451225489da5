/*
 * Shows the HBA views that Method.FillList returns for a gewerk in the scBodenarten panel. When a
 * view is passed in, it preselects the one with the same Benennung through Global.SelectedControl.
 * The OK handler moves that shared selection into Global.SelectedGrid, records it as
 * Global.HbaOben or Global.HbaUnten, clears the selection, closes the hosting window and has
 * Maincontroller refresh the current layer. Cancel only closes the window.
 */
using System;
using System.Drawing.Design;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace EvdaVex
{
    /// <summary>
    /// Interaktionslogik für SelectHBAList.xaml
    /// </summary>
    public partial class SelectHBAList : UserControl
    {
        /// <summary>
        /// Konstruktor der Klasse SelectHBAList. erstellt die Liste der HBa bei einem Wechsel und Auswahl der HBA.
        /// </summary>
        /// <param name="gewerk"></param>
        /// <param name="chosen_Homogenbereich_Ansicht"></param>
        public SelectHBAList(string gewerk, Homogenbereich_ansicht chosen_Homogenbereich_Ansicht)
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because LoadHBA fills scBodenarten, which the XAML
            // creates.
            LoadHBA(gewerk, chosen_Homogenbereich_Ansicht);
        }

        /// <summary>
        /// schließt das Fenster der SelectHBAList
        /// </summary>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Window toClose = Window.GetWindow(this);
            toClose.Close();
        }
        /// <summary>
        /// setzt den ausgewählten HBA als aktuell fest
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            if (Global.SelectedControl != null)
            {
                // Both panels are emptied before the move because a WPF element can have only one
                // parent panel, and the chosen view may still sit in the list.
                Global.SelectedGrid.Children.Clear();
                scBodenarten.Children.Clear();
                // First throws if no entry of Global.hba equals the selection.
                Homogenbereich_ansicht ControlTemp = Global.hba.First(x => x == Global.SelectedControl);
                ControlTemp.Margin = new Thickness(0, 0, 0, 0);
                ControlTemp.VerticalAlignment = VerticalAlignment.Center;
                ControlTemp.HorizontalAlignment = HorizontalAlignment.Center;
                ControlTemp.btnContent.Visibility = Visibility.Visible;
                // A grid named gdhbaOben sets the upper view; any other name sets the lower one.
                if (Global.SelectedGrid.Name == "gdhbaOben") Global.HbaOben = ControlTemp;
                else Global.HbaUnten = ControlTemp;
                Global.SelectedGrid.Children.Add(ControlTemp);
                Global.SelectedControl = null;
                Window toClose = Window.GetWindow(this);
                toClose.Close();

                Maincontroller.SetCurrentLayer();
                Maincontroller.LayerChanged(new EventArgs());
            }
            else
            {
                System.Windows.MessageBox.Show("nichts ausgewählt");
            }
        }
        /// <summary>
        /// lädt die speziellen HBAs für die Liste
        /// </summary>
        /// <param name="gewerk"></param>
        /// <param name="chosen_Homogenbereich_Ansicht"></param>
        public void LoadHBA(string gewerk, Homogenbereich_ansicht chosen_Homogenbereich_Ansicht = null)
        {
            // When several entries share the chosen Benennung, each is focused in turn and the
            // last one stays in Global.SelectedControl; with no chosen view, an earlier selection
            // is left as it is.
            var hbas = Method.FillList(gewerk);

            foreach (var homo in hbas)
            {
                scBodenarten.Children.Add(homo);

                if (chosen_Homogenbereich_Ansicht != null)
                {
                    if (chosen_Homogenbereich_Ansicht.Benennung == homo.Benennung)
                    {
                        Global.SelectedControl = homo;
                        homo.Focus();
                    }
                }
            }
        }
    }
}
