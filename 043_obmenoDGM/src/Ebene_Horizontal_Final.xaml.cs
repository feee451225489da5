/*
 * Builds a flat square terrain model with four corners at one height around a reference point,
 * triangulates it and saves it as a .dg1 file in the Ebene folder under the parent's path. The
 * height is either typed in (Eingabe mode) or taken from a point passed to SetEbene(Point3D),
 * which also marks that point with a circle on a separate layer. Each rebuild refreshes the height
 * caption, derives a default name from it and enables saving depending on whether a file with that
 * name exists. Hiding the control removes the marker layer.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using aldenor;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using aldenor.VDRAW;

using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Serialize;

namespace obmeno.DGM
{
    /// <summary>
    /// Interaktionslogik für Ebene_Horizontal_Final.xaml
    /// </summary>
    public partial class Ebene_Horizontal_Final : UserControl
    {
        /// <summary>
        /// Sets where the height comes from. Only Eingabe enables the height button and lets
        /// m_dHöhe replace the point's Z.
        /// </summary>
        internal enum eMode
        {
            None,
            Eingabe,
            Auswählen,
            Messen,
        }
        eMode m_eMode = eMode.None;
        internal SideBarNeu m_clParentPage = null;

        aldenor.DGM_VD.CL_dorvoVioRAW m_clNewDgm = null;
        aldenor.GEO.Point3D m_clPoint = new aldenor.GEO.Point3D();
        /// <summary>
        /// Half the side length of the square. Each corner lies m_dWidth away from the point in X
        /// and Y, so the plane spans 2000 by 2000 units.
        /// </summary>
        double m_dWidth = 1000;
        internal double m_dHöhe = 0;

        /// <summary>
        /// Suffix that marks a name as generated from the height. Any name containing it is
        /// regenerated on each rebuild, and the suffix is stripped before the name is edited.
        /// </summary>
        string m_csMeter = " m";

        internal Ebene_Horizontal_Final(SideBarNeu clParentPage, Ebene_Horizontal_Final.eMode _eMode)
        {
            InitializeComponent();
            m_clParentPage = clParentPage;
            m_eMode = _eMode;
            Translate();

            if (m_eMode == eMode.Eingabe)
            {
                btn_Höhe.IsEnabled = true;
            }
            else
            {
                btn_Höhe.IsEnabled = false;
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue == true)
            {

            }
            else
            {
                // When the control is hidden, the point markers and their layer are removed and
                // the drawing is refreshed.
                aldenor.VDRAW.CL_aldenorVDRAW.DeleteAllEntitiesOfLayer(m_clParentPage.m_csLayerEbenePunkte, m_clParentPage.m_vdDokument);
                aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(m_clParentPage.m_csLayerEbenePunkte, m_clParentPage.m_vdDokument);
                m_clParentPage.m_vdDokument.Update();
                m_clParentPage.m_vdDokument.Redraw(true);
            }
        }

        private void btn_Name_Click(object sender, RoutedEventArgs e)
        {
            // The name is edited without the suffix. A confirmed name therefore stops being
            // regenerated from the height unless it still contains the suffix.
            btn_Name.Content = m_clParentPage.EingabeAlpha(btn_Name.Content.ToString().Replace(m_csMeter, string.Empty));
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

        private void btn_Höhe_Click(object sender, RoutedEventArgs e)
        {
            Höhe_Eingeben();
        }

        internal void Höhe_Eingeben()
        {
            btn_Höhe.Content = m_clParentPage.EingabeNum(btn_Höhe.Content.ToString(), 3);
            // If parsing fails, TryParse sets m_dHöhe to 0, and the plane is rebuilt at that
            // height.
            double.TryParse(btn_Höhe.Content.ToString(), m_clParentPage.NumForm, m_clParentPage.cultInfo, out m_dHöhe);
            SetEbene();
            m_clParentPage.ClearAnweisung();
        }

        private void btn_Speichern_Click(object sender, RoutedEventArgs e)
        {
            string dir = Path.Combine(m_clParentPage.m_csPath, "Ebene");
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // The name is checked again at save time. On a clash nothing is written and the page
            // stays open.
            if (CheckFileNameExists(btn_Name.Content.ToString()))
            {
                m_clParentPage.SetAnweisung(m_clParentPage.Translate("ID_Text_NameExist", "Der Name existiert bereits. Bitte anderen eingeben"), Brushes.Red, Brushes.White);
            }
            else
            {
                // Path.Combine with a single element returns the path from GetFilePath unchanged.
                m_clNewDgm.FileName_Pkt = Path.Combine(new string[] { GetFilePath(btn_Name.Content.ToString()) });
                m_clNewDgm.SaveDgmToFile();
                m_clParentPage.DoAction(eDoAktion.Close);
            }
        }

        private string GetFilePath(string FileName)
        {
            string dir = Path.Combine(m_clParentPage.m_csPath, "Ebene");
            string fName = FileName;
            // Appends .dg1 unless the name already contains it (case-insensitive), then removes
            // every space. For example, "12.500 m" becomes "12.500m.dg1".
            if (!fName.ToLower().Contains(".dg1")) fName += ".dg1";
            fName = fName.Trim().Replace(" ", "");
            return Path.Combine(dir, fName);
        }

        private bool CheckFileNameExists(string FileName)
        {
            string FilePath = GetFilePath(FileName);
            if (File.Exists(FilePath)) return true;
            else return false;
        }

        /// <summary>
        /// Entry point for selected or measured points. It stores the point, rebuilds the plane,
        /// and draws a circle of radius 0.25 at the point on the marker layer, creating that layer
        /// if needed.
        /// </summary>
        internal void SetEbene(aldenor.GEO.Point3D Point)
        {
            m_clPoint = Point;
            SetEbene();
            CL_aldenorVDRAW.GetOrCreateLayer(m_clParentPage.m_vdDokument, m_clParentPage.m_csLayerEbenePunkte);
            CL_aldenorVDRAW.CreateCircle(m_clParentPage.m_vdDokument, Point, 0.25, m_clParentPage.m_csLayerEbenePunkte, 0, null);
        }

        private void SetEbene()
        {
            // Only in Eingabe mode does the typed height replace the point's Z; in the other modes
            // the point keeps its own Z.
            if (m_eMode == eMode.Eingabe) m_clPoint.Z = m_dHöhe;
            // For example, a point at (100, 200) gives the corners (-900, -800), (-900, 1200),
            // (1100, 1200) and (1100, -800), all at the point's Z.
            aldenor.GEO.Point3D ptP1 = new aldenor.GEO.Point3D(m_clPoint.X - m_dWidth, m_clPoint.Y - m_dWidth, m_clPoint.Z);
            aldenor.GEO.Point3D ptP2 = new aldenor.GEO.Point3D(m_clPoint.X - m_dWidth, m_clPoint.Y + m_dWidth, m_clPoint.Z);
            aldenor.GEO.Point3D ptP3 = new aldenor.GEO.Point3D(m_clPoint.X + m_dWidth, m_clPoint.Y + m_dWidth, m_clPoint.Z);
            aldenor.GEO.Point3D ptP4 = new aldenor.GEO.Point3D(m_clPoint.X + m_dWidth, m_clPoint.Y - m_dWidth, m_clPoint.Z);
            int nIndex = -1;
            // A new model is created on every rebuild, so only the model from the last rebuild is
            // saved.
            m_clNewDgm = new CL_dorvoVioRAW(m_clParentPage.m_clDgmApp, m_clParentPage.m_vdDokument);
            m_clNewDgm.Punkte.AddNewPunkt(ptP1, "1", ref nIndex);
            m_clNewDgm.Punkte.AddNewPunkt(ptP2, "2", ref nIndex);
            m_clNewDgm.Punkte.AddNewPunkt(ptP3, "3", ref nIndex);
            m_clNewDgm.Punkte.AddNewPunkt(ptP4, "4", ref nIndex);
            if (!m_clNewDgm.DoTriangulation(false)) btn_Speichern.IsEnabled = false;
            else btn_Speichern.IsEnabled = true;

            // Shows the height with three decimals in the parent's culture. An empty name, or one
            // still containing the suffix, is replaced; for example, Z 12.5 gives "12.500 m", with
            // the decimal separator set by the culture.
            btn_Höhe.Content = string.Format(m_clParentPage.cultInfo, "{0:F3}", m_clPoint.Z);
            if (btn_Name.Content.ToString() == string.Empty || btn_Name.Content.ToString().Contains(m_csMeter))
            {
                btn_Name.Content = btn_Höhe.Content.ToString() + m_csMeter;
            }
            if (CheckFileNameExists(btn_Name.Content.ToString()))
            {
                btn_Speichern.IsEnabled = false;
                m_clParentPage.SetAnweisung(m_clParentPage.Translate("ID_Text_NameExist", "Der Name existiert bereits. Bitte anderen eingeben"), Brushes.Red, Brushes.White);
            }
            else
            {
                btn_Speichern.IsEnabled = true;
                m_clParentPage.ClearAnweisung();
            }
        }

        #region Translate
        private void Translate()
        {
            lbl_Name.Content = m_clParentPage.Translate("ID_Name", "Name:");
            lbl_Höhe.Content = m_clParentPage.Translate("ID_Höhe", "Höhe:");
            btn_Speichern.Content = m_clParentPage.Translate("ID_Speichern", "speichern");
        }

        #endregion Translate
    }
}
