/*
 * A modal WinForms dialog for editing a copy of a mass-calculation parameter set, mainly the
 * raster grid the calculation runs on: its bottom-left and top-right corners, step widths,
 * rotation and label text height. SetDlgItems copies the grid into the text boxes. GetDlgItems
 * parses them back into the same grid object and recalculates it. GetDlgItems runs before every
 * interactive action, when a coordinate box loses focus, and on OK, so typed text is never
 * overwritten by a refresh. The Pick, Move, Rotate and Stretch buttons hide the dialog, let the
 * user work in the VectorDraw document, then show it again and write the result into the grid. The
 * caller reads DefinedParameter after the dialog closes.
 */
using System;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Serialize;
using VectorDraw.Geometry;
using aldenor.GEO;
using aldenor.DGM;
using aldenor.DGM_VD.Properties;

namespace aldenor.DGM_VD
{
    /// <summary>
    /// Holds the edited parameters and the grid taken from them, and drives the VectorDraw document
    /// through the loader passed to the constructor.
    /// </summary>
    public class Frm_melbeVik_Massenberechnung : Form
    {
        // Die zu bearbeitenden Parameter
        private CL_melbeVik_Parameter_Massen m_clParameter;
        // Pointer auf das Parameter-Rasternetz
        private aldenorGridNet m_clGridNet;
        // Cad-Anzeige bzw. -Modifikation
        private VectorDrawDgmLoader m_clDgm;

        private GroupBox groupBox1;
        private CheckBox ChkB_AufAbtrag;
        private CheckBox ChkB_Raster;
        private GroupBox GrpB_PktOR;
        private TextBox EDT_HW_OR;
        private TextBox EDT_RW_OR;
        private Label label4;
        private Label label5;
        private Button BUT_PickOR;
        private GroupBox GrpB_PktUL;
        private TextBox EDT_Z_UL;
        private TextBox EDT_HW_UL;
        private TextBox EDT_RW_UL;
        private Label label3;
        private Label label2;
        private Label label1;
        private Button BUT_PickUL;
        private Button BUT_Stretch;
        private Button BUT_Move;
        private Button BUT_Rotation;
        private Label LBL_CountPnt;
        private TextBox EDT_TextHeight;
        private Label label9;
        private Label label11;
        private TextBox EDT_Rotation;
        private TextBox EDT_StepH;
        private TextBox EDT_StepR;
        private Label label6;
        private Label label7;
        private Label label8;
        private Button But_Help;
        private Button But_Cancel;
        private Button But_Ok;

        // aktuell ermittelter Punkt
        private Point3D m_clAktPunkt = new Point3D();

        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //-------------------------------------------------------------------------
        // Konstruktor
        //-------------------------------------------------------------------------
        public Frm_melbeVik_Massenberechnung(VectorDrawDgmLoader clDgm, CL_melbeVik_Parameter_Massen clParameter)
        {
            // The controls must exist before SetDlgItems and SetItemsMode write into them, so this
            // call comes first.
            InitializeComponent();

            m_clDgm = clDgm;
            // All later edits go to the object returned by Clone, and DefinedParameter exposes
            // that same object.
            m_clParameter = clParameter.Clone();
            // The grid is reached through the cloned parameters, so every change to m_clGridNet
            // shows up in DefinedParameter.
            m_clGridNet = m_clParameter.m_clGridNet;
            SetDlgItems();
            SetItemsMode();
        }
        /// <summary>
        /// Returns the edited copy whether the dialog ended with OK or Cancel, so the caller has to
        /// check DialogResult.
        /// </summary>
        public CL_melbeVik_Parameter_Massen DefinedParameter { get { return m_clParameter; } }

        //-------------------------------------------------------------------------
        // Anzeige der Defaults
        //-------------------------------------------------------------------------
        private void SetDlgItems()
        {
            // The point count is the product of the grid's two counts. For example, 5 columns and
            // 4 rows show 20.
            int i_CountPnt = m_clGridNet.Count_RX * m_clGridNet.Count_HY;

            ChkB_Raster.Checked = m_clParameter.m_bMitRaster;
            ChkB_AufAbtrag.Checked = m_clParameter.m_bDrawAufAbtrag;

            EDT_RW_UL.Text = m_clGridNet.Point_BottomLeft.X.ToString("F2");
            EDT_HW_UL.Text = m_clGridNet.Point_BottomLeft.Y.ToString("F2");
            // The height box shows NullValue, while GetDlgItems writes the same box into
            // Point_BottomLeft.Z.
            EDT_Z_UL.Text = m_clGridNet.NullValue.ToString("F2");
            EDT_RW_OR.Text = m_clGridNet.Point_TopRight.X.ToString("F2");
            EDT_HW_OR.Text = m_clGridNet.Point_TopRight.Y.ToString("F2");
            EDT_StepR.Text = m_clGridNet.Step_RX.ToString("F2");
            EDT_StepH.Text = m_clGridNet.Step_HY.ToString("F2");
            EDT_Rotation.Text = m_clGridNet.Rotation.ToString("F2");

            // Text height uses three decimals; all coordinates and steps use two.
            EDT_TextHeight.Text = m_clParameter.m_dTextHoehe.ToString("F3");
            LBL_CountPnt.Text = i_CountPnt.ToString();
        }

        //-------------------------------------------------------------------------
        // Anzeige Items
        //-------------------------------------------------------------------------
        private void SetItemsMode()
        {
            // Every grid-related control follows the raster flag. The fill/cut checkbox, OK,
            // Cancel and Help stay enabled either way.
            BUT_PickUL.Enabled = m_clParameter.m_bMitRaster;
            BUT_PickOR.Enabled = m_clParameter.m_bMitRaster;
            BUT_Rotation.Enabled = m_clParameter.m_bMitRaster;
            BUT_Stretch.Enabled = m_clParameter.m_bMitRaster;
            BUT_Move.Enabled = m_clParameter.m_bMitRaster;

            EDT_RW_UL.Enabled = m_clParameter.m_bMitRaster;
            EDT_HW_UL.Enabled = m_clParameter.m_bMitRaster;
            EDT_Z_UL.Enabled = m_clParameter.m_bMitRaster;
            EDT_RW_OR.Enabled = m_clParameter.m_bMitRaster;
            EDT_HW_OR.Enabled = m_clParameter.m_bMitRaster;
            EDT_StepR.Enabled = m_clParameter.m_bMitRaster;
            EDT_StepH.Enabled = m_clParameter.m_bMitRaster;
            EDT_Rotation.Enabled = m_clParameter.m_bMitRaster;
            EDT_TextHeight.Enabled = m_clParameter.m_bMitRaster;
        }

        //-------------------------------------------------------------------------
        // Parameterwerte aus Dialog holen
        //-------------------------------------------------------------------------
        private bool GetDlgItems()
        {
            // Both checkbox states are stored first. Without a raster the method returns at once,
            // so text in the disabled boxes is neither parsed nor rejected.
            m_clParameter.m_bMitRaster = ChkB_Raster.Checked;
            m_clParameter.m_bDrawAufAbtrag = ChkB_AufAbtrag.Checked;
            if (!m_clParameter.m_bMitRaster) return true;

            double d_CalcValue = 0d;

            // Fields are parsed one by one in this order, using the current culture. At the first
            // failure the method stops, so fields parsed before it are already written into the
            // grid.
            if (double.TryParse(EDT_RW_UL.Text.Trim(), out d_CalcValue) == false) return ShowInputError(EDT_RW_UL);
            m_clGridNet.Point_BottomLeft.X = d_CalcValue;
            if (double.TryParse(EDT_HW_UL.Text.Trim(), out d_CalcValue) == false) return ShowInputError(EDT_HW_UL);
            m_clGridNet.Point_BottomLeft.Y = d_CalcValue;
            if (double.TryParse(EDT_Z_UL.Text.Trim(), out d_CalcValue) == false) return ShowInputError(EDT_Z_UL);
            m_clGridNet.Point_BottomLeft.Z = d_CalcValue;

            if (double.TryParse(EDT_RW_OR.Text.Trim(), out d_CalcValue) == false) return ShowInputError(EDT_RW_OR);
            m_clGridNet.Point_TopRight.X = d_CalcValue;
            if (double.TryParse(EDT_HW_OR.Text.Trim(), out d_CalcValue) == false) return ShowInputError(EDT_HW_OR);
            m_clGridNet.Point_TopRight.Y = d_CalcValue;

            if (double.TryParse(EDT_StepR.Text.Trim(), out d_CalcValue) == false) return ShowInputError(EDT_StepR);
            m_clGridNet.Step_RX = d_CalcValue;
            // A step of zero or less is replaced by 25. For example, entering -5 stores 25, and
            // the next SetDlgItems shows 25.00.
            if (m_clGridNet.Step_RX <= 0d) m_clGridNet.Step_RX = 25d;
            if (double.TryParse(EDT_StepH.Text.Trim(), out d_CalcValue) == false) return ShowInputError(EDT_StepH);
            m_clGridNet.Step_HY = d_CalcValue;
            if (m_clGridNet.Step_HY <= 0d) m_clGridNet.Step_HY = 25d;
            if (double.TryParse(EDT_Rotation.Text.Trim(), out d_CalcValue) == false) return ShowInputError(EDT_Rotation);
            m_clGridNet.Rotation = d_CalcValue;

            // Text height is not range-checked here; But_Ok_Click rejects values of zero or less
            // when the raster is on.
            if (double.TryParse(EDT_TextHeight.Text.Trim(), out d_CalcValue) == false) return ShowInputError(EDT_TextHeight);
            m_clParameter.m_dTextHoehe = d_CalcValue;
            // Recalculates the grid only after every corner, step and rotation value has been
            // written, and before any caller reads it again.
            m_clGridNet.ElementeErmitteln();
            return true;
        }

        //-------------------------------------------------------------------------
        // Fehlermeldung anzeigen, fehlerhaftes Item aktivieren
        //-------------------------------------------------------------------------
        private bool ShowInputError(TextBox Edt_WorkItem)
        {
            // Returns false so callers can write "return ShowInputError(box)", and focuses the box
            // so the user can correct it.
            MessageBox.Show(dorvoVioRes.IDS_DGMLIB_34180, dorvoVioRes.IDS_DGM_30100);
            Edt_WorkItem.Focus();
            return false;
        }

        //-------------------------------------------------------------------------
        // Dialog ausblenden, Masterdialog anzeigen
        //-------------------------------------------------------------------------
        private void HideMe(string strPrompt)
        {
            // Hidden rather than closed, so ShowMe can bring back the same instance with its state
            // once the user has worked in the drawing.
            this.Hide();
            m_clDgm.m_clVdDocument.Prompt(strPrompt);
        }

        //-------------------------------------------------------------------------
        // Anzeige mich
        //-------------------------------------------------------------------------
        private void ShowMe()
        {
            // Focus returns input to the dialog after the document interaction.
            this.Show();
            this.Focus();
        }

        //-------------------------------------------------------------------------
        // Button 'Ok' beendet Dialog
        //-------------------------------------------------------------------------
        private void But_Ok_Click(object sender, EventArgs e)
        {
            // Invalid input leaves the dialog open; ShowInputError has already reported it.
            if (GetDlgItems() == false) return;            
            // A positive text height is required only when the raster is on; without a raster any
            // value passes.
            if (m_clParameter.m_bMitRaster && m_clParameter.m_dTextHoehe <= 0d)
            {
                MessageBox.Show(dorvoVioRes.IDS_DGM_30806, dorvoVioRes.IDS_DGM_30100);
                EDT_TextHeight.Focus();
                return;
            }

            // Setting DialogResult before Close is what the caller sees as the dialog's outcome.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        //-------------------------------------------------------------------------
        // Button 'Abbrechen' beendet Dialog
        //-------------------------------------------------------------------------
        private void But_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        //-------------------------------------------------------------------------
        // Hilfe aufrufen
        //-------------------------------------------------------------------------
        private void But_Help_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, CL_melbeVik_App.HelpFile, HelpNavigator.TableOfContents);
        }

        //-------------------------------------------------------------------------
        // Punkt holen 
        //-------------------------------------------------------------------------
        private gPoint GetPoint()
        {
            // Only on Success is the point transformed from user to world coordinates and rounded
            // to three decimals, so 12.34567 becomes 12.346. Otherwise it is returned as
            // getUserPoint left it.
            gPoint point = null;
            // CAD-Schirm freigeben
            StatusCode status = m_clDgm.m_clVdDocument.ActionUtility.getUserPoint(out point);
            // Clears the prompt that HideMe set in the document.
            m_clDgm.m_clVdDocument.Prompt(null);
            if (status == StatusCode.Success)
            {
                VectorDraw.Geometry.Matrix matrix = m_clDgm.m_clVdDocument.User2WorldMatrix;
                matrix.Transform(point);
                point.x = Math.Round(point.x, 3);
                point.y = Math.Round(point.y, 3);
                point.z = Math.Round(point.z, 3);
            }
            return point;
        }

        //------------------------------------------------------------------------
        // Punkt am bild ermitteln
        //------------------------------------------------------------------------
        private void BUT_PickUL_Click(object sender, EventArgs e)
        {
            // Saving the typed values first keeps them, because SetDlgItems below rewrites every
            // box from the grid.
            if (GetDlgItems() == false) return;            
            HideMe(dorvoVioRes.IDS_DGM_32285);
            gPoint point = GetPoint();
            ShowMe();

            // falls abgebrochen wurde, nichts tun
            if (point == null) return;
            // The bottom-left corner takes the picked height as well.
            m_clGridNet.Point_BottomLeft.Set(point.x, point.y, point.z);
            m_clGridNet.ElementeErmitteln();
            SetDlgItems();
        }
        private void BUT_PickOR_Click(object sender, EventArgs e)
        {
            if (GetDlgItems() == false) return;            
            HideMe(dorvoVioRes.IDS_DGM_32286);
            gPoint point = GetPoint();
            ShowMe();

            // falls abgebrochen wurde, nichts tun
            if (point == null) return;

            // Only X and Y of the top-right corner are taken; its Z is set to zero.
            m_clGridNet.Point_TopRight.Set(point.x, point.y, 0d);
            m_clGridNet.ElementeErmitteln();
            SetDlgItems();
        }

        //------------------------------------------------------------------------
        // Item wurde verlassen 
        //------------------------------------------------------------------------
        private void EDT_Items_Leave(object sender, EventArgs e)
        {
            if (GetDlgItems() == false) return;
            SetDlgItems();
        }

        //------------------------------------------------------------------------
        // das Netz zum Schieben anbieten
        // setzt vorraus, dass die Raster-Ecken bereits berechnet sind
        //------------------------------------------------------------------------
        private void BUT_Move_Click(object sender, EventArgs e)
        {
            if (GetDlgItems() == false) return;
            // The move's base point is the bottom-left corner, so the displacement the user gives
            // applies to that corner.
            gPoint pntP1 = new gPoint(m_clGridNet.Point_BottomLeft.X, m_clGridNet.Point_BottomLeft.Y,
                                               m_clGridNet.Point_BottomLeft.Z);

            // Cad-Netz temporär zeichnen
            m_clDgm.DrawGridBorder(m_clGridNet);
            // The selection's first element is later cast to vdPolyline, so the border drawn just
            // before has to be what Select puts into it.
            vdSelection doc_selection = m_clDgm.m_clVdDocument.Selections.Add("LastObject");
            doc_selection.Select(VectorDraw.Render.RenderSelect.SelectingMode.selPickFirst, null);

            // Nutzer auffordern
            HideMe(dorvoVioRes.IDS_DGM_32287);
            // CmdMove lets the user place the border interactively and returns whether the move
            // was completed.
            bool b_OK = m_clDgm.m_clVdDocument.CommandAction.CmdMove(doc_selection, pntP1, "USER");
            ShowMe();

            if (b_OK)
            {
                // Vertex 0 of the moved border becomes the new bottom-left corner. The top-right
                // corner is then recomputed from the unchanged counts, so size and rotation stay
                // as they were and only the position changes.
                vdPolyline ent_grid = (vdPolyline)doc_selection[0];
                // Punkt unten links
                Vertex vtx_Line = ent_grid.VertexList[0];
                m_clGridNet.Point_BottomLeft.X = vtx_Line.x;
                m_clGridNet.Point_BottomLeft.Y = vtx_Line.y;
                // Punkt oben rechts
                m_clGridNet.PunktKoordinaten(m_clGridNet.Point_TopRight, m_clGridNet.Count_RX, m_clGridNet.Count_HY);
                SetDlgItems();
            }
            // reset Canvas -> Zeichnung: CAD-Pickobjekt löschen
            m_clDgm.m_clVdDocument.CommandAction.CmdErase(doc_selection);
            m_clDgm.m_clVdDocument.Selections.RemoveItem(doc_selection);
            m_clDgm.m_clVdDocument.Redraw(true);
        }

        //------------------------------------------------------------------------
        // das Netz zum Drehen anbieten
        //------------------------------------------------------------------------
        private void BUT_Rotation_Click(object sender, EventArgs e)
        {
            if (GetDlgItems() == false) return;
            m_clDgm.DrawGridBorder(m_clGridNet);
            // The bottom-left corner is the pivot, so it keeps its coordinates through the
            // rotation.
            gPoint refWorld = new gPoint(m_clGridNet.Point_BottomLeft.X, m_clGridNet.Point_BottomLeft.Y, m_clGridNet.Point_BottomLeft.Z);
            vdSelection doc_selection = m_clDgm.m_clVdDocument.Selections.Add("LastObject");
            gPoints pntsNull = null;
            doc_selection.Select(VectorDraw.Render.RenderSelect.SelectingMode.selPickFirst, pntsNull);

            HideMe(dorvoVioRes.IDS_DGM_32287);
            // Nutzer auffordern
            bool b_OK = m_clDgm.m_clVdDocument.CommandAction.CmdRotate(doc_selection, refWorld, "USER");
            ShowMe();
            
            // wurde Rotation durchgeführt
            if( b_OK)
            {
                vdPolyline ent_grid = (vdPolyline)doc_selection[0];

                // Punkt oben rechts
                gPoint locPnt = new gPoint(ent_grid.VertexList[2].VertexPoint);
                // Vertex 2 of the rotated border is taken as the new top-right corner.
                m_clGridNet.Point_TopRight.X = locPnt[0];
                m_clGridNet.Point_TopRight.Y = locPnt[1];

                // Rotationswinkel in [gon]
                locPnt = new gPoint(ent_grid.VertexList[3].VertexPoint);
                Point3D pnt3D = new Point3D(locPnt.x, locPnt.y, 0d);
                // The new rotation is the direction from the bottom-left corner to vertex 3, as
                // aldenorGeo.Richtungswinkel returns it.
                m_clGridNet.Rotation = aldenorGeo.Richtungswinkel(m_clGridNet.Point_BottomLeft, pnt3D);

                // neue Anzeigen setzen
                SetDlgItems();
            }
            // reset Canvas -> Zeichnung: CAD-Pickobjekt löschen
            m_clDgm.m_clVdDocument.CommandAction.CmdErase(doc_selection);
            // Same cleanup as after a move: the temporary border and its selection are removed
            // even when the user cancels.
            m_clDgm.m_clVdDocument.Selections.RemoveItem(doc_selection);
            m_clDgm.m_clVdDocument.Redraw(true);
        }

        //------------------------------------------------------------------------
        // Netzausdehnung im CAD-Schirm definieren, fire Event OnActionDraw
        //------------------------------------------------------------------------
        private void VdDocument_OnActionDraw(object sender, object action, bool isHideMode, ref bool cancel)
        {
            gPoint pntP1, pntP2;
            // Only the reference-point action started by BUT_Stretch_Click is drawn over; any
            // other action returns without drawing.
            if (action is ActionGetRefPoint == false) return;
            BaseAction actionBase = action as BaseAction;
            pntP1 = actionBase.ReferencePoint;
            pntP2 = actionBase.OrthoPoint;

            // Aktuallisierung des Rasternetzes
            vdRect vdRectAnzeige = new vdRect();
            // The rectangle takes the document's defaults, but this method only draws it into the
            // action's render as a rubber band.
            vdRectAnzeige.SetUnRegisterDocument(m_clDgm.m_clVdDocument);
            vdRectAnzeige.setDocumentDefaults();

            // Records the cursor position on each redraw. BUT_Stretch_Click uses the last value
            // recorded as the new top-right corner.
            m_clAktPunkt.Set(pntP2.x, pntP2.y, pntP2.z);

            // Einfügepunkt ist immer Punkt UL
            vdRectAnzeige.InsertionPoint = new gPoint(m_clGridNet.Point_BottomLeft.X, m_clGridNet.Point_BottomLeft.Y, m_clGridNet.Point_BottomLeft.Z);

            // für VectorDraw gilt: X = nach rechts, Y = nach oben
            double dSinus = Math.Sin(m_clGridNet.RadMathRotation);
            double dCosinus = Math.Cos(m_clGridNet.RadMathRotation);

            // Drehungg umkehren ...
            double dDeltaX = pntP2.x - m_clGridNet.Point_BottomLeft.X;
            double dDeltaY = pntP2.y - m_clGridNet.Point_BottomLeft.Y;

            // ... und Breite und Höhe zuweisen
            vdRectAnzeige.Width = dDeltaX * dCosinus + dDeltaY * dSinus;
            vdRectAnzeige.Height = dDeltaY * dCosinus - dDeltaX * dSinus;
            // The rectangle is then drawn with the grid's rotation, so it lines up with the
            // rotated grid axes.
            vdRectAnzeige.Rotation = m_clGridNet.RadMathRotation;

            // Attribut zuweisen und zeichnen
            vdRectAnzeige.PenColor = new vdColor(System.Drawing.Color.Red);
            vdRectAnzeige.Draw(actionBase.Render);
        }
        //------------------------------------------------------------------------
        // das Netz zum Ziehen anbieten
        // setzt vorraus, dass die Raster-Ecken bereits berechnet sind
        //------------------------------------------------------------------------
        private void BUT_Stretch_Click(object sender, EventArgs e)
        {
            if (GetDlgItems() == false) return;
            m_clDgm.DrawGridBorder(m_clGridNet);
            gPoint pntWorld = new gPoint(m_clGridNet.Point_BottomLeft.X, m_clGridNet.Point_BottomLeft.Y,
                                               m_clGridNet.Point_BottomLeft.Z);
            gPoint pntLTemp = new gPoint();
            gPoints pntsNull = null;
            vdSelection doc_selection = m_clDgm.m_clVdDocument.Selections.Add("LastObject");
            doc_selection.Select(VectorDraw.Render.RenderSelect.SelectingMode.selPickFirst, pntsNull);

            // Nutzer auffordern
            HideMe(dorvoVioRes.IDS_DGM_32287);

            // Beim ActionDraw wird das Rechteck angezeigt und der aktuelle Punkt ermittelt
            m_clDgm.m_clVdDocument.OnActionDraw += VdDocument_OnActionDraw;
            // The reference point is the bottom-left corner, so the rubber band is always anchored
            // there.
            StatusCode status = m_clDgm.m_clVdDocument.ActionUtility.getUserRefPoint(pntWorld, out pntLTemp);
            m_clDgm.m_clVdDocument.OnActionDraw -= VdDocument_OnActionDraw;
            ShowMe();

            if (status == StatusCode.Success)
            {
                // Netz-Ausdehnung anpassen
                m_clGridNet.Set_PointOR(m_clAktPunkt);
                m_clGridNet.ElementeErmitteln();
                SetDlgItems();
            }
            // reset Canvas -> Zeichnung: CAD-Pickobjekt löschen
            m_clDgm.m_clVdDocument.CommandAction.CmdErase(doc_selection);
            // The temporary border and its selection are removed whether or not the stretch
            // succeeded.
            m_clDgm.m_clVdDocument.Selections.RemoveItem(doc_selection);
            m_clDgm.m_clVdDocument.Redraw(true);
        }
        private void ChkB_Raster_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the flag at once so SetItemsMode can switch the controls without waiting for
            // GetDlgItems.
            m_clParameter.m_bMitRaster = ChkB_Raster.Checked;
            SetItemsMode();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Leave handlers are wired to the coordinate, step and rotation boxes but
        /// not to the text height box, which is read only through GetDlgItems. AcceptButton and
        /// CancelButton map Enter and Escape to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.ChkB_AufAbtrag = new CheckBox();
            this.ChkB_Raster = new CheckBox();
            this.GrpB_PktOR = new GroupBox();
            this.EDT_HW_OR = new TextBox();
            this.EDT_RW_OR = new TextBox();
            this.label4 = new Label();
            this.label5 = new Label();
            this.BUT_PickOR = new Button();
            this.GrpB_PktUL = new GroupBox();
            this.EDT_Z_UL = new TextBox();
            this.EDT_HW_UL = new TextBox();
            this.EDT_RW_UL = new TextBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.BUT_PickUL = new Button();
            this.BUT_Stretch = new Button();
            this.BUT_Move = new Button();
            this.BUT_Rotation = new Button();
            this.LBL_CountPnt = new Label();
            this.EDT_TextHeight = new TextBox();
            this.label9 = new Label();
            this.label11 = new Label();
            this.EDT_Rotation = new TextBox();
            this.EDT_StepH = new TextBox();
            this.EDT_StepR = new TextBox();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.But_Help = new Button();
            this.But_Cancel = new Button();
            this.But_Ok = new Button();
            this.groupBox1.SuspendLayout();
            this.GrpB_PktOR.SuspendLayout();
            this.GrpB_PktUL.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ChkB_AufAbtrag);
            this.groupBox1.Controls.Add(this.ChkB_Raster);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(472, 53);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // ChkB_AufAbtrag
            // 
            this.ChkB_AufAbtrag.AutoSize = true;
            this.ChkB_AufAbtrag.Location = new System.Drawing.Point(266, 22);
            this.ChkB_AufAbtrag.Name = "ChkB_AufAbtrag";
            this.ChkB_AufAbtrag.Size = new System.Drawing.Size(133, 17);
            this.ChkB_AufAbtrag.TabIndex = 1;
            this.ChkB_AufAbtrag.Text = "Auf-/Abträge anzeigen";
            this.ChkB_AufAbtrag.UseVisualStyleBackColor = true;
            // 
            // ChkB_Raster
            // 
            this.ChkB_Raster.AutoSize = true;
            this.ChkB_Raster.Location = new System.Drawing.Point(20, 22);
            this.ChkB_Raster.Name = "ChkB_Raster";
            this.ChkB_Raster.Size = new System.Drawing.Size(133, 17);
            this.ChkB_Raster.TabIndex = 0;
            this.ChkB_Raster.Text = "Berechnung für Raster";
            this.ChkB_Raster.UseVisualStyleBackColor = true;
            this.ChkB_Raster.CheckedChanged += new EventHandler(this.ChkB_Raster_CheckedChanged);
            // 
            // GrpB_PktOR
            // 
            this.GrpB_PktOR.Controls.Add(this.EDT_HW_OR);
            this.GrpB_PktOR.Controls.Add(this.EDT_RW_OR);
            this.GrpB_PktOR.Controls.Add(this.label4);
            this.GrpB_PktOR.Controls.Add(this.label5);
            this.GrpB_PktOR.Controls.Add(this.BUT_PickOR);
            this.GrpB_PktOR.Location = new System.Drawing.Point(262, 81);
            this.GrpB_PktOR.Name = "GrpB_PktOR";
            this.GrpB_PktOR.Size = new System.Drawing.Size(222, 147);
            this.GrpB_PktOR.TabIndex = 3;
            this.GrpB_PktOR.TabStop = false;
            this.GrpB_PktOR.Text = "Punkt oben rechts";
            // 
            // EDT_HW_OR
            // 
            this.EDT_HW_OR.Location = new System.Drawing.Point(115, 86);
            this.EDT_HW_OR.Name = "EDT_HW_OR";
            this.EDT_HW_OR.Size = new System.Drawing.Size(85, 20);
            this.EDT_HW_OR.TabIndex = 4;
            this.EDT_HW_OR.Leave += new EventHandler(this.EDT_Items_Leave);
            // 
            // EDT_RW_OR
            // 
            this.EDT_RW_OR.Location = new System.Drawing.Point(115, 60);
            this.EDT_RW_OR.Name = "EDT_RW_OR";
            this.EDT_RW_OR.Size = new System.Drawing.Size(85, 20);
            this.EDT_RW_OR.TabIndex = 2;
            this.EDT_RW_OR.Leave += new EventHandler(this.EDT_Items_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Hochwert [m]:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Rechtswert [m]:";
            // 
            // BUT_PickOR
            // 
            this.BUT_PickOR.Location = new System.Drawing.Point(27, 28);
            this.BUT_PickOR.Name = "BUT_PickOR";
            this.BUT_PickOR.Size = new System.Drawing.Size(166, 23);
            this.BUT_PickOR.TabIndex = 0;
            this.BUT_PickOR.Text = "Picken ...";
            this.BUT_PickOR.UseVisualStyleBackColor = true;
            this.BUT_PickOR.Click += new EventHandler(this.BUT_PickOR_Click);
            // 
            // GrpB_PktUL
            // 
            this.GrpB_PktUL.Controls.Add(this.EDT_Z_UL);
            this.GrpB_PktUL.Controls.Add(this.EDT_HW_UL);
            this.GrpB_PktUL.Controls.Add(this.EDT_RW_UL);
            this.GrpB_PktUL.Controls.Add(this.label3);
            this.GrpB_PktUL.Controls.Add(this.label2);
            this.GrpB_PktUL.Controls.Add(this.label1);
            this.GrpB_PktUL.Controls.Add(this.BUT_PickUL);
            this.GrpB_PktUL.Location = new System.Drawing.Point(12, 81);
            this.GrpB_PktUL.Name = "GrpB_PktUL";
            this.GrpB_PktUL.Size = new System.Drawing.Size(222, 147);
            this.GrpB_PktUL.TabIndex = 2;
            this.GrpB_PktUL.TabStop = false;
            this.GrpB_PktUL.Text = "Punkt unten links";
            // 
            // EDT_Z_UL
            // 
            this.EDT_Z_UL.Location = new System.Drawing.Point(119, 111);
            this.EDT_Z_UL.Name = "EDT_Z_UL";
            this.EDT_Z_UL.Size = new System.Drawing.Size(85, 20);
            this.EDT_Z_UL.TabIndex = 6;
            this.EDT_Z_UL.Leave += new EventHandler(this.EDT_Items_Leave);
            // 
            // EDT_HW_UL
            // 
            this.EDT_HW_UL.Location = new System.Drawing.Point(119, 86);
            this.EDT_HW_UL.Name = "EDT_HW_UL";
            this.EDT_HW_UL.Size = new System.Drawing.Size(85, 20);
            this.EDT_HW_UL.TabIndex = 4;
            this.EDT_HW_UL.Leave += new EventHandler(this.EDT_Items_Leave);
            // 
            // EDT_RW_UL
            // 
            this.EDT_RW_UL.Location = new System.Drawing.Point(119, 62);
            this.EDT_RW_UL.Name = "EDT_RW_UL";
            this.EDT_RW_UL.Size = new System.Drawing.Size(85, 20);
            this.EDT_RW_UL.TabIndex = 2;
            this.EDT_RW_UL.Leave += new EventHandler(this.EDT_Items_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Höhe NN [m]:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Hochwert [m]:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Rechtswert [m]:";
            // 
            // BUT_PickUL
            // 
            this.BUT_PickUL.Location = new System.Drawing.Point(28, 28);
            this.BUT_PickUL.Name = "BUT_PickUL";
            this.BUT_PickUL.Size = new System.Drawing.Size(166, 23);
            this.BUT_PickUL.TabIndex = 0;
            this.BUT_PickUL.Text = "Picken ...";
            this.BUT_PickUL.UseVisualStyleBackColor = true;
            this.BUT_PickUL.Click += new EventHandler(this.BUT_PickUL_Click);
            // 
            // BUT_Stretch
            // 
            this.BUT_Stretch.Location = new System.Drawing.Point(251, 331);
            this.BUT_Stretch.Name = "BUT_Stretch";
            this.BUT_Stretch.Size = new System.Drawing.Size(111, 23);
            this.BUT_Stretch.TabIndex = 30;
            this.BUT_Stretch.Text = "Ziehen";
            this.BUT_Stretch.UseVisualStyleBackColor = true;
            this.BUT_Stretch.Click += new EventHandler(this.BUT_Stretch_Click);
            // 
            // BUT_Move
            // 
            this.BUT_Move.Location = new System.Drawing.Point(134, 331);
            this.BUT_Move.Name = "BUT_Move";
            this.BUT_Move.Size = new System.Drawing.Size(111, 23);
            this.BUT_Move.TabIndex = 29;
            this.BUT_Move.Text = "Schieben";
            this.BUT_Move.UseVisualStyleBackColor = true;
            this.BUT_Move.Click += new EventHandler(this.BUT_Move_Click);
            // 
            // BUT_Rotation
            // 
            this.BUT_Rotation.Location = new System.Drawing.Point(15, 331);
            this.BUT_Rotation.Name = "BUT_Rotation";
            this.BUT_Rotation.Size = new System.Drawing.Size(111, 23);
            this.BUT_Rotation.TabIndex = 28;
            this.BUT_Rotation.Text = "Drehen";
            this.BUT_Rotation.UseVisualStyleBackColor = true;
            this.BUT_Rotation.Click += new EventHandler(this.BUT_Rotation_Click);
            // 
            // LBL_CountPnt
            // 
            this.LBL_CountPnt.AutoSize = true;
            this.LBL_CountPnt.Location = new System.Drawing.Point(374, 243);
            this.LBL_CountPnt.Name = "LBL_CountPnt";
            this.LBL_CountPnt.Size = new System.Drawing.Size(41, 13);
            this.LBL_CountPnt.TabIndex = 35;
            this.LBL_CountPnt.Text = "label12";
            // 
            // EDT_TextHeight
            // 
            this.EDT_TextHeight.Location = new System.Drawing.Point(377, 263);
            this.EDT_TextHeight.Name = "EDT_TextHeight";
            this.EDT_TextHeight.Size = new System.Drawing.Size(82, 20);
            this.EDT_TextHeight.TabIndex = 27;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(275, 243);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(79, 13);
            this.label9.TabIndex = 34;
            this.label9.Text = "Anzahl Punkte:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(275, 266);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(67, 13);
            this.label11.TabIndex = 26;
            this.label11.Text = "Schriftgröße:";
            // 
            // EDT_Rotation
            // 
            this.EDT_Rotation.Location = new System.Drawing.Point(134, 292);
            this.EDT_Rotation.Name = "EDT_Rotation";
            this.EDT_Rotation.Size = new System.Drawing.Size(82, 20);
            this.EDT_Rotation.TabIndex = 25;
            this.EDT_Rotation.Leave += new EventHandler(this.EDT_Items_Leave);
            // 
            // EDT_StepH
            // 
            this.EDT_StepH.Location = new System.Drawing.Point(134, 267);
            this.EDT_StepH.Name = "EDT_StepH";
            this.EDT_StepH.Size = new System.Drawing.Size(82, 20);
            this.EDT_StepH.TabIndex = 23;
            this.EDT_StepH.Leave += new EventHandler(this.EDT_Items_Leave);
            // 
            // EDT_StepR
            // 
            this.EDT_StepR.Location = new System.Drawing.Point(134, 243);
            this.EDT_StepR.Name = "EDT_StepR";
            this.EDT_StepR.Size = new System.Drawing.Size(82, 20);
            this.EDT_StepR.TabIndex = 21;
            this.EDT_StepR.Leave += new EventHandler(this.EDT_Items_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(29, 295);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 24;
            this.label6.Text = "Richtung [gon]:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(29, 270);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 13);
            this.label7.TabIndex = 22;
            this.label7.Text = "Schrittweite (H) [m]:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(29, 246);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(99, 13);
            this.label8.TabIndex = 20;
            this.label8.Text = "Schrittweite (R) [m]:";
            // 
            // But_Help
            // 
            this.But_Help.Location = new System.Drawing.Point(409, 377);
            this.But_Help.Name = "But_Help";
            this.But_Help.Size = new System.Drawing.Size(75, 23);
            this.But_Help.TabIndex = 33;
            this.But_Help.Text = "Hilfe";
            this.But_Help.UseVisualStyleBackColor = true;
            this.But_Help.Click += new EventHandler(this.But_Help_Click);
            // 
            // But_Cancel
            // 
            this.But_Cancel.Location = new System.Drawing.Point(326, 377);
            this.But_Cancel.Name = "But_Cancel";
            this.But_Cancel.Size = new System.Drawing.Size(75, 23);
            this.But_Cancel.TabIndex = 32;
            this.But_Cancel.Text = "Abbrechen";
            this.But_Cancel.UseVisualStyleBackColor = true;
            this.But_Cancel.Click += new EventHandler(this.But_Cancel_Click);
            // 
            // But_Ok
            // 
            this.But_Ok.Location = new System.Drawing.Point(240, 377);
            this.But_Ok.Name = "But_Ok";
            this.But_Ok.Size = new System.Drawing.Size(75, 23);
            this.But_Ok.TabIndex = 31;
            this.But_Ok.Text = "OK";
            this.But_Ok.UseVisualStyleBackColor = true;
            this.But_Ok.Click += new EventHandler(this.But_Ok_Click);
            // 
            // Frm_melbeVik_Massenberechnung
            // 
            this.AcceptButton = this.But_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.But_Cancel;
            this.ClientSize = new System.Drawing.Size(499, 412);
            this.Controls.Add(this.BUT_Stretch);
            this.Controls.Add(this.BUT_Move);
            this.Controls.Add(this.BUT_Rotation);
            this.Controls.Add(this.LBL_CountPnt);
            this.Controls.Add(this.EDT_TextHeight);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.EDT_Rotation);
            this.Controls.Add(this.EDT_StepH);
            this.Controls.Add(this.EDT_StepR);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.But_Help);
            this.Controls.Add(this.But_Cancel);
            this.Controls.Add(this.But_Ok);
            this.Controls.Add(this.GrpB_PktOR);
            this.Controls.Add(this.GrpB_PktUL);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_melbeVik_Massenberechnung";
            this.Text = "melbeVik - Massenberechnung";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.GrpB_PktOR.ResumeLayout(false);
            this.GrpB_PktOR.PerformLayout();
            this.GrpB_PktUL.ResumeLayout(false);
            this.GrpB_PktUL.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
