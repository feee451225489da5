/*
 * Lets the user define a plane as a terrain model, either by picking an existing .dg1 file or by
 * building a new one from rover measurements. In selection mode the constructor fills the list
 * from the plane and DGM folders, and OK loads the chosen file into the parent page as the active
 * model. In new mode the click handlers store a height, up to three measured points and a name in
 * fields, and btn_OK_Click reads them. It builds a square of four corners, either horizontal at
 * the height or lying in the plane through the three points, triangulates it and optionally saves
 * it. m_bHorizontal, set by the height and point handlers, decides which of the two constructions
 * is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.IO;

using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using obmeno.WPF.OBMENO_Button;
using OBMENOMessageBoxen;

namespace BrilaZa
{
    /// <summary>
    /// Interaction logic for BrilaZa_Dialog_EbeneDefinieren.xaml
    /// </summary>
    public partial class BrilaZa_Dialog_EbeneDefinieren : Window
    {
        /// <summary>
        /// The parent page supplies the rover position, drawing document, main menu, number format
        /// and culture used throughout.
        /// </summary>
        BrilaZa_Arbeiten m_clParentPage = null;

        CL_dorvoVioRAW m_clNewDgm = null;
        /// <summary>
        /// The plane built in new mode. It stays null until OK succeeds and is reset to null when
        /// triangulation fails.
        /// </summary>
        internal CL_dorvoVioRAW DgmEbene
        {
            get { return this.m_clNewDgm; }
        }

        /// <summary>
        /// Set true when a height is typed or measured, and false after measuring point 2 or 3 or
        /// after a cancelled or unparsable entry. Only this flag, not the panel buttons, chooses
        /// the horizontal or three-point branch in btn_OK_Click.
        /// </summary>
        bool m_bHorizontal = false;
        /// <summary>
        /// Cleared when the user empties the name field, which also suppresses the automatic
        /// date-based name, so no file is written.
        /// </summary>
        bool m_bSaveToFile = true;
        double m_dHoehe = 0.0;
        /// <summary>
        /// Half the edge length of the generated square, so the default 1000 gives a 2000 × 2000
        /// plane.
        /// </summary>
        double m_dWidth = 1000.0;
        /// <summary>
        /// Stay null until the matching measure button is pressed; the horizontal branch
        /// substitutes the rover position for point 1 if it was not measured.
        /// </summary>
        aldenor.GEO.Point3D m_clPkt1 = null;
        aldenor.GEO.Point3D m_clPkt2 = null;
        aldenor.GEO.Point3D m_clPkt3 = null;
        string m_csDgmName = string.Empty;

        /// <summary>
        /// In selection mode this holds the full path of the list entry; in new mode it receives
        /// the path of the saved plane after OK.
        /// </summary>
        string m_csPathEbene = string.Empty;
        bool m_bNeu = false;
        public BrilaZa_Dialog_EbeneDefinieren(BrilaZa_Arbeiten clParentPage, double dWidth, bool bNeu)
        {
            InitializeComponent();
            this.m_clParentPage = clParentPage;
            // A zero or negative width would collapse the square, so it falls back to 1000.
            this.m_dWidth = (dWidth > 0.0) ? dWidth : 1000.0;
            txt_Höhe.Content = string.Empty;
            txt_Name.Content = string.Empty;
            m_bNeu = bNeu;
            // Selection mode hides the creation panel and shows the file list; new mode hides the
            // list and opens on the horizontal-plane panel.
            if (!m_bNeu)
            {
                LoadFiles();
                Grid_Neu.Height = new GridLength(0.0);
                Grid_Auswahl.Height = new GridLength(300);
            }
            else
            {
                // btn_EEbene_Click takes plain EventArgs, which is what lets the constructor call
                // it directly here.
                btn_EEbene_Click(this, EventArgs.Empty);
                Grid_Auswahl.Height = new GridLength(0.0);
            }
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Both branches deselect the main-menu plane button; selection mode also deactivates
            // it, while new mode clears its selected state instead.
            if (!m_bNeu)
            {
                obmenoButtonExtension.SetIsSelect(this.m_clParentPage.m_clMainMenu.btn_DgmEbene, false);
                obmenoButtonExtension.SetIsActive(this.m_clParentPage.m_clMainMenu.btn_DgmEbene, false);
            }
            else
            {
                obmenoButtonExtension.SetIsSelect(this.m_clParentPage.m_clMainMenu.btn_DgmEbene, false);
                obmenoButtonExtension.SetIsSelected(this.m_clParentPage.m_clMainMenu.btn_DgmEbene, false);
            }
            this.Close();
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            if (m_bNeu)
            {
                // Without a typed name the file is named from the displayed height and today's
                // date, e.g. "12.50m 2024-05-01"; when that file already exists, the time is added,
                // e.g. "12.50m 2024-05-01 14-30-05", so an earlier plane is not overwritten.
                if (m_bSaveToFile && string.IsNullOrEmpty(m_csDgmName))
                {
                    // zusammengesetzter Name aus EfM und aktuellem Datum
                    m_csDgmName = txt_Höhe.Content.ToString() + "m " + DateTime.Now.ToString("yyyy-MM-dd");
                    // The existence check adds ".dg1" itself, because the extension is appended to
                    // m_csDgmName only later, just before saving.
                    if (File.Exists(System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Ebene_Path, m_csDgmName + ".dg1")))
                        m_csDgmName += DateTime.Now.ToString(" HH-mm-ss");
                }

                this.m_clNewDgm = new CL_dorvoVioRAW(this.m_clParentPage.m_clDgmApp, this.m_clParentPage.m_vd_Frame.m_vd_Dokument);
                Point3D g1;
                Point3D g2;
                Point3D g3;
                Point3D g4;

                int iTemp;

                if (this.m_bHorizontal)
                {
                    // Point 1 is the square's centre, so it must exist even if the user never
                    // pressed the first measure button.
                    if (!obmenoButtonExtension.GetIsSelected(this.btn_Messung1))
                        this.m_clPkt1 = new Point3D(this.m_clParentPage.m_clRover.Ground_Pos); // wichtig - ohne Messung1 gibt es sonst keinen Lagepunkt für Pkt1!

                    // Corners run counter-clockwise from lower left; for example, point 1 at (500,
                    // 200) with width 1000 gives (-500,-800), (-500,1200), (1500,1200) and
                    // (1500,-800), all at the entered height.
                    g1 = new Point3D(this.m_clPkt1.X - this.m_dWidth, this.m_clPkt1.Y - this.m_dWidth, this.m_dHoehe);
                    g2 = new Point3D(this.m_clPkt1.X - this.m_dWidth, this.m_clPkt1.Y + this.m_dWidth, this.m_dHoehe);
                    g3 = new Point3D(this.m_clPkt1.X + this.m_dWidth, this.m_clPkt1.Y + this.m_dWidth, this.m_dHoehe);
                    g4 = new Point3D(this.m_clPkt1.X + this.m_dWidth, this.m_clPkt1.Y - this.m_dWidth, this.m_dHoehe);
                }
                else
                {
                    // Three measured points with distinct 2D positions are needed to define the
                    // plane. When two coincide, the later point's button is deselected so it has
                    // to be measured again.
                    string csError = null;

                    // check, dass alle 3 Punkte gültig gemessen sind und auch unterschiedliche Lage haben
                    if (!obmenoButtonExtension.GetIsSelected(this.btn_Messung1) ||
                        !obmenoButtonExtension.GetIsSelected(this.btn_Messung2) ||
                        !obmenoButtonExtension.GetIsSelected(this.btn_Messung3))
                        csError = "Es wurden keine 3 Punkte gemessen!";
                    else if (this.m_clPkt1.IDENT_2D(this.m_clPkt2))
                    {
                        csError = "Punkte 1 und 2 sind identisch!";
                        obmenoButtonExtension.SetIsSelected(this.btn_Messung2, false);
                    }
                    else if (this.m_clPkt1.IDENT_2D(this.m_clPkt3))
                    {
                        csError = "Punkte 1 und 3 sind identisch!";
                        obmenoButtonExtension.SetIsSelected(this.btn_Messung3, false);
                    }
                    else if (this.m_clPkt2.IDENT_2D(this.m_clPkt3))
                    {
                        csError = "Punkte 2 und 3 sind identisch!";
                        obmenoButtonExtension.SetIsSelected(this.btn_Messung3, false);
                    }

                    if (csError != null)
                    {
                        using (ObmenoMessageBox clMsgb = new ObmenoMessageBox(MsgTitle.obmenoErrorFatal, ButLayout.obmenoOKOnly, csError, new System.Drawing.Point(0, 0),
                                                            new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                        {
                            clMsgb.ShowDialog();
                        }
                        // On any validation error the dialog stays open so the user can correct
                        // the points.
                        return;
                    }

                    List<Point3D> liPoints = new List<Point3D>();
                    liPoints.Add(m_clPkt1);
                    liPoints.Add(m_clPkt2);
                    liPoints.Add(m_clPkt3);
                    aldenor.GEO.Ebene clEbene = new aldenor.GEO.Ebene(liPoints);
                    // The square is centred on the points' 2D centroid. Z is set to 0 here only as
                    // a placeholder, because the next lines replace each corner's Z with the plane
                    // height.
                    Point3D pktCenter = new Point3D((m_clPkt1.X + m_clPkt2.X + m_clPkt3.X) / 3.0, (m_clPkt1.Y + m_clPkt2.Y + m_clPkt3.Y) / 3.0, 0.0);
                    g1 = new Point3D(pktCenter.X - this.m_dWidth, pktCenter.Y - this.m_dWidth, 0.0);
                    g2 = new Point3D(pktCenter.X - this.m_dWidth, pktCenter.Y + this.m_dWidth, 0.0);
                    g3 = new Point3D(pktCenter.X + this.m_dWidth, pktCenter.Y + this.m_dWidth, 0.0);
                    g4 = new Point3D(pktCenter.X + this.m_dWidth, pktCenter.Y - this.m_dWidth, 0.0);

                    // Each corner's Z is evaluated on the plane through the three points, so the
                    // square may extend well beyond the measured area but keeps the same slope.
                    g1.Z = clEbene.Height(g1);
                    g2.Z = clEbene.Height(g2);
                    g3.Z = clEbene.Height(g3);
                    g4.Z = clEbene.Height(g4);
                }

                // iTemp is passed by reference to all four AddNewPunkt calls; the points are
                // numbered "1" to "4" in the corner order above.
                iTemp = -1;
                this.m_clNewDgm.Punkte.AddNewPunkt(g1, "1", ref iTemp);
                this.m_clNewDgm.Punkte.AddNewPunkt(g2, "2", ref iTemp);
                this.m_clNewDgm.Punkte.AddNewPunkt(g3, "3", ref iTemp);
                this.m_clNewDgm.Punkte.AddNewPunkt(g4, "4", ref iTemp);

                // A failed triangulation discards the model, which triggers the error message
                // below instead of closing.
                if (!this.m_clNewDgm.DoTriangulation(false))
                    this.m_clNewDgm = null;
                else
                {
                    // Saving needs both the flag and a non-blank name; the folder is created on
                    // demand.
                    if (m_bSaveToFile && !string.IsNullOrWhiteSpace(m_csDgmName))
                    {
                        if (!Directory.Exists(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Ebene_Path))
                        {
                            Directory.CreateDirectory(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Ebene_Path);
                        }

                        // The extension is added only when the name does not already contain
                        // ".dg1" in any letter case.
                        if (!m_csDgmName.ToLower().Contains(".dg1"))
                            m_csDgmName += ".dg1";

                        m_clNewDgm.FileName_Pkt = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Ebene_Path, m_csDgmName);
                        m_clNewDgm.SaveDgmToFile();
                    }
                }

                if (this.m_clNewDgm == null)
                {
                    using (ObmenoMessageBox clMsgb = new ObmenoMessageBox(MsgTitle.obmenoErrorFatal, ButLayout.obmenoOKOnly, App.Translate("WARN_EbeneNichtBerechenbar", "Ebene konnte nicht beechnet werden!"), new System.Drawing.Point(0, 0),
                                                        new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        clMsgb.ShowDialog();
                    }
                }
                else
                {
                    // When the name was cleared it is null, so the path falls back to the plane
                    // folder itself.
                    this.m_csPathEbene = System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Ebene_Path, m_csDgmName ?? string.Empty);
                    this.Close();
                }
            }
            else
            {
                // With no list entry chosen, OK simply closes without loading anything.
                if (!string.IsNullOrEmpty(this.m_csPathEbene))
                {
                    // The file is loaded into the parent's third model slot, drawn as a point net
                    // on its own layer with that layer frozen, and then made the active model so
                    // the menu can enable the DGM functions.
                    this.m_clParentPage.m_clDorvoVio_3 = new CL_dorvoVioRAW(this.m_clParentPage.m_clDgmApp, this.m_clParentPage.m_vd_Frame.m_vd_Dokument);
                    this.m_clParentPage.m_clDorvoVio_3.LoadKomplett(this.m_csPathEbene, false);
                    this.m_clParentPage.m_clDorvoVio_3.DrawAsPNetz(CL_OBMENO_Pilot_Global.m_clUserConfig.Color_DGM_2.GetColor, 125, this.m_clParentPage.m_csLayerDGM3);
                    aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(this.m_clParentPage.m_csLayerDGM3, true, this.m_clParentPage.m_vd_Frame.m_vd_Dokument);

                    this.m_clParentPage.m_clDorvoVio_Akt = this.m_clParentPage.m_clDorvoVio_3;
                    CL_OBMENO_Pilot_Global.m_eActiveDgm = eDgm.Plane;
                    this.m_clParentPage.m_clMainMenu.enable_menue_dgm(null);
                }

                // In selection mode only the selected state of the menu button is cleared here.
                obmenoButtonExtension.SetIsSelect(this.m_clParentPage.m_clMainMenu.btn_DgmEbene, false);

                this.Close();
            }
        }

        private void txt_Höhe_Click(object sender, RoutedEventArgs e)
        {
            // A temporary WinForms TextBox carries the value into and out of the on-screen numeric
            // keypad.
            System.Windows.Forms.TextBox tx_TMP = new System.Windows.Forms.TextBox();
            tx_TMP.Text = this.txt_Höhe.Content.ToString();
            // Cleared first so that a cancel, an empty entry or a parse failure leaves the dialog
            // in three-point mode with the height label emptied.
            this.m_bHorizontal = false;

            using (EvraRio.TastaturNum clTast = new EvraRio.TastaturNum(tx_TMP))
            {
                clTast.ShowDialog();
                if (clTast.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(tx_TMP.Text))
                    {
                        // Parsed with the parent's number style and culture. If parsing fails,
                        // TryParse writes 0 into m_dHoehe and the mode stays three-point.
                        if (double.TryParse(tx_TMP.Text, this.m_clParentPage.NumForm, this.m_clParentPage.cultInfo, out this.m_dHoehe))
                            this.m_bHorizontal = true;
                    }
                    else
                        obmenoButtonExtension.SetIsSelected(this.txt_Höhe, false);
                }
                else
                    obmenoButtonExtension.SetIsSelected(this.txt_Höhe, false);
            }

            if (this.m_bHorizontal)
            {
                // Entering a height switches to horizontal mode, so points 2 and 3 are shown as
                // unmeasured.
                txt_Höhe.Content = string.Format(this.m_clParentPage.cultInfo, "{0:F2}", this.m_dHoehe);
                obmenoButtonExtension.SetIsSelected(this.txt_Höhe, true);
                obmenoButtonExtension.SetIsSelected(this.btn_Messung2, false);
                obmenoButtonExtension.SetIsSelected(this.btn_Messung3, false);
            }
            else
                txt_Höhe.Content = string.Empty;
        }

        private void txt_Name_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.TextBox tx_TMP = new System.Windows.Forms.TextBox();
            tx_TMP.Text = this.txt_Name.Content.ToString();

            // Confirming an empty name turns saving off entirely; cancelling the keyboard leaves
            // the previous name and flag unchanged.
            using (EvraRio.TastaturAlpha clTast = new EvraRio.TastaturAlpha(tx_TMP, CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
            {
                clTast.ShowDialog();
                if (clTast.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    if (!string.IsNullOrWhiteSpace(tx_TMP.Text))
                    {
                        m_csDgmName = tx_TMP.Text.Trim();
                        this.txt_Name.Content = tx_TMP.Text.Trim();
                        m_bSaveToFile = true;
                    }
                    else
                    {
                        m_csDgmName = null;
                        this.txt_Name.Content = string.Empty;
                        m_bSaveToFile = false;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the current rover ground height as the plane height, with the same effect on the
        /// buttons as typing a height.
        /// </summary>
        private void btn_HöheMessen_Click(object sender, RoutedEventArgs e)
        {
            this.m_bHorizontal = true;
            this.m_dHoehe = this.m_clParentPage.m_clRover.Ground_Pos.Z;
            txt_Höhe.Content = string.Format(this.m_clParentPage.cultInfo, "{0:F2}", this.m_dHoehe);
            obmenoButtonExtension.SetIsSelected(this.txt_Höhe, true);
            obmenoButtonExtension.SetIsSelected(this.btn_Messung2, false);
            obmenoButtonExtension.SetIsSelected(this.btn_Messung3, false);

        }

        /// <summary>
        /// Point 1 does not change the mode: it serves as the centre of a horizontal plane or as
        /// the first of three points. A copy of the rover position is stored so later rover
        /// movement does not alter it.
        /// </summary>
        private void btn_Messung1_Click(object sender, RoutedEventArgs e)
        {
            this.m_clPkt1 = new aldenor.GEO.Point3D(this.m_clParentPage.m_clRover.Ground_Pos);
            obmenoButtonExtension.SetIsSelected(this.btn_Messung1, true);

            // The measured point is drawn as a standard point symbol with the next point number on
            // the current layer, then the drawing is refreshed.
            string csLayer = this.m_clParentPage.m_obmenoPointManager.ActualLayername(CL_OBMENO_Pilot_Global.m_clPointSymbols.DefaultSymbol.Layername);
            string csPktNr = this.m_clParentPage.m_obmenoPointManager.NewPointNo;
            CL_OBMENO_Pilot_Global.m_clPointSymbols.DrawStandard(this.m_clParentPage.m_vd_Frame.m_vd_Dokument, m_clPkt1, csPktNr, csLayer, CL_OBMENO_Pilot_Global.m_csApplicationName, "melvoNo");
            this.m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw(false);

            // In three-point mode the label shows point 1's height only as information. It is
            // formatted with the current culture rather than the parent's cultInfo.
            if (!this.m_bHorizontal)
                this.txt_Höhe.Content = this.m_clPkt1.Z.ToString("F2");
        }

        /// <summary>
        /// Measuring point 2 or 3 switches the dialog to three-point mode and discards any entered
        /// height.
        /// </summary>
        private void btn_Messung2_Click(object sender, RoutedEventArgs e)
        {
            this.m_clPkt2 = new aldenor.GEO.Point3D(this.m_clParentPage.m_clRover.Ground_Pos);
            obmenoButtonExtension.SetIsSelected(this.btn_Messung2, true);
            obmenoButtonExtension.SetIsSelected(this.txt_Höhe, false);
            this.txt_Höhe.Content = string.Empty;
            this.m_bHorizontal = false;

            string csLayer = this.m_clParentPage.m_obmenoPointManager.ActualLayername(CL_OBMENO_Pilot_Global.m_clPointSymbols.DefaultSymbol.Layername);
            string csPktNr = this.m_clParentPage.m_obmenoPointManager.NewPointNo;
            CL_OBMENO_Pilot_Global.m_clPointSymbols.DrawStandard(this.m_clParentPage.m_vd_Frame.m_vd_Dokument, m_clPkt2, csPktNr, csLayer, CL_OBMENO_Pilot_Global.m_csApplicationName, "melvoNo");
            this.m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw(false);
        }

        private void btn_Messung3_Click(object sender, RoutedEventArgs e)
        {
            this.m_clPkt3 = new aldenor.GEO.Point3D(this.m_clParentPage.m_clRover.Ground_Pos);
            obmenoButtonExtension.SetIsSelected(this.btn_Messung3, true);
            this.txt_Höhe.Content = string.Empty;
            this.m_bHorizontal = false;

            string csLayer = this.m_clParentPage.m_obmenoPointManager.ActualLayername(CL_OBMENO_Pilot_Global.m_clPointSymbols.DefaultSymbol.Layername);
            string csPktNr = this.m_clParentPage.m_obmenoPointManager.NewPointNo;
            CL_OBMENO_Pilot_Global.m_clPointSymbols.DrawStandard(this.m_clParentPage.m_vd_Frame.m_vd_Dokument, m_clPkt3, csPktNr, csLayer, CL_OBMENO_Pilot_Global.m_csApplicationName, "melvoNo");
            this.m_clParentPage.m_vd_Frame.m_vd_Dokument.Redraw(false);
        }

        /// <summary>
        /// The list is cleared once, then filled with plane files followed by DGM files, so both
        /// kinds appear together.
        /// </summary>
        private void LoadFiles()
        {
            this.lbo_Ebenen.Items.Clear();

            LoadEbenen();
            LoadDGM();

        }

        private void LoadEbenen()
        {
            // Directory.GetFiles throws if the plane folder does not exist, so it must be present
            // before selection mode opens.
            foreach (string fileName in System.IO.Directory.GetFiles(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.Ebene_Path))
            {
                // Only files ending in .dg1, in any letter case, are listed. Tag keeps the full
                // path, and the display text is the file name without the extension.
                if (!fileName.EndsWith(".dg1", StringComparison.OrdinalIgnoreCase))
                    continue;

                ListBoxItem clTmp = new ListBoxItem();
                clTmp.Tag = fileName;
                clTmp.Content = System.IO.Path.GetFileNameWithoutExtension(fileName);
                this.lbo_Ebenen.Items.Add(clTmp);
            }
        }

        private void LoadDGM()
        {
            // Same filtering as LoadEbenen but over the DGM folder, and it has the same
            // requirement that the folder exists.
            foreach (string fileName in System.IO.Directory.GetFiles(CL_OBMENO_Pilot_Global.m_clUserConfig.Gewerk.DGM_Path))
            {
                if (!fileName.EndsWith(".dg1", StringComparison.OrdinalIgnoreCase))
                    continue;

                ListBoxItem clTmp = new ListBoxItem();
                clTmp.Tag = fileName;
                clTmp.Content = System.IO.Path.GetFileNameWithoutExtension(fileName);
                this.lbo_Ebenen.Items.Add(clTmp);
            }
        }

        private void btn_Neu_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Closes the dialog directly, without resetting the main-menu button the way
        /// btn_Cancel_Click does.
        /// </summary>
        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left mouse button to be down, which is guaranteed inside this
            // handler.
            this.DragMove();
        }

        /// <summary>
        /// Shows the 110-high horizontal-plane panel and collapses the inclined-plane panel; only
        /// the visible inputs change, not m_bHorizontal.
        /// </summary>
        private void btn_EEbene_Click(object sender, EventArgs e)
        {
            obmenoButtonExtension.SetIsSelected(this.btn_EEbene, true);
            obmenoButtonExtension.SetIsSelected(this.btn_SEbene, false);

            this.Grid_EbeneEbene.Height = new GridLength(110);
            this.Grid_SchrägeEbene.Height = new GridLength(0.0);
        }

        /// <summary>
        /// Shows the 160-high inclined-plane panel and collapses the horizontal one; the actual
        /// mode still follows the height and point handlers.
        /// </summary>
        private void btn_SEbene_Click(object sender, EventArgs e)
        {
            obmenoButtonExtension.SetIsSelected(this.btn_EEbene, false);
            obmenoButtonExtension.SetIsSelected(this.btn_SEbene, true);

            this.Grid_EbeneEbene.Height = new GridLength(0.0);
            this.Grid_SchrägeEbene.Height = new GridLength(160);
        }

        private void lbo_Ebenen_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox clSender = (ListBox)sender;
            ListBoxItem clTag = (ListBoxItem)clSender.SelectedItem;

            // The list item's Tag holds the full file path that btn_OK_Click loads in selection
            // mode.
            this.m_csPathEbene = clTag.Tag.ToString();
        }
    }
}
