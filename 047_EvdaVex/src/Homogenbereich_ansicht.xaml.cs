/*
 * A WPF tile that shows one Homogenbereich, either as an image, as the text of its first Merkmal,
 * or as a placeholder. Clicks on it record the parent Grid in Global.SelectedGrid and replace the
 * Sidebar in the main container with a selection view. The complete-button also reads the shared
 * Maincontroller.clickMode, which the Set* methods write and which applies to all tiles at once.
 * Focus changes switch the background between orange and WhiteSmoke.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;
using VectorDraw.Geometry;

namespace EvdaVex
{
    /// <summary>
    /// Interaction logic for Homogenbereich_ansicht.xaml
    /// </summary>
    public partial class Homogenbereich_ansicht : UserControl
    {
        /// <summary>
        /// Auswahl des Ausgangszustands des ControlX (i.d.R. Auswahl des zugehörigen HomogenBereich' für den Homogenbereichsassistenten)
        /// </summary>
        public HbaClickMode ClickMode { get; set; }
        /// <summary>
        /// Reads and writes the label's Content directly, so the value is the displayed text.
        /// </summary>
        public string Benennung { get { return lbBenennung.Content.ToString(); } set { lbBenennung.Content = value; } }
        public List<Merkmal> Merkmale { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// Shows the image or Merkmal before storing Benennung and Merkmale, which ShowImage does
        /// not need.
        /// </summary>
        public Homogenbereich_ansicht(string path, string hbImage, List<Merkmal> merkmale, string benennung)
        {
            this.InitializeComponent();
            this.SetStyle();

            Path = path;
            // Only the first Merkmal's Feature is displayed; a null or empty list falls back to
            // the image or the placeholder.
            if (merkmale != null && merkmale.Count > 0)
                this.ShowImage(hbImage, merkmale[0].Feature);
            else
                this.ShowImage(hbImage, null);
            Benennung = benennung;
            Merkmale = merkmale;

            this.Focusable = true;
        }

        /// <summary>
        /// Parameterless form used when no Homogenbereich is chosen yet; ToDefault can fill in the
        /// placeholder texts.
        /// </summary>
        public Homogenbereich_ansicht()
        {
            this.InitializeComponent();
            this.SetStyle();
        }

        #region Style

        /// <summary>
        /// Gives BtnComplete a transparent background and a template with a TextBlock as its visual
        /// tree, which replaces the default button chrome.
        /// </summary>
        private void SetStyle()
        {
            //Style
            Style styleBtn = new Style();
            styleBtn.TargetType = typeof(Button);
            Setter setter = new Setter(Button.BackgroundProperty, Brushes.Transparent);
            styleBtn.Setters.Add(setter);
            //Template
            ControlTemplate ct = new ControlTemplate();
            ct.TargetType = typeof(Button);
            ct.VisualTree = new FrameworkElementFactory(typeof(TextBlock));
            Setter setter2 = new Setter(Button.TemplateProperty, ct);
            styleBtn.Setters.Add(setter2);
            BtnComplete.Style = styleBtn;
        }

        #endregion

        /// <summary>
        /// Hides the image and shows the grey "none selected" texts, the same layout as the
        /// no-image branch of ShowImage.
        /// </summary>
        public void ToDefault()
        {
            Benennung = "Keine Auswahl";
            lbMerkmal.Text = "Kein Homogenbereich ausgewählt";
            lbMerkmal.Foreground = Brushes.DarkGray;
            imHomogenImage.Visibility = Visibility.Hidden;
            borderMerk.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Zeige das Bild bzw. den Text des Homogenbereichs zur Kontrolle an
        /// </summary>
        private void ShowImage(string hbImage, string Merkmal)
        {
            // The image takes priority over the Merkmal text, and the grey placeholder is used
            // only when both are missing. Each branch sets both visibilities, so the previous
            // state never leaks through.
            if (hbImage != null)
            {
                // The Uri constructor expects an absolute path or URI here.
                imHomogenImage.Source = new BitmapImage(new Uri(hbImage));
                borderMerk.Visibility = Visibility.Hidden;
                imHomogenImage.Visibility = Visibility.Visible;

            }
            else
            if (Merkmal != null)
            {
                lbMerkmal.Text = Merkmal;
                lbMerkmal.Foreground = Brushes.Black;
                imHomogenImage.Visibility = Visibility.Hidden;
                borderMerk.Visibility = Visibility.Visible;
            }
            else
            {
                lbMerkmal.Text = "Weder Bild noch Merkmal vorhanden";
                lbMerkmal.Foreground = Brushes.DarkGray;
                imHomogenImage.Visibility = Visibility.Hidden;
                borderMerk.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Assumes the container's first child is the Sidebar; that sidebar is handed to
        /// HbaSelection so it can be put back later.
        /// </summary>
        private void BtnContent_Click(object sender, RoutedEventArgs e)
        {
            Global.SelectedGrid = Method.FindParent<Grid>(this);
            if (Maincontroller.mainControl.gdMainContainer.Children.Count > 0)
            {
                Sidebar sidebar = (Sidebar)Maincontroller.mainControl.gdMainContainer.Children[0];
                Maincontroller.mainControl.gdMainContainer.Children.Clear();
                Maincontroller.mainControl.gdMainContainer.Children.Add(new HbaSelection( sidebar));
            }
        }

        /// <summary>
        /// Focus is shown by the background colour, since the constructor makes the control
        /// focusable.
        /// </summary>
        private void UserControl_GotFocus(object sender, RoutedEventArgs e)
        {
            this.gdHomogenbereich_ansicht.Background = Brushes.Orange;
        }

        private void UserControl_LostFocus(object sender, RoutedEventArgs e)
        {
            this.gdHomogenbereich_ansicht.Background = Brushes.WhiteSmoke;
        }

        /// <summary>
        /// The branch is chosen by the static Maincontroller.clickMode, not by this instance's
        /// ClickMode property.
        /// </summary>
        private void BtnComplete_Click(object sender, RoutedEventArgs e)
        {
            switch (Maincontroller.clickMode)
            {
                case HbaClickMode.AuswahlImages:
                    // Forwards with the button as sender to any handlers of
                    // HbaSelectionImagesHomogenbereichClickedEvent.
                    Maincontroller.ClickHbaSelectionImagesHomogenbereich(sender, new EventArgs());
                    break;
                // Clicks do nothing in this mode.
                case HbaClickMode.AuswahlOrPunktaufnahme:
                    break;
                // Like BtnContent_Click, but it opens HbaSelectionImages and also stores this tile
                // in Global.SelectedControl.
                default:
                    Global.SelectedGrid = Method.FindParent<Grid>(this);
                    if (Maincontroller.mainControl.gdMainContainer.Children.Count > 0)
                    {
                        Sidebar sidebar = (Sidebar)Maincontroller.mainControl.gdMainContainer.Children[0];
                        Maincontroller.mainControl.gdMainContainer.Children.Clear();
                        Maincontroller.mainControl.gdMainContainer.Children.Add(new HbaSelectionImages(sidebar));
                    }
                    Global.SelectedControl = this;
                    break;
            }

        }

       
  
        /// <summary>
        /// Changes the mode for every tile, because the field is static, and clears this tile's
        /// focus highlight.
        /// </summary>
        public void SetHomogenbereichForAuswahlImages()
        {
            Maincontroller.clickMode = HbaClickMode.AuswahlImages;
            gdHomogenbereich_ansicht.Background = Brushes.WhiteSmoke;
        }

        public void SetHomogenbereichForAuswahlOrPunktaufnahme()
        {
            Maincontroller.clickMode = HbaClickMode.AuswahlOrPunktaufnahme;
            gdHomogenbereich_ansicht.Background = Brushes.WhiteSmoke;
        }

        public void SetHomogenbereichForDefault()
        {
            Maincontroller.clickMode = HbaClickMode.Default;
            gdHomogenbereich_ansicht.Background = Brushes.WhiteSmoke;
        }
    }
}
