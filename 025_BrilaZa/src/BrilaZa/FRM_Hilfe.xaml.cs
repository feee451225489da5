/*
 * Shows help for a measurement mode. SetActualTheme picks an image path and German instruction
 * text for the given eMeasurementMode, loads both into the help grid and raises Hilfe_on. For a
 * mode without a case it raises Hilfe_off instead and changes nothing. The close button only hides
 * the window, so the same instance and its event subscribers stay in place for the next call.
 */
using System;
using System.Windows;
using System.Resources;
using System.Windows.Media.Imaging;
using System.Globalization;
using obmeno.PaL;


namespace BrilaZa
{
    /// <summary>
    /// Interaktionslogik für OBMENO-Geo-Hilfe.xaml
    /// </summary>
    public partial class BrilaZa_Hilfe : Window
    {
        /// <summary>
        /// Raised after a mode's help content has been loaded; Hilfe_off is raised instead for
        /// modes without a case in SetActualTheme.
        /// </summary>
        public EventHandler Hilfe_on;
        public EventHandler Hilfe_off;

        /// <summary>
        /// Ruler readings in metres quoted in the folding-rule help text; changing them before
        /// SetActualTheme changes the numbers shown.
        /// </summary>
        public double Meterstab_1 = 1;
        public double Meterstab_2 = 2;

        public BrilaZa_Hilfe()
        {
            InitializeComponent();
        }

        internal void SetActualTheme( eMeasurementMode _eMeasurementMode)
        {
            string strHilfeText = string.Empty;
            string strHilfeImage = string.Empty;

            switch (_eMeasurementMode)
            {
                case eMeasurementMode.Punkt_Meterstab:
                    strHilfeImage = "/Images/Help/meterstab.png";
                    // Readings are written with three decimals in invariant culture, so the
                    // default Meterstab_2 of 2 appears as 2.000 and Meterstab_1 of 1 as 1.000,
                    // with a dot even on a German system; the first step quotes Meterstab_2.
                    strHilfeText = "Unzugänglicher Punkt inkl. Höhe mit einem Meterstab messen: \n" +
                                   " Meterstab mit  0,00m am  Punkt anlegen. \n" +
                                    " 1. Messung bei ca. " + String.Format(CultureInfo.InvariantCulture, "{0:F3}", Meterstab_2) + " m auslösen! \n" +
                                    " 2. Messung bei genau " + String.Format(CultureInfo.InvariantCulture, "{0:F3}", Meterstab_1) + " m auslösen!";
                    break;
                case eMeasurementMode.Punkt_Einfluchten:
                    strHilfeImage = "/Images/Help/einfluchten.png";
                    strHilfeText = "Unzugänglicher Punkt messen: \n Messung an einem äußeren Ende einer Flucht beginnen. \n Sorgfältig einfluchten! \n \n Keine Höheninformation!";
                    break;

                case eMeasurementMode.Punkt_Versatz:
                    strHilfeImage = "/Images/Help/versatz.png";
                    strHilfeText = "Punkt mit Höhenversatz messen";

                    break;

                case eMeasurementMode.Punkt_HoeheLage:
                    strHilfeImage = "/Images/Help/hoehe_lage.png";
                    strHilfeText = string.Empty;
                    break;


            case eMeasurementMode.Punkt_RadienMittelpunkt:
                    strHilfeImage = "/Images/Help/radienmittelpunkt.png";
                    strHilfeText = "Radienmittelpunkt messen: \n 1.- 3. Messung genau auf dem Umfang messen \n 4. Messung zur Erhöhung der Genauigkeit möglich";
                    break;

                case eMeasurementMode.Linie_Versatz:
                    strHilfeImage = "/Images/Help/versatz.png";
                    strHilfeText = "Linie mit Höhenversatz messen";

                    break;
                case eMeasurementMode.Linie_Bündel:
                    strHilfeImage = "/Images/Help/kanalstabmessung.png";
                    strHilfeText = "Linie auswählen und Anfangspunkt messen";

                    break;
                case eMeasurementMode.Linie_Bogen:
                     // A null path falls into the empty-bitmap branch below, so the arc mode shows
                     // text only.
                     strHilfeImage = null;
                    strHilfeText = "Kreisbogenlinie durch n-Messungen messen \n \nMaximal 8 Punkte!";
                    break;

                default:
                    // Modes without a case return here before the grid, image or text are touched.
                    Hilfe_off(this, System.EventArgs.Empty);
                    return;

            }

            grid_Hilfe.Visibility = Visibility.Visible;

            // An empty BitmapImage clears any image left from the previous mode.
            if (string.IsNullOrWhiteSpace(strHilfeImage))
                pic_Hilfe_Messung.Source = new BitmapImage();
            else
                pic_Hilfe_Messung.Source = new BitmapImage(new Uri(strHilfeImage, UriKind.RelativeOrAbsolute));
            textBlock_Hilfe_Beschreibung.Text = strHilfeText;


            Hilfe_on(this, System.EventArgs.Empty);

            if (this.Visibility == System.Windows.Visibility.Visible)
                this.BringIntoView();
        }

        private void btn_hilfe_ausblenden_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }
    }
}
