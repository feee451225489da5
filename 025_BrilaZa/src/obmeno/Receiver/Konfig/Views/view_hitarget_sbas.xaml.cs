/*
 * Shows one HiTarget position record in a window. Update_Value copies each GNPOS_Data field into
 * its label and then shows the window. Only the UTC time is formatted, and every other value is
 * assigned as it is and shown by WPF's default content rendering. The header can drag the window,
 * and the logo click minimizes it.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using obmeno.Receiver.GNSS.RegEx.Parser;

namespace obmeno.Receiver.Konfig.Views
{
    public partial class View_HiTarget_GNPOS : Window
    {
        public View_HiTarget_GNPOS()
        {
            // Loads the XAML, so the labels exist before Update_Value writes to them.
            InitializeComponent();
        }

        #region Methoden

        public void Update_Value(GNPOS_Data _clGNPOS)
        {
            // Uses a fixed culture with a colon before the hundredths, so a time of 13:05:09.427
            // shows as 13:05:09:42.
            lbl_Value_UTC.Content = string.Format(CultureInfo.InvariantCulture, "{0:HH:mm:ss:ff}", _clGNPOS.UTC);
            // Values are assigned without formatting, so their display depends on their type's
            // ToString.
            lbl_Value_Latitude.Content = _clGNPOS.Latitude;
            lbl_Value_LatitudeDirection.Content = _clGNPOS.LatitudeDirection;
            lbl_Value_Longitude.Content = _clGNPOS.Longitude;
            lbl_Value_LongitudeDirection.Content = _clGNPOS.LongitudeDirection;
            lbl_Value_Alitude.Content = _clGNPOS.Alitude;
            lbl_Value_GeoidSeparation.Content = _clGNPOS.GeoidSeparation;

            lbl_Value_StgLatidude.Content = _clGNPOS.StgLatidude;
            lbl_Value_StgLongitude.Content = _clGNPOS.StgLongitude;
            lbl_Value_StgAltitude.Content = _clGNPOS.StgAltitude;

            lbl_Value_GNSSSolution.Content = _clGNPOS.GNNSolution;
            lbl_Value_SatCommon.Content = _clGNPOS.SatCommon;
            lbl_Value_SatVisible.Content = _clGNPOS.SatVisible;
            lbl_Value_PDOP.Content = _clGNPOS.PDOP;
            lbl_Value_HDOP.Content = _clGNPOS.HDOP;
            lbl_Value_VDOP.Content = _clGNPOS.VDOP;
            lbl_Value_Latency.Content = _clGNPOS.Latency;

            lbl_Value_BaseLatitude.Content = _clGNPOS.BaseLatitude;
            lbl_Value_BaseLongitude.Content = _clGNPOS.BaseLongitude;
            lbl_Value_BaseAlitude.Content = _clGNPOS.BaseAlitude;
            lbl_Value_BaseName.Content = _clGNPOS.BaseName;
            lbl_Value_BaseID.Content = _clGNPOS.BaseID;
            
            lbl_Value_TiltLatitude.Content = _clGNPOS.TiltLatitude;
            lbl_Value_TiltLongitude.Content = _clGNPOS.TiltLongitude;
            lbl_Value_TiltAltitide.Content = _clGNPOS.TiltAltitide;

            // Called on every update, so the window appears once the first values are filled in.
            this.Show();
        }

        #endregion Methoden

        #region Colback-Methoden fr das Formular


        /// <summary>
        /// Form minimieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_OBMENO_Click(object sender, RoutedEventArgs e)
        {
            // Only minimizes the window: it stays open and keeps its last values.
            this.WindowState = WindowState.Minimized;
        }




        /// <summary>
        /// kann normalerweise nicht in MVVM verwendet werden, hier aber tolerierbar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove only works while the left mouse button is down, and it moves the window
            // with the pointer until the button is released.
            this.DragMove();
        }

        #endregion Colback-Methoden fr das Formular
    }
}
