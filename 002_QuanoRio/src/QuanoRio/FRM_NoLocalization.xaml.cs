/*
 * Modal dialog shown when no localization exists, letting the user pick another way to handle
 * coordinates: UTM with or without zone, local work, the RB_Transdienst_GK option or going to a
 * localization first. Radio-button handlers keep the height option's visibility and the UTM choice
 * in step with the zone choice, and the zone combo feeds Zone. A caller may preset the zone with
 * SetZone until the user changes the combo. On OK the choices land in LocMode, Zone and
 * WithHeight, and the caller reads them after ShowDialog returns true.
 */
using QuanoRio.Properties;
using OBMENO_Sprache;
using OBMENOMessageBoxen;
using obmeno.LocTabu;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace QuanoRio
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class FRM_NoLocalization: System.Windows.Window
    {
        /// <summary>
        /// Zone number parsed from COMBO_Zone; BUT_Ok_Click sets it to -1 when UTM is not chosen.
        /// </summary>
        public int Zone { get; set; }
        public eLocMode LocMode { get; set; }
        public bool WithHeight { get; set; }
        public bool ShowZone { get; set; }
        /// <summary>
        /// True once the user has changed the zone combo; while true, SetZone leaves Zone and the
        /// combo untouched.
        /// </summary>
        public bool RespectZoneSelection { get; set; }
        public FRM_NoLocalization( string title)
        {
            this.InitializeComponent();
            this.lbl_Kopf.Content = title;
            this.TXT_Box_Info.Text = "\r\n  Keine Lokalisierung vorhanden!\r\n Bitte führen Sie zuerst eine Lokalisierung durch oder wählen Sie aus den angezeigten Optionen aus:";

            Uri uri = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
            this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = uri });
            ShowZone = false;
            // Needs a preselected ComboBoxItem whose content is an integer string; with no
            // selection the as-cast yields null and this line throws.
            Zone = int.Parse((COMBO_Zone.SelectedItem as ComboBoxItem).Content.ToString());
            RB_WithoutZone.IsChecked = true;
            RB_WorkLocally.IsChecked = true;
            // Set after the controls are initialised so the dialog starts out accepting SetZone
            // presets.
            RespectZoneSelection = false;
        }
        public FRM_NoLocalization(string title, bool activateTransdOption)
            : this( title)
        {
            if( activateTransdOption)
            {
                this.RB_Transdienst_GK.IsEnabled = true;
            }
            else
            {
                // A zero row height collapses the option's row, and disabling it keeps it from
                // being chosen.
                this.Row_Transdienst.Height = new GridLength(0);
                this.RB_Transdienst_GK.IsEnabled = false;
            }
        }

        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false, the same as
            // Cancel.
            Close();
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void IMG_Help_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            using (ObmenoMessageBox box2 = new ObmenoMessageBox(MsgTitle.Info, ButLayout.Empty, "\r\nHier käme Aufruf Help-Text\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560)))
            {
                box2.ShowDialog();
            }
        }

        private void RB_GoToLocalization_Checked(object sender, RoutedEventArgs e)
        {
            // Hidden keeps the border's layout space, so the dialog does not shift when the height
            // option disappears.
            Border_CHB_DefineHeight.Visibility = Visibility.Hidden;
        }

        private void RB_UTM_Checked(object sender, RoutedEventArgs e)
        {
            Border_CHB_DefineHeight.Visibility = Visibility.Visible;
        }

        private void RB_WorkLocally_Checked(object sender, RoutedEventArgs e)
        {
            Border_CHB_DefineHeight.Visibility = Visibility.Visible;
        }

        private void RB_Transdienst_GK_Checked(object sender, RoutedEventArgs e)
        {
            Border_CHB_DefineHeight.Visibility = Visibility.Visible;
        }

        private void RB_WithZone_Checked(object sender, RoutedEventArgs e)
        {
            ShowZone = true;
            // The zone radio buttons are only read in the UTM branch of BUT_Ok_Click, so picking
            // either one also selects UTM.
            RB_UTM.IsChecked = true;
        }

        private void RB_WithoutZone_Checked(object sender, RoutedEventArgs e)
        {
            ShowZone = false;
            RB_UTM.IsChecked = true;
        }

        private void CHB_DefineHeight_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void BUT_Ok_Click(object sender, RoutedEventArgs e)
        {
            // Value throws if IsChecked is null, which a three-state check box can yield.
            WithHeight = CHB_DefineHeight.IsChecked.Value;
            if( RB_UTM.IsChecked.Value)
            {
                if (RB_WithZone.IsChecked.Value)
                    LocMode = eLocMode.utmWithZone;
                else
                    LocMode = eLocMode.utmWithoutZone;
            }
            else
                Zone = -1;
            // Each later check overwrites LocMode, and if no button matches, LocMode keeps its
            // previous value. Example: with RB_WorkLocally checked, the UTM branch is skipped,
            // Zone becomes -1 and LocMode becomes local.
            if (RB_WorkLocally.IsChecked.Value)
                LocMode = eLocMode.local;
            if (RB_Transdienst_GK.IsChecked.Value)
                LocMode = eLocMode.transGK;
            if (RB_GoToLocalization.IsChecked.Value)
                LocMode = eLocMode.localization;

            // Setting DialogResult closes a window shown with ShowDialog and makes that call
            // return true.
            DialogResult = true;
        }

        private void BUT_Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void COMBO_Zone_SelectionChanged( object sender, SelectionChangedEventArgs e)
        {
            if( COMBO_Zone.SelectedItem != null)
                Zone = int.Parse((COMBO_Zone.SelectedItem as ComboBoxItem).Content.ToString());
            // Set even when the selection is null, so later SetZone presets are ignored.
            RespectZoneSelection = true;
        }

        public void SetZone( int zone)
        {
            if (!RespectZoneSelection)
            {
                this.Zone = zone;
                this.COMBO_Zone.SelectedValue = zone.ToString();
            }
        }

        private void pic_OBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DialogHilfe dlg = new DialogHilfe( QuanoRio.Properties.Resources.UTMundCo, "UTMundCo.pdf");
            dlg.ShowDialog();
        }
    }
}
