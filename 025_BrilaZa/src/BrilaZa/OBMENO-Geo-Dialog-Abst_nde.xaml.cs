/*
 * Modal dialog that edits a horizontal distance (Lage) and a signed vertical distance (Höhe). When
 * it opens, it loads the remembered distances from an XML file into the shared
 * Geo_Files.m_cl_LastDistance and offers them in two combo boxes. OK moves the chosen values to
 * the front of those lists, saves the file and sets m_bMyResult. If a polyline is given, the
 * distances can instead be measured from a point to it. With a simulator that point is picked in
 * the VectorDraw drawing; otherwise the machine's current position is used. Callers read Lage,
 * Höhe, PointPicked and PickedAtStart after the dialog closes.
 */
using System;
using System.Linq;
using System.Windows;
using aldenor.GEO;
using System.Windows.Controls;
using System.Resources;
using BrilaZa.Source.Dialoge;
using OBMENOMessageBoxen;
using System.Windows.Input;


namespace BrilaZa
{
    /// <summary>
    /// Window für die Eingabe der Abstände (Lage und Höhe).
    /// </summary>
    public partial class BrilaZa_Dialog_Abstände : Window
    {
        BrilaZa_Arbeiten m_clParentPage = null;
        aldenor.GEO.PolyLine3D m_clPolyline = null;
        /// <summary>
        /// Becomes true only when the dialog is closed through OK; every other way of closing
        /// leaves it false.
        /// </summary>
        internal bool m_bMyResult = false;
        /// <summary>
        /// Stays null unless a point was measured through btn_PunktPicken_Click.
        /// </summary>
        private Point3D m_clPointPicked = null;
        /// <summary>
        /// Tells whether the measured foot point lies in the first half of the polyline's vertices;
        /// it stays true when no point has been picked.
        /// </summary>
        private bool m_bPickedAtStart = true;

        // Properties für Binding
        public static readonly DependencyProperty LageProperty = DependencyProperty.Register("Lage", typeof(double), typeof(BrilaZa_Dialog_Abstände), new PropertyMetadata(0.0));
        public double Lage
        {
            set { SetValue(LageProperty, value); }
            get { return (double)GetValue(LageProperty); }
        }

        public static readonly DependencyProperty HöheProperty = DependencyProperty.Register("Höhe", typeof(double), typeof(BrilaZa_Dialog_Abstände), new PropertyMetadata(0.0));
        public double Höhe
        {
            set { SetValue(HöheProperty, value); }
            get { return (double)GetValue(HöheProperty); }
        }

        internal Point3D PointPicked
        {
            get { return m_clPointPicked; }
        }

        internal bool PickedAtStart
        {
            get { return m_bPickedAtStart; }
        }

        /// <summary>
        /// Initialisiert die Komponenten
        /// </summary>
        /// <param name="clParentPage"> </param> 
        public BrilaZa_Dialog_Abstände(BrilaZa_Arbeiten clParentPage, double dHorizDist, double dVertDist, bool bWithPickPoint, aldenor.GEO.PolyLine3D clPolyline)
        {
            InitializeComponent();
            Translate();
            m_clParentPage = clParentPage;
            Lage = dHorizDist;
            Höhe = dVertDist;
            m_clPolyline = clPolyline;

            // The radio buttons reflect the sign of the initial height, with zero counting as up.
            rBtn_rauf.IsChecked = Höhe >= 0;
            rBtn_runter.IsChecked = Höhe < 0;

            // remembered distances
            string sMsg = string.Empty;
            // Fills the static, shared Geo_Files.m_cl_LastDistance, which btn_OK_Click later
            // updates and saves back to the same path.
            Geo_Files.m_cl_LastDistance = CL_LastDistance.DeserializeXML(CL_LastDistance.DefaultFilePath, ref sMsg);
            cbo_Abstand_Lage.Items.Clear();
            foreach (double val in Geo_Files.m_cl_LastDistance.DistanceLage)
            {
                ComboBoxItem item = new ComboBoxItem();
                // The list shows values with two decimals in the parent page's culture (for
                // example 1.5 appears as "1,50" under a German culture), while Tag keeps the exact
                // double for the selection handlers.
                item.Content = string.Format(m_clParentPage.cultInfo, "{0:F2}", val);
                item.Tag = val;
                cbo_Abstand_Lage.Items.Add(item);
            }

            cbo_Abstand_Höhe.Items.Clear();
            foreach (double val in Geo_Files.m_cl_LastDistance.DistanceHöhe)
            {
                ComboBoxItem item = new ComboBoxItem();
                item.Content = string.Format(m_clParentPage.cultInfo, "{0:F2}", val);
                item.Tag = val; 
                cbo_Abstand_Höhe.Items.Add(item);
            }

            // Without a pick request or a polyline the pick row is collapsed to zero height, so
            // btn_PunktPicken_Click, which needs m_clPolyline, cannot be reached.
            if(!bWithPickPoint || m_clPolyline == null)
            {
                RowPicken.Height = new GridLength(0);
            }
            else
            {
                // This runs after Translate, so on real hardware this fixed text replaces the
                // translated button label.
                if(!CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.IsSimulator) btn_PunktPicken.Content = "Abstand von akt. Punkt";
            }
        }
        /// <summary>
        /// The window template must contain a DockPanel named border_top (used to drag the window)
        /// and an Image named picOBMENO (used to close it).
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // CaptionBar
            DockPanel border_top = this.GetTemplateChild("border_top") as DockPanel;
            border_top.MouseLeftButtonDown += lbl_Kopf_MouseLeftButtonDown;

            // OBMENO-Logo
            Image picOBMENO = this.GetTemplateChild("picOBMENO") as Image;
            picOBMENO.MouseLeftButtonDown += picOBMENO_MouseLeftButtonDown;
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // cancel
            this.Close();
        }


        /// <summary>
        /// The lists are updated before saving, so the value confirmed last comes first on the next
        /// open; values already listed go through PopToTop instead of PushHard.
        /// </summary>
        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            // remember distances
            if (Geo_Files.m_cl_LastDistance.DistanceLage.Contains(Lage))
                Geo_Files.m_cl_LastDistance.DistanceLage.PopToTop(Lage);
            else
                Geo_Files.m_cl_LastDistance.DistanceLage.PushHard(Lage);

            // Contains compares the doubles exactly, so 1.0 and 1.001 count as different entries.
            if (Geo_Files.m_cl_LastDistance.DistanceHöhe.Contains(Höhe))
                Geo_Files.m_cl_LastDistance.DistanceHöhe.PopToTop(Höhe);
            else
                Geo_Files.m_cl_LastDistance.DistanceHöhe.PushHard(Höhe);

            string sMsg = string.Empty;
            Geo_Files.m_cl_LastDistance.SerializeXML(CL_LastDistance.DefaultFilePath, ref sMsg);

            m_bMyResult = true;
            Close();
        }

        /// <summary>
        /// Once the typed value differs from the selected list entry, the selection is cleared so
        /// the list no longer shows an outdated value. The SelectionChanged handler ignores index
        /// -1, so clearing does not overwrite Lage.
        /// </summary>
        private void txt_Abstand_Lage_Click(object sender, RoutedEventArgs e)
        {
            Lage = OBMENO_Number_Keyboard.GetDouble(Lage, false, true);
            if (cbo_Abstand_Lage.SelectedItem != null && (double)((ComboBoxItem)cbo_Abstand_Lage.SelectedItem).Tag != Lage)
                cbo_Abstand_Lage.SelectedIndex = -1;
        }

        private void txt_Abstand_Höhe_Click(object sender, RoutedEventArgs e)
        {
            Höhe = OBMENO_Number_Keyboard.GetDouble(Höhe, false, true);
            // The radio buttons follow the sign of the typed height; a height of 0 counts as up.
            if (Höhe >= 0)
            {
                rBtn_rauf.IsChecked = true;
                rBtn_runter.IsChecked = false;
            }
            else
            {
                rBtn_rauf.IsChecked = false;
                rBtn_runter.IsChecked = true;
            }
            if (cbo_Abstand_Höhe.SelectedItem != null && (double)((ComboBoxItem)cbo_Abstand_Höhe.SelectedItem).Tag != Höhe)
                cbo_Abstand_Höhe.SelectedIndex = -1;
        }


        /// <summary>
        /// Picken Punkt
        /// </summary>
        private void btn_PunktPicken_Click(object sender, RoutedEventArgs e)
        {
            // Without the simulator the current position of the loaded machine (rover's ground
            // point, excavator's reference point) is used as the point, with no picking in the drawing.
            bool bBagger = CL_OBMENO_Pilot_Global.m_clUserConfig.Machine_Type == eMaschine.Excavator;
            // The simulator flag comes from the excavator or rover configuration, depending on the
            // machine type.
            bool bSimulator = bBagger ? CL_OBMENO_Pilot_Global.m_clUserConfig.Bagger.IsSimulator : CL_OBMENO_Pilot_Global.m_clUserConfig.Rover.IsSimulator;
            // The machine position is captured first; in simulator mode the picked point
            // overwrites it.
            Point3D pt = new Point3D(bBagger ? m_clParentPage.m_clExcavator.Pos_ExcavatorReference : m_clParentPage.m_clRover.Ground_Pos);
            if (bSimulator)
            {
                // Punkt am Bildschirm in Vectordraw picken
                this.Hide();

                m_clParentPage.m_vd_Frame.m_vd_Dokument.Prompt("Punkt anzeigen:");
                // Mouse events on the page stay off while getUserPoint waits and are switched back
                // on right afterwards.
                m_clParentPage.m_bMouseEventOff = true;// MouseEvents aus

                VectorDraw.Geometry.gPoint pk = null;
                VectorDraw.Actions.StatusCode stCode = m_clParentPage.m_vd_Frame.m_vd_Dokument.ActionUtility.getUserPoint(out pk);

                m_clParentPage.m_vd_Frame.m_vd_Dokument.Prompt(null);
                m_clParentPage.m_bMouseEventOff = false; // MouseEvents wieder an

                // If the pick does not succeed, the method returns without changing Lage, Höhe or
                // the picked point.
                if (stCode == VectorDraw.Actions.StatusCode.Success) pt.Set(pk.x, pk.y, pk.z); else return;
            }
            int iPtIndex = -1;
            bool bIsinPolyRange = true;
            Point3D pt_onLine = null;
            // Distance2D_EX finds the closest point on the polyline and returns the distance to
            // it, the foot point, the index of the vertex where its segment starts, and a range
            // flag.
            Lage = m_clPolyline.Distance2D_EX(pt, ref pt_onLine, out iPtIndex, out bIsinPolyRange);
            // Lage is rounded before the sign is removed; for example -3.456 becomes -3.46 and
            // then 3.46.
            Lage = Math.Abs(Math.Round(Lage, 2));
            m_clPointPicked = new Point3D(pt);
            // Integer division splits the vertices in two halves: with 5 vertices, indices 0 and 1
            // (and -1) count as the start, 2 to 4 do not.
            m_bPickedAtStart = (iPtIndex < m_clPolyline.Count / 2);
            // If the index is outside the vertex range, Höhe keeps its previous value.
            if (iPtIndex >= 0 && iPtIndex < m_clPolyline.Count)
            {
                // Takes the height of the foot point from the segment between vertex iPtIndex and
                // the next one; on a closed polyline the last segment wraps around to vertex 0.
                pt_onLine.Interpoliere_Z(m_clPolyline[iPtIndex], m_clPolyline[m_clPolyline.Closed ? (iPtIndex + 1) % m_clPolyline.Count : iPtIndex + 1]);
                // Height is positive when the point lies above the line; for example a point Z of
                // 102.30 over a foot point Z of 100.00 gives 2.30.
                Höhe = pt.Z - pt_onLine.Z;
            }
            if (bSimulator) this.ShowDialog();
        }

        private void rBtn_rauf_Checked(object sender, RoutedEventArgs e)
        {
            // Only the sign changes, the amount stays the same: for example -1.2 becomes 1.2 when
            // "up" is checked.
            if((sender as RadioButton).IsChecked.Value) Höhe = Math.Abs(Höhe);
        }

        private void rBtn_runter_Checked(object sender, RoutedEventArgs e)
        {
            // Forces the height to be negative, keeping its amount: for example 1.2 becomes -1.2.
            if ((sender as RadioButton).IsChecked.Value) Höhe = -Math.Abs(Höhe);
        }


        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }


        private void lbl_Kopf_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void cbo_Abstand_Lage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index -1 is skipped, so clearing the selection in the text handlers leaves Lage
            // unchanged.
            if (cbo_Abstand_Lage.SelectedIndex != -1)
            {
                var cbi = (ComboBoxItem)((sender as ComboBox).SelectedItem);
                Lage = (double)cbi.Tag;
            }
        }

        private void cbo_Abstand_Höhe_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index -1 is ignored here, so the value entered on the keyboard survives when the
            // selection is cleared.
            if (cbo_Abstand_Höhe.SelectedIndex != -1)
            {
                var cbi = (ComboBoxItem)((sender as ComboBox).SelectedItem);
                Höhe = (double)cbi.Tag;
            }
        }

        #region Übersetzung
        /// <summary>
        /// Übersetzung der Dialog
        /// </summary>
        private void Translate()
        {
            // Each text uses its current XAML content as the fallback, so this must run after
            // InitializeComponent.
            Title = App.Translate("BrilaZa_Labelabstände", this.Title.ToString());

            lbl_Abstand_waagrecht.Content = App.Translate("Glossar_Abstand_Lage", lbl_Abstand_waagrecht.Content.ToString());
            lbl_Abstand_senkrecht.Content = App.Translate("Glossar_Abstand_Hoehe", lbl_Abstand_senkrecht.Content.ToString());
            rBtn_rauf.Content = App.Translate("Glossar_Rauf", rBtn_rauf.Content.ToString());
            rBtn_runter.Content = App.Translate("Glossar_runter", rBtn_runter.Content.ToString());
            btn_PunktPicken.Content = App.Translate("BrilaZa_Abstand_PunktPicken", btn_PunktPicken.Content.ToString());
            btn_OK.Content = App.Translate("Glossar_OK", btn_OK.Content.ToString());
        }
        #endregion
    }
}
