using System;
using System.Windows;
using System.Windows.Controls;
using OBMENO_LanguageManager;

namespace EvdaVex
{
    /// <summary>
    /// Interaction logic for PunktaufnahmeBeenden.xaml
    /// </summary>
    public partial class PunktaufnahmeBeenden : UserControl
    {
        public ObmenoLanguageManager LanguageManager { get; set; }
        Homogenbereich_ansicht HbaOben { get; set; }
        Homogenbereich_ansicht HbaUnten { get; set; }
        public PunktaufnahmeBeenden()
        {
            InitializeComponent();
            // The language manager is set up before the style dictionary is merged and before any
            // view is moved into this control.
            LanguageManager = ObmenoLanguageManager.Initialize(this);
            Style();
            gdHomogenbereichOben.Children.Clear();
            gdHomogenbereichUnten.Children.Clear();
            // Each view is taken from the sidebar only when present; otherwise the field stays
            // null and nothing is added below.
            if (Maincontroller.currentSidebar.gdhbaOben.Children.Count > 0)
            {
                HbaOben = (Homogenbereich_ansicht)Maincontroller.currentSidebar.gdhbaOben.Children[0];
                HbaOben.SetHomogenbereichForAuswahlOrPunktaufnahme();
            }
            if (Maincontroller.currentSidebar.gdhbaUnten.Children.Count > 0)
            {
                HbaUnten = (Homogenbereich_ansicht)Maincontroller.currentSidebar.gdhbaUnten.Children[0];
                HbaUnten.SetHomogenbereichForAuswahlOrPunktaufnahme();
            }
            // The sidebar grids are cleared before the views are added here, because a WPF element
            // can have only one visual parent.
            Maincontroller.currentSidebar.gdhbaOben.Children.Clear();
            Maincontroller.currentSidebar.gdhbaUnten.Children.Clear();
            if (HbaOben != null)
                gdHomogenbereichOben.Children.Add(HbaOben);
            if (HbaUnten != null)
                gdHomogenbereichUnten.Children.Add(HbaUnten);
        }
        public void Style()
        {
            try
            {
                var uri = new System.Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
                this.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = uri });
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("geht nicht\n{0}", ex));
            }
        }

        #region Events

        /// <summary> 
        ///Clickevent des Knopfs [Punktaufahme beenden] in der Sidebar.
        ///Zuerst werden die Anzeige der HBAs in der Sidebar wieder angezeigt
        ///Und dann wird die Punktaufnahme Beendet.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Routed Event.</param>
        private void BtnPunktaufnahmeBeenden_Click(object sender, RoutedEventArgs e)
        {
            // The views are removed here first so they can be put back into the sidebar grids
            // without a parent conflict.
            gdHomogenbereichOben.Children.Clear();
            gdHomogenbereichUnten.Children.Clear();
            // Only views that are set are reset and put back into the sidebar.
            if (HbaOben != null)
            {
                HbaOben.SetHomogenbereichForDefault();
                Maincontroller.currentSidebar.gdhbaOben.Children.Add(HbaOben);
            }
            if (HbaUnten != null)
            {
                HbaUnten.SetHomogenbereichForDefault();
                Maincontroller.currentSidebar.gdhbaUnten.Children.Add(HbaUnten);
            }
            // Capture ends only after the views are back in the sidebar.
            Maincontroller.EndPunktaufnahme(e);
        }

        /// <summary> 
        ///Clickevent des Knopfs [Lösche letzte Punktgruppe] in der Sidebar.
        ///Die Knöpfe EndePunktAufnahme und DeleteLastPoint werden durch die Sicherheitsfrage und die Knöpfe Yes und No ersetzt.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Routed Event.</param>
        private void BtnPunktaufnahmeDeleteLastPoint_Click(object sender, RoutedEventArgs e)
        {
            // The question and its Ja/Nein buttons share rows two and three with these buttons, so
            // the two sets are never visible together.
            BtnPunktaufnahmeBeenden.Visibility = Visibility.Hidden;
            BtnPunktaufnahmeDeleteLastPoint.Visibility = Visibility.Hidden;
            LblPunktaufnahmeDeleteLastPointSure.Visibility = Visibility.Visible;
            BtnPunktaufnahmeDeleteLastPointYes.Visibility = Visibility.Visible;
            BtnPunktaufnahmeDeleteLastPointNo.Visibility = Visibility.Visible;
        }

        /// <summary> 
        ///Clickevent des Knopfs [Yes] in der Sidebar.
        ///Zuerst die letzte Punktgruppe wird Geprüft ob da überhaupt etwas drin ist.
        ///Falls es etwas drinn ist (enthält Punkte) löschen die Punkte(Punktgruppe).
        ///Ist die Punktgruppe leer Deaktiviert sich der Knopf [Lösche letzte Punktgruppe).
        ///Dann kommen die Knöpfe EndePunktAufnahme und DeleteLastPoint wieder und das Lable, [No] und [Yes] verschwinden.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Routed Event.</param>
        private void BtnPunktaufnahmeDeleteLastPointYes_Click(object sender, RoutedEventArgs e)
        {
            // The same group reference is checked before and after deletion, so the second test
            // sees its count after removal.
            EvdaVex.Konstrukte.Punktaufnahme.Punktgruppe lastPunktgruppe = Maincontroller.currentLayer.GetLastPunktgruppe();

            if (lastPunktgruppe != null && lastPunktgruppe.Punktliste.Count > 0)
            {
                Maincontroller.PunktaufnahmeDeleteLastPoint(e);
            }

            // The button is disabled once the last group is empty or missing, including when this
            // click removed its final point.
            if (lastPunktgruppe == null || lastPunktgruppe.Punktliste.Count == 0)
            {
                DisableBtnPunktaufnahmeDeleteLastPoint();
            }

            // Whatever the result, the confirmation state is left and the normal buttons come
            // back.
            LblPunktaufnahmeDeleteLastPointSure.Visibility = Visibility.Hidden;
            BtnPunktaufnahmeDeleteLastPointYes.Visibility = Visibility.Hidden;
            BtnPunktaufnahmeDeleteLastPointNo.Visibility = Visibility.Hidden;
            BtnPunktaufnahmeBeenden.Visibility = Visibility.Visible;
            BtnPunktaufnahmeDeleteLastPoint.Visibility = Visibility.Visible;
        }

        /// <summary> 
        ///Clickevent des Knopfs [No] in der Sidebar.
        ///Zuerst werden der Text vom Lable und die [No] und [Yes] Knöpfe unsichtbar,
        ///dann werden die Knöpfe EndePunktAufnahme und DeleteLastPoint wieder sichtbar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Routed Event.</param>
        private void BtnPunktaufnahmeDeleteLastPointNo_Click(object sender, RoutedEventArgs e)
        {
            LblPunktaufnahmeDeleteLastPointSure.Visibility = Visibility.Hidden;
            BtnPunktaufnahmeDeleteLastPointYes.Visibility = Visibility.Hidden;
            BtnPunktaufnahmeDeleteLastPointNo.Visibility = Visibility.Hidden;
            BtnPunktaufnahmeBeenden.Visibility = Visibility.Visible;
            BtnPunktaufnahmeDeleteLastPoint.Visibility = Visibility.Visible;
        }
        #endregion

        #region Methods

        /// <summary> 
        ///Aktiviert den Knopf [Lösche letzte Punktgruppe] in der Sidebar wieder.
        /// </summary>
        public void EnableBtnPunktaufnahmeDeleteLastPoint()
        {
            BtnPunktaufnahmeDeleteLastPoint.IsEnabled = true;
        }

        /// <summary> 
        ///Deaktiviert den Knopf [Lösche letzte Punktgruppe] in der Sidebar nach dem Löschen der Letzen vorhandenen Punktgruppe.
        /// </summary>
        public void DisableBtnPunktaufnahmeDeleteLastPoint()
        {
            BtnPunktaufnahmeDeleteLastPoint.IsEnabled = false;
        }
        #endregion
    }
}
