/*
 * Turns picked points into a tilted plane: the points set the main direction, the control draws
 * main and cross slope arrows in the drawing, lets the user edit both slopes, then builds and
 * saves a four-point triangulated model. When the control becomes visible it derives slope values
 * from the points, draws red and blue arrows on the arrow layer, converts the values to signed
 * percentages and snapshots them for the reset buttons; hiding it removes that layer. Each slope
 * is held as a value in the unit chosen in its combo box plus an up/down flag, and every edit
 * recomputes the signed percentage. Saving spreads both percentages over a rotated square around
 * the first point, triangulates its corners and writes a .dg1 file under the parent's path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Resources;
using System.Security;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Documents;


using VectorDraw.Serialize;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;

using aldenor.DGM_VD;
using aldenor.VDRAW;
using aldenor.DGM;
using aldenor.GEO;

namespace obmeno.DGM
{
    /// <summary>
    /// Interaction logic for Ebene_Schief_Final.xaml
    /// </summary>
    public partial class Ebene_Schief_Final : UserControl
    {
        //globale Objekte 
        internal SideBarNeu m_clParentPage = null;
        /// <summary>
        /// Model built by the last successful save; it is only assigned, never read back, in this
        /// control.
        /// </summary>
        CL_dorvoVioRAW m_clNewDgm = null;

        /// <summary>
        /// Points picked by the parent through SetPoint, in order: [0] is the plane's origin and
        /// height reference, [1] sets the main direction, and [2] (free mode only) is the point the
        /// cross slope runs to.
        /// </summary>
        internal List<Point3D> m_liPoint3d = new List<Point3D>();
        PolyLine3D m_clPolyline = null;

        /// <summary>
        /// Side length of the square plane built by Ebene_Berechnen; corner heights are offset over
        /// half of it.
        /// </summary>
        double m_dWidth = 1000;
        internal double m_dHöhe = 0;
        /// <summary>
        /// Suffix stripped from the name button's text before it is offered for editing.
        /// </summary>
        String m_csMeter = " m";

        /// <summary>
        /// Up/down flags for the two slopes; they alone decide the sign of the matching percentage
        /// field.
        /// </summary>
        Boolean m_bHauptrichtung_NachOben = true;
        Boolean m_bQuerrichtung_NachOben = true;

        /// <summary>
        /// Slopes in the unit picked in the matching combo box (index 0 percent, 1 degrees, 2 a
        /// ratio), kept without a meaningful sign.
        /// </summary>
        Double m_dHauptneigungWert = 0;
        Double m_dQuerneigungWert = 0;

        /// <summary>
        /// Signed percentages derived from the values, units and flags; these are what
        /// Ebene_Berechnen turns into corner heights.
        /// </summary>
        Double m_dHauptneigungProzent = 0;
        Double m_dQuerneigungProzent = 0;

        /// <summary>
        /// Snapshots of percentage, unit index and flag taken when the control is shown; the reset
        /// buttons restore them and CheckIsChange compares against them.
        /// </summary>
        SaveValues m_clHauptneigung = default(SaveValues);
        SaveValues m_clQuerneigung = default(SaveValues);

        /// <summary>
        /// Both arrow images are loaded once per instance from the application's resources and
        /// swapped by SetRichtungImage.
        /// </summary>
        ImageSource m_ImgNachOben = new ImageSourceConverter().ConvertFromString("pack://application:,,,/OBMENO-DGM;component/Images/Ebene_Auf.png") as ImageSource;

        ImageSource m_ImgNachUnten = new ImageSourceConverter().ConvertFromString("pack://application:,,,/OBMENO-DGM;component/Images/Ebene_Ab.png") as ImageSource;

        /// <summary>
        /// Input situation chosen by GetMode from the parent's menu and from whether points or a
        /// polyline were supplied.
        /// </summary>
        enum eMode
        {
            None = 0,
            Punkt = 1,
            Punkt_Extended = 2,
            Linie = 3
        }

        /// <summary>
        /// Selects the pen colour in PfeileZeichnen: red for the main direction, blue for the cross
        /// direction.
        /// </summary>
        enum ePfeil
        {
            Hauptrichtung = 0,
            Querrichtung = 1
        }

        /// <summary>
        /// The parent must be set before Translate runs, because every label text comes from it.
        /// </summary>
        internal Ebene_Schief_Final(SideBarNeu clParentPage)
        {
            InitializeComponent();
            m_clParentPage = clParentPage;
            Translate();
        }

        /// <summary>
        /// Showing the control recomputes arrows, slopes and snapshots from the current input;
        /// hiding it removes the arrow layer from the drawing.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                // In Punkt mode the slope values are not recomputed, so whatever is left in the
                // value fields is carried on.
                switch (GetMode())
                {
                    case eMode.Linie:
                        PfeilBerechnen_Linie(m_clPolyline[0], m_clPolyline[m_clPolyline.Count - 1]);
                        break;
                    case eMode.Punkt:
                        if (m_liPoint3d.Count == 2) PfeilBerechnen_Punkt(m_liPoint3d[0], m_liPoint3d[1]);
                        Set_Hauptrichtung_IsEnable(true);
                        Set_Querrichtung_IsEnable(true);
                        break;
                    case eMode.Punkt_Extended:
                        // Free mode with three points: PKT_1 receives the foot of point 2 on the
                        // main line, so the main slope runs from point 0 to 1 and the cross slope
                        // from that foot to point 2.
                        if (m_liPoint3d.Count == 3)
                        {
                            Point3D PKT_1 = new Point3D();
                            PfeilBerechnen_PunktExtended(m_liPoint3d[0], m_liPoint3d[1], ref PKT_1, m_liPoint3d[2]);

                            m_dHauptneigungWert = Steigung_Berechnen(m_liPoint3d[0], m_liPoint3d[1]);
                            m_dQuerneigungWert = Steigung_Berechnen(PKT_1, m_liPoint3d[2]);
                        }

                        Set_Hauptrichtung_IsEnable(true);
                        Set_Querrichtung_IsEnable(true);
                        break;
                }

                // The sign of the computed slope becomes the direction flag, so a falling line
                // gives a down flag and later a negative percentage.
                if (m_dHauptneigungWert >= 0) m_bHauptrichtung_NachOben = true; else m_bHauptrichtung_NachOben = false;
                if (m_dQuerneigungWert >= 0) m_bQuerrichtung_NachOben = true; else m_bQuerrichtung_NachOben = false;

                SetRichtungImage(Img_Hauptrichtung_AufAb, m_bHauptrichtung_NachOben);
                SetRichtungImage(Img_Querrichtung_AufAb, m_bQuerrichtung_NachOben);

                // Both Set_Neigung calls run their reset-button check against the previous
                // snapshot, which is why the snapshot is refreshed afterwards and both reset
                // buttons are hidden explicitly at the end.
                Set_Neigung_Hauptrichtung();
                Set_Neigung_Querrichtung();

                // Snapshot percentages are stored as magnitudes; the direction is kept separately
                // in IsUp.
                m_clHauptneigung.Value = Math.Abs(m_dHauptneigungProzent);
                m_clHauptneigung.SelectedIndex = cbo_Hauptneigung.SelectedIndex;
                m_clHauptneigung.IsUp = m_bHauptrichtung_NachOben;

                m_clQuerneigung.Value = Math.Abs(m_dQuerneigungProzent);
                m_clQuerneigung.SelectedIndex = cbo_Querneigung.SelectedIndex;
                m_clQuerneigung.IsUp = m_bQuerrichtung_NachOben;

                btn_Hauptrichtung_Reset.Visibility = Visibility.Hidden;
                btn_Querrichtung_Reset.Visibility = Visibility.Hidden;
            }
            else
            {
                // Deleting the entities before the layer itself, then Update and Redraw, clears
                // the arrows from the view.
                CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(m_clParentPage.m_csLayerEbenePfeile, m_clParentPage.m_vdDokument);
                CL_aldenorVDRAW.DeleteLayer(m_clParentPage.m_csLayerEbenePfeile, m_clParentPage.m_vdDokument);
                m_clParentPage.m_vdDokument.Update();
                m_clParentPage.m_vdDokument.Redraw(true);
            }
            
        }


        private void btn_Name_Click(object sender, RoutedEventArgs e)
        {
            // The entered name is only accepted for saving if it is not empty and no file with the
            // same derived path exists yet.
            btn_Name.Content = m_clParentPage.EingabeAlpha(btn_Name.Content.ToString().Replace(m_csMeter, String.Empty));
            if (!String.IsNullOrEmpty(btn_Name.Content.ToString()))
            {
                if (CheckFileNameExists(btn_Name.Content.ToString()))
                {
                    m_clParentPage.SetAnweisung(m_clParentPage.Translate("ID_Text_NameExist", "Der Name existiert bereits. Bitte anderen eingeben"), Brushes.Red, Brushes.White);
                    btn_Speichern.IsEnabled = false;
                }
                else
                {
                    m_clParentPage.ClearAnweisung();
                    btn_Speichern.IsEnabled = true;
                }
            }
            else btn_Speichern.IsEnabled = false;
        }

        private void btn_Hauptrichtung_Eingabe_Click(object sender, RoutedEventArgs e)
        {
            // A failed parse leaves the out field at 0, so invalid input becomes a zero slope.
            Double.TryParse(m_clParentPage.EingabeNum(btn_Hauptrichtung_Eingabe.Content.ToString(), 3), 
                m_clParentPage.NumForm, m_clParentPage.cultInfo, out m_dHauptneigungWert);
            Set_Neigung_Hauptrichtung();
        }
        private void btn_Querichtung_Eingabe_Click(object sender, RoutedEventArgs e)
        {
            Double.TryParse(m_clParentPage.EingabeNum(btn_Querrichtung_Eingabe.Content.ToString(), 3), 
                m_clParentPage.NumForm, m_clParentPage.cultInfo, out m_dQuerneigungWert);
            Set_Neigung_Querrichtung();
        }

        private void cbo_Hauptneigung_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Recalculation is skipped until the control is loaded, so a selection applied while
            // the XAML is being initialised doesn't reach elements that aren't ready. Switching
            // units does not convert the value; it is read in the new unit, so 5 read as percent
            // becomes 5 degrees, about 8.749 percent.
            if (this.IsLoaded) Set_Neigung_Hauptrichtung();
        }
        private void cbo_Querneigung_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsLoaded) Set_Neigung_Querrichtung();
        }

        /// <summary>
        /// Flipping the direction keeps the magnitude and only changes the sign given to the
        /// percentage.
        /// </summary>
        private void btn_Hauptrichtung_Richtung_Click(object sender, RoutedEventArgs e)
        {
            m_bHauptrichtung_NachOben = !m_bHauptrichtung_NachOben;
            SetRichtungImage(Img_Hauptrichtung_AufAb, m_bHauptrichtung_NachOben);
            Set_Neigung_Hauptrichtung();
        }
        private void btn_Querrichtung_Richtung_Click(object sender, RoutedEventArgs e)
        {
            m_bQuerrichtung_NachOben = !m_bQuerrichtung_NachOben;
            SetRichtungImage(Img_Querrichtung_AufAb, m_bQuerrichtung_NachOben);
            Set_Neigung_Querrichtung();
        }

        private void btn_Hauptrichtung_Reset_Click(object sender, RoutedEventArgs e)
        {
            // The snapshot stores a percentage, so it is turned back into the value for the stored
            // unit before the unit index is restored; setting the index may also fire
            // SelectionChanged, which recomputes once more.
            m_dHauptneigungWert = ProzentZuWert(m_clHauptneigung.Value, m_clHauptneigung.SelectedIndex);
            cbo_Hauptneigung.SelectedIndex = m_clHauptneigung.SelectedIndex;
            m_bHauptrichtung_NachOben = m_clHauptneigung.IsUp;
            SetRichtungImage(Img_Hauptrichtung_AufAb, m_bHauptrichtung_NachOben);
            Set_Neigung_Hauptrichtung();
        }
        private void btn_Querrichtung_Reset_Click(object sender, RoutedEventArgs e)
        {
            m_dQuerneigungWert = ProzentZuWert(m_clQuerneigung.Value, m_clQuerneigung.SelectedIndex);
            cbo_Querneigung.SelectedIndex = m_clQuerneigung.SelectedIndex;
            m_bQuerrichtung_NachOben = m_clQuerneigung.IsUp;
            SetRichtungImage(Img_Querrichtung_AufAb, m_bQuerrichtung_NachOben);
            Set_Neigung_Querrichtung();
        }

        /// <summary>
        /// Inverse of the conversion in Set_Neigung_*: unit 1 gives degrees, e.g. 100 percent
        /// becomes atan(1) = 45; unit 2 gives a ratio, e.g. 50 percent becomes 0.5; any other index
        /// returns the percentage unchanged.
        /// </summary>
        private Double ProzentZuWert(Double Prozent, int Einheit)
        {
            switch (Einheit)
            {
                case 1: return Math.Atan(Prozent / 100) * 180 / Math.PI;
                case 2: return Prozent / 100;
            }
            return Prozent;
        }

        private void Set_Neigung_Hauptrichtung()
        {
            // Unit 0 takes the value as percent, unit 1 as degrees (tan of 45 degrees times 100
            // gives 100 percent), unit 2 as a ratio (100 / (1 / 0.05) gives 5 percent); a value of
            // 0 under unit 2 still gives 0, as 1/0 is infinity in double arithmetic.
            switch (cbo_Hauptneigung.SelectedIndex)
            {
                case 0:
                    m_dHauptneigungProzent = Math.Abs(m_dHauptneigungWert);
                    break;
                case 1:
                    m_dHauptneigungProzent = Math.Tan(Math.Abs(m_dHauptneigungWert * (Math.PI / 180))) * 100;
                    break;
                case 2:
                    m_dHauptneigungProzent = 100 / (1 / Math.Abs(m_dHauptneigungWert));
                    break;
            }
            // The button always shows the unsigned value with three decimals in the parent's
            // culture.
            btn_Hauptrichtung_Eingabe.Content = String.Format(m_clParentPage.cultInfo, "{0:F3}", Math.Abs(m_dHauptneigungWert));

            // Only the magnitude from the switch survives; the sign comes from the direction flag.
            if (m_bHauptrichtung_NachOben) m_dHauptneigungProzent = Math.Abs(m_dHauptneigungProzent); else m_dHauptneigungProzent = -Math.Abs(m_dHauptneigungProzent);

            Set_Hauptrichtung_Reset_Button();
        }
        private void Set_Neigung_Querrichtung()
        {
            switch (cbo_Querneigung.SelectedIndex)
            {
                case 0:
                    // Unlike the main direction, cases 0 and 2 here keep the value's sign, but the
                    // next lines overwrite it from the flag, so the result is the same.
                    m_dQuerneigungProzent = m_dQuerneigungWert;
                    break;
                case 1:
                    m_dQuerneigungProzent = Math.Tan(Math.Abs(m_dQuerneigungWert * (Math.PI / 180))) * 100;
                    break;
                case 2:
                    m_dQuerneigungProzent = 100 / (1 / m_dQuerneigungWert);
                    break;
            }
            btn_Querrichtung_Eingabe.Content = String.Format(m_clParentPage.cultInfo, "{0:F3}", Math.Abs(m_dQuerneigungWert));

            if (m_bQuerrichtung_NachOben) m_dQuerneigungProzent = Math.Abs(m_dQuerneigungProzent); else m_dQuerneigungProzent = -Math.Abs(m_dQuerneigungProzent); 

            Set_Querrichtung_Reset_Button();
        }

        private void Set_Hauptrichtung_Reset_Button()
        {
            // The reset button appears only while percentage, unit or direction differ from the
            // snapshot taken when the control was shown.
            if (m_clHauptneigung.CheckIsChange(Math.Abs(m_dHauptneigungProzent), cbo_Hauptneigung.SelectedIndex, m_bHauptrichtung_NachOben))
                btn_Hauptrichtung_Reset.Visibility = Visibility.Visible;
            else btn_Hauptrichtung_Reset.Visibility = Visibility.Hidden;
        }
        private void Set_Querrichtung_Reset_Button()
        {
            if (m_clQuerneigung.CheckIsChange(Math.Abs(m_dQuerneigungProzent), cbo_Querneigung.SelectedIndex, m_bQuerrichtung_NachOben))
                btn_Querrichtung_Reset.Visibility = Visibility.Visible;
            else btn_Querrichtung_Reset.Visibility = Visibility.Hidden;
        }

        private void Set_Hauptrichtung_IsEnable(Boolean Status)
        {
            btn_Hauptrichtung_Eingabe.IsEnabled = Status;
            cbo_Hauptneigung.IsEnabled = Status;
            btn_Hauptrichtung_Richtung.IsEnabled = Status;
        }
        private void Set_Querrichtung_IsEnable(Boolean Status)
        {
            btn_Querrichtung_Eingabe.IsEnabled = Status;
            cbo_Querneigung.IsEnabled = Status;
            btn_Querrichtung_Richtung.IsEnabled = Status;
        }

        /// <summary>
        /// Picks one of the two preloaded images by the flag: a true flag shows the Ebene_Ab image,
        /// a false flag the Ebene_Auf image.
        /// </summary>
        private void SetRichtungImage(Image Img, Boolean IsUp)
        {
            if (IsUp) Img.Source = m_ImgNachUnten; else Img.Source = m_ImgNachOben;
        }

        private void btn_Speichern_Click(object sender, RoutedEventArgs e)
        {
            // The target folder is created before the existence check, so it may stay behind even
            // when the name is rejected.
            String csFileLocation = GetFilePath(btn_Name.Content.ToString());
            if (!Directory.Exists(Path.GetDirectoryName(csFileLocation)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(csFileLocation));
            }

            // The existence check is repeated here because a file could have appeared after the
            // name was entered.
            if (CheckFileNameExists(btn_Name.Content.ToString()))
            {
                m_clParentPage.SetAnweisung(m_clParentPage.Translate("ID_Text_NameExist", "Der Name existiert bereits. Bitte anderen eingeben"), Brushes.Red, Brushes.White);
            }
            else
            {
                // A null result covers too few or too many points, Linie mode and a failed
                // triangulation, and all of them give the same error message.
                m_clNewDgm = Ebene_Berechnen();
                if (m_clNewDgm != null)
                {
                    // Path.Combine with a single argument returns it unchanged, so this is the
                    // same path used for the existence check.
                    m_clNewDgm.FileName_Pkt = Path.Combine(GetFilePath(btn_Name.Content.ToString()));
                    m_clNewDgm.SaveDgmToFile();
                    // Points are cleared only after a successful save, so a failed attempt keeps
                    // the picks for another try.
                    ClearPoints();
                    m_clParentPage.DoAction(eDoAktion.Close);
                }
                else m_clParentPage.SetAnweisung(m_clParentPage.Translate("ID_Text_berechnungFehler", "Fehler bei der Ebenenberechnung"), Brushes.Red, Brushes.White);
            }
        }

        /// <summary>
        /// The cross arrow starts at PKT_1 and runs to PKT_1 plus the main vector turned a quarter
        /// turn clockwise, at the same length and height. Example: PKT_1 (0,0), PKT_2 (10,0) gives
        /// PKT_4 (0,-10).
        /// </summary>
        private void PfeilBerechnen_Punkt(Point3D PKT_1, Point3D PKT_2)
        {
            Point3D PKT_3 = new Point3D(PKT_1.X, PKT_1.Y, PKT_1.Z);
            Point3D PKT_4 = new Point3D();
            PKT_4.X = PKT_1.X + PKT_2.Y - PKT_1.Y;
            PKT_4.Y = PKT_1.Y + PKT_1.X - PKT_2.X;
            PKT_4.Z = PKT_1.Z;

            PfeileZeichnen(PKT_1, PKT_2, ePfeil.Hauptrichtung);
            PfeileZeichnen(PKT_3, PKT_4, ePfeil.Querrichtung);
        }
        private void PfeilBerechnen_Linie(Point3D PKT_1, Point3D PKT_2)
        {

        }
        /// <summary>
        /// Projects PKT_4 onto the line PKT_1–PKT_2 in plan view, writing the foot into PKT_3 for
        /// the caller. The base points are passed to Interpoliere_Z in an order that depends on
        /// whether PKT_4 lies ahead of or behind PKT_1 along the main direction.
        /// </summary>
        private void PfeilBerechnen_PunktExtended(Point3D PKT_1, Point3D PKT_2, ref Point3D PKT_3, Point3D PKT_4)
        {
            PolyLine3D line = new PolyLine3D();
            line.Add(PKT_1); line.Add(PKT_2);
            int Index = -1;
            Boolean IsOnline = false;
            line.Distance2D_EX(PKT_4, ref PKT_3, out Index, out IsOnline);

            if (Check_PKT3_Forward(PKT_1, PKT_2, PKT_4)) PKT_3.Interpoliere_Z(PKT_1, PKT_2); else PKT_3.Interpoliere_Z(PKT_2, PKT_1);

            PfeileZeichnen(PKT_1, PKT_2, ePfeil.Hauptrichtung);
            PfeileZeichnen(PKT_3, PKT_4, ePfeil.Querrichtung);
        }

        /// <summary>
        /// Compares plan bearings measured from the Y axis (Atan2 of dx, dy), each normalised to
        /// 0..2π. The difference is turned into degrees, and PKT_4 counts as behind only when it
        /// lies strictly between 90 and 270. Example: PKT_1 (0,0), PKT_2 (0,10) bearing 0, PKT_4
        /// (5,-5) bearing 135, so the result is false. Exactly 90 counts as forward.
        /// </summary>
        private Boolean Check_PKT3_Forward(Point3D PKT_1, Point3D PKT_2, Point3D PKT_4)
        {
            Double dAngle_PT4_Grad = Math.Atan2(PKT_4.X - PKT_1.X, PKT_4.Y - PKT_1.Y);
            if (dAngle_PT4_Grad < 0) dAngle_PT4_Grad += 2 * Math.PI;

            Double dAngle_PK23_Grad = Math.Atan2(PKT_2.X - PKT_1.X, PKT_2.Y - PKT_1.Y);
            if (dAngle_PK23_Grad < 0) dAngle_PK23_Grad += 2 * Math.PI;

            Double dAngle_Grad = dAngle_PT4_Grad - dAngle_PK23_Grad;
            if (dAngle_Grad < 0) dAngle_Grad += 2 * Math.PI;
            dAngle_Grad = dAngle_Grad * 180 / Math.PI;
            if (dAngle_Grad > 90 && dAngle_Grad < 270) return false; else return true;
        }

        /// <summary>
        /// Draws one arrow as a spline leader from To back to From. Only the plan length is taken
        /// from the flattened line: the arrowhead is half that length and the pen width one
        /// hundredth of it, so a 20-unit arrow gets a head of 10 and a width of 0.2.
        /// </summary>
        private void PfeileZeichnen(Point3D From, Point3D To, ePfeil Richtung)
        {
            Double dPenWeight = 1;
            gPoint PKT_From = new gPoint(From.X, From.Y, From.Z);
            gPoint PKT_To = new gPoint(To.X, To.Y, To.Z);

            gPoint PKT_3 = new gPoint(From.X, From.Y, 0);
            gPoint PKT_4 = new gPoint(To.X, To.Y, 0);
            vdLine Line = new vdLine(PKT_3, PKT_4);
            vdLeader DimVert = new vdLeader();
            DimVert.SetUnRegisterDocument(m_clParentPage.m_vdDokument);

            DimVert.setDocumentDefaults();
            DimVert.VertexList.Add(PKT_To);
            DimVert.VertexList.Add(PKT_From);
            DimVert.ArrowSize = Line.Length() / 2;
            DimVert.PenWidth = Line.Length()/100 * dPenWeight;

            switch(Richtung)
            {
                case ePfeil.Hauptrichtung :
                    DimVert.PenColor = new vdColor(System.Drawing.Color.Red);
                    break;
                case ePfeil.Querrichtung:
                    DimVert.PenColor = new vdColor(System.Drawing.Color.Blue);
                    break;
            }
            DimVert.LeaderType = vdLeader.DimLeaderType.ExLeaderSpline;
            // The arrow layer is created if it doesn't exist, because hiding the control deletes
            // it.
            DimVert.Layer = CL_aldenorVDRAW.GetOrCreateLayer(m_clParentPage.m_vdDokument, m_clParentPage.m_csLayerEbenePfeile);

            m_clParentPage.m_vdDokument.ActiveLayOut.Entities.AddItem(DimVert);
            DimVert.Invalidate();
            DimVert.Update();
        }

        /// <summary>
        /// Builds &lt;parent path&gt;/Ebene/&lt;name&gt;.dg1. ".dg1" is appended unless the name
        /// already contains it in any letter case, and then every space is removed, so "Plan A"
        /// becomes "PlanA.dg1".
        /// </summary>
        private String GetFilePath(String FileName)
        {
            String csPfadFile = Path.Combine(m_clParentPage.m_csPath, "Ebene");
            String csFileName = FileName;
            if(!csFileName.ToLower().Contains(".dg1")) csFileName += ".dg1";
            csFileName = csFileName.Trim().Replace(" ", "");
            return Path.Combine(csPfadFile, csFileName);
        }

        private Boolean CheckFileNameExists(String FileName)
        {
            String csFilePath = GetFilePath(FileName);
            if (File.Exists(csFilePath)) return true; else return false;
        }

        /// <summary>
        /// Percentage slope over the plan distance: from (0,0,10) to (100,0,12) gives 2 / 100 * 100
        /// = 2. Points at the same plan position divide by zero, and with doubles this yields an
        /// infinite or NaN result instead of an exception.
        /// </summary>
        private Double Steigung_Berechnen(Point3D From, Point3D To)
        {
            gPoint PKT_From = new gPoint(From.X, From.Y, 0);
            gPoint PKT_To = new gPoint(To.X, To.Y, 0);
            vdLine Line = new vdLine(PKT_From, PKT_To);
            Double Länge = Line.Length();
            Double dSteigung = (To.Z - From.Z) / Länge * 100;
            return dSteigung;
        }

        /// <summary>
        /// Builds the plane from the first two points and the two signed percentages; fewer than
        /// two or more than three points, and Linie mode, give null.
        /// </summary>
        private CL_dorvoVioRAW Ebene_Berechnen()
        {
            switch (GetMode())
            {
                case eMode.Punkt:
                case eMode.Punkt_Extended:
                    if (m_liPoint3d.Count < 2 || m_liPoint3d.Count > 3) return null;
                    Point3D P1 = new Point3D();
                    Point3D P2 = new Point3D();
                    Point3D P3 = new Point3D();
                    Point3D P4 = new Point3D();

                    // Angle of the main direction from the X axis; the square's local +X axis is
                    // turned onto it.
                    Double dRotate = Math.Atan2(m_liPoint3d[1].Y - m_liPoint3d[0].Y, m_liPoint3d[1].X - m_liPoint3d[0].X);
                    Double dRotateDeg = dRotate * (180 / Math.PI);

                    // Axis-aligned square around point 0 in local axes: P1 back-left, P2
                    // front-left, P3 front-right, P4 back-right, where front is local +X and left
                    // is local +Y.
                    P1.X = m_liPoint3d[0].X - m_dWidth / 2;
                    P2.X = m_liPoint3d[0].X + m_dWidth / 2;
                    P3.X = m_liPoint3d[0].X + m_dWidth / 2;
                    P4.X = m_liPoint3d[0].X - m_dWidth / 2;

                    P1.Y = m_liPoint3d[0].Y + m_dWidth / 2;
                    P2.Y = m_liPoint3d[0].Y + m_dWidth / 2;
                    P3.Y = m_liPoint3d[0].Y - m_dWidth / 2;
                    P4.Y = m_liPoint3d[0].Y - m_dWidth / 2;

                    List<Point3D> liNewDgmPunke = new List<Point3D>();
                    liNewDgmPunke.Add(P1);
                    liNewDgmPunke.Add(P2);
                    liNewDgmPunke.Add(P3);
                    liNewDgmPunke.Add(P4);

                    Dictionary<int, Point3D> diDgmPkt = new Dictionary<int, Point3D>();
                    for (int i = 0; i < liNewDgmPunke.Count; i++)
                    {
                        Point3D Pkt = new Point3D();
                        // Standard plane rotation about point 0 by dRotate; a quarter turn maps
                        // local (+500,+500) to (x0-500, y0+500).
                        Pkt.Y = m_liPoint3d[0].Y + (liNewDgmPunke[i].X - m_liPoint3d[0].X) * Math.Sin(dRotate) + (liNewDgmPunke[i].Y - m_liPoint3d[0].Y) * Math.Cos(dRotate);
                        Pkt.X = m_liPoint3d[0].X + (liNewDgmPunke[i].X - m_liPoint3d[0].X) * Math.Cos(dRotate) - (liNewDgmPunke[i].Y - m_liPoint3d[0].Y) * Math.Sin(dRotate);
                        diDgmPkt.Add(i, Pkt);
                    }
                    // The sign of the percentage field itself is flipped when the cross point lies
                    // on the side GetSideOfPoly reports, so the plane tilts toward that point.
                    if (GetMode() == eMode.Punkt_Extended && m_liPoint3d.Count == 3 && Extended_QuerrichtungIsLinks())
                    {
                        m_dQuerneigungProzent *= -1;
                    }
                    
                    // Height change from the centre to an edge: with a width of 1000 and 2 percent
                    // this gives 500 * 0.02 = 10.
                    Double dHauptrichtung = m_dWidth / 2 * (m_dHauptneigungProzent / 100);
                    Double dQuerrichtung = m_dWidth / 2 * (m_dQuerneigungProzent / 100);

                    Point3D PKT_1 = new Point3D();
                    Point3D PKT_2 = new Point3D();
                    Point3D PKT_3 = new Point3D();
                    Point3D PKT_4 = new Point3D();

                    // Front corners (2 and 3) rise by the main offset, right corners (3 and 4) by
                    // the cross offset. Example: Z0 100, main 2 percent, cross 0 gives heights 90,
                    // 110, 110, 90.
                    foreach (KeyValuePair<int, Point3D> pair in diDgmPkt)
                    {
                        switch (pair.Key)
                        {
                            case 0 :
                                PKT_1.X = pair.Value.X;
                                PKT_1.Y = pair.Value.Y;
                                PKT_1.Z = m_liPoint3d[0].Z - dHauptrichtung - dQuerrichtung;
                                break;
                            case 1 :
                                PKT_2.X = pair.Value.X;
                                PKT_2.Y = pair.Value.Y;
                                PKT_2.Z = m_liPoint3d[0].Z + dHauptrichtung - dQuerrichtung;
                                break;
                            case 2:
                                PKT_3.X = pair.Value.X;
                                PKT_3.Y = pair.Value.Y;
                                PKT_3.Z = m_liPoint3d[0].Z + dHauptrichtung + dQuerrichtung;
                                break;
                            case 3:
                                PKT_4.X = pair.Value.X;
                                PKT_4.Y = pair.Value.Y;
                                PKT_4.Z = m_liPoint3d[0].Z - dHauptrichtung + dQuerrichtung;
                                break;
                        }
                    }                

                    return Ebene_Berechnen(PKT_1, PKT_2, PKT_3, PKT_4);
                case eMode.Linie:
                    return null;
            }

            return null;
        }
        /// <summary>
        /// The four corners are added as points named 1 to 4; the index returned through nDummy is
        /// ignored, and a failed triangulation discards the model.
        /// </summary>
        private CL_dorvoVioRAW Ebene_Berechnen(Point3D P1, Point3D P2, Point3D P3, Point3D P4)
        {
            int nDummy = -1;
            CL_dorvoVioRAW dgmTemp = new CL_dorvoVioRAW(m_clParentPage.m_clDgmApp, m_clParentPage.m_vdDokument);

            dgmTemp.Punkte.AddNewPunkt(P1, "1", ref nDummy);
            dgmTemp.Punkte.AddNewPunkt(P2, "2", ref nDummy);
            dgmTemp.Punkte.AddNewPunkt(P3, "3", ref nDummy);
            dgmTemp.Punkte.AddNewPunkt(P4, "4", ref nDummy);

            if (!dgmTemp.DoTriangulation(false)) return null;

            return dgmTemp;
        }

        /// <summary>
        /// Picked points take precedence: the Frei menus give Punkt_Extended and the Punkt menus
        /// give Punkt. Otherwise a stored polyline gives Linie, and anything else gives None.
        /// </summary>
        private eMode GetMode()
        {
            if (m_liPoint3d.Count > 0)
            {
                if (m_clParentPage.m_eMenu == SideBarNeu.eMenu.Neu_Ebene_Schief_Frei || 
                    m_clParentPage.m_eMenu == SideBarNeu.eMenu.Neu_Ebene_Schief_Frei_Final) return eMode.Punkt_Extended;
                if (m_clParentPage.m_eMenu == SideBarNeu.eMenu.Neu_Ebene_Schief_Punkt || 
                    m_clParentPage.m_eMenu == SideBarNeu.eMenu.Neu_Ebene_Schief_Punkt_Final) return eMode.Punkt;
            }
            if (m_clPolyline != null) return eMode.Linie;

            return eMode.None;
        }

        /// <summary>
        /// Requires at least three picked points; it reports the side of point 2 relative to the
        /// line from point 0 to point 1 as given by GetSideOfPoly.
        /// </summary>
        private Boolean Extended_QuerrichtungIsLinks()
        {
            PolyLine3D PolyBase = new PolyLine3D();
            PolyBase.Add(m_liPoint3d[0]);
            PolyBase.Add(m_liPoint3d[1]);
            Boolean Value = false;
            Point3D p3dTemp = new Point3D();
            CL_aldenorVDRAW.GetSideOfPoly(m_liPoint3d[2], PolyBase, out Value);

            return Value;
        }

        private void Translate()
        {
            // Each label falls back to the given German text when the parent has no translation
            // for the key.
            lbl_Name.Content = m_clParentPage.Translate("ID_Name", "Name:");
            lbl_Hauptrichtung.Content = m_clParentPage.Translate("ID_Hauptrichtung", "Hauptrichtung:");
            lbl_Nebenrichtung.Content = m_clParentPage.Translate("ID_Querrichtung", "Querrichtung:");
            btn_Speichern.Content = m_clParentPage.Translate("ID_Speichern", "speichern");
        }

        internal void SetLine(PolyLine3D Line)
        {
            m_clPolyline = Line;
        }
        internal void ClearLine()
        {
            m_clPolyline = null;
        }
        /// <summary>
        /// Each picked point is marked by a circle of radius 0.25 on the points layer, which is
        /// created if needed.
        /// </summary>
        internal void SetPoint(Point3D Point)
        {
            m_liPoint3d.Add(Point);
            CL_aldenorVDRAW.GetOrCreateLayer(m_clParentPage.m_vdDokument, m_clParentPage.m_csLayerEbenePunkte);
            CL_aldenorVDRAW.CreateCircle(m_clParentPage.m_vdDokument, Point, 0.25, m_clParentPage.m_csLayerEbenePunkte, 0, null);
        }
        internal void RemoveLastPoint()
        {
            // At least one point must exist, or the index of -1 throws. Instead of deleting a
            // single circle, the whole points layer is rebuilt from the remaining points and the
            // drawing is refreshed.
            m_liPoint3d.Remove(m_liPoint3d[m_liPoint3d.Count - 1]);
            CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(m_clParentPage.m_csLayerEbenePunkte, m_clParentPage.m_vdDokument);
            CL_aldenorVDRAW.DeleteLayer(m_clParentPage.m_csLayerEbenePunkte, m_clParentPage.m_vdDokument);
            CL_aldenorVDRAW.GetOrCreateLayer(m_clParentPage.m_vdDokument, m_clParentPage.m_csLayerEbenePunkte);
            foreach (Point3D Point in m_liPoint3d) 
            {
                CL_aldenorVDRAW.CreateCircle(m_clParentPage.m_vdDokument, Point, 0.25, m_clParentPage.m_csLayerEbenePunkte, 0, null);
                
            }
            m_clParentPage.m_vdDokument.Update();
            m_clParentPage.m_vdDokument.Redraw(true);

        }
        /// <summary>
        /// The points layer is removed without Update or Redraw; the caller takes care of
        /// refreshing the view.
        /// </summary>
        internal void ClearPoints()
        {
            m_liPoint3d.Clear();
            CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(m_clParentPage.m_csLayerEbenePunkte, m_clParentPage.m_vdDokument);
            CL_aldenorVDRAW.DeleteLayer(m_clParentPage.m_csLayerEbenePunkte, m_clParentPage.m_vdDokument);
        }

        /// <summary>
        /// Reports input progress to the parent. Free mode returns the point count; Linie returns 0
        /// without a polyline, 2 for a single vertex and 1 otherwise; Punkt returns counts 0 to 2;
        /// every other case gives -1.
        /// </summary>
        internal int GetIndexStatus()
        {
            switch (m_clParentPage.m_eMenu)
            {
                case SideBarNeu.eMenu.Neu_Ebene_Schief_Frei:
                case SideBarNeu.eMenu.Neu_Ebene_Schief_Frei_Final:
                    return m_liPoint3d.Count;
                case SideBarNeu.eMenu.Neu_Ebene_Schief_Linie:
                case SideBarNeu.eMenu.Neu_Ebene_Schief_Linie_Final:
                    if (m_clPolyline == null) return 0;
                    if (m_clPolyline.Count == 1) return 2;
                    return 1;
                case SideBarNeu.eMenu.Neu_Ebene_Schief_Punkt:
                case SideBarNeu.eMenu.Neu_Ebene_Schief_Punkt_Final:
                    switch (m_liPoint3d.Count)
                    {
                        case 0:
                        case 1:
                        case 2:
                            return m_liPoint3d.Count;
                    }
                    break;
            }
            return -1;

        }
    }
}
