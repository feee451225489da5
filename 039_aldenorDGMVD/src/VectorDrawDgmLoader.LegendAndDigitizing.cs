/*
 * Removes contour-line entities layer by layer, runs the contour-creation dialog loop and draws a
 * rotated colour-scale legend. It also fills out-of-range heights along a 3D polyline by linear
 * interpolation, drives command-line digitizing of height points and 3D polylines, and joins two
 * open 3D polylines. The contour part works on the DelLayer marks of the styles in
 * Application.Contours: Dlg_DelIsoLayer asks what to remove, DelIsoLayer drops entities and clears
 * the marks, and Action_CreateContourLines calls both before each CreateContourLines run. The
 * digitizing commands share the current layer, point symbol, scale and height fields, so a value
 * set in one command or dialog carries over to the next. Prompts are set on m_clVdDocument and
 * cleared with Prompt(null) right after the user's answer comes back.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using aldenor.VDRAW;
using aldenor.GEO;
using aldenor.DGM;

namespace aldenor.DGM_VD
{
    // ===================================================================================================================
    // VectorDrawDgmLoader 
    // Klasse zur Visualisierung eines digitalen Geländemodells auf der Basis von aldenor.DGM.DgmBase
    // ===================================================================================================================
    public partial class VectorDrawDgmLoader : DgmBase
    {
        #region Isolinien löschen wird hier gebraucht, weil eher die Visualisierung
        /// <summary>
        /// Removes contour entities (DGM_XDKZ_ISO, plus DGM_XDKZ_ISOTXT when eWhatToDelete is all)
        /// from the layers of marked styles and clears the marks. Several styles may share one
        /// FullLayer, so once a layer is dropped the marks of the other styles on it are cleared
        /// and that layer is handled only once.
        /// </summary>
        public void DelIsoLayer(eDgmDelLayer eWhichLayer, eDgmDelLayerItems eWhatToDelete)
        {
            double dContour = 0.0;
            CL_melbeVik_ContourStyle clStyle = null;

            switch (eWhichLayer)
            {
                case eDgmDelLayer.all:
                    // Walks the styles by index; the inner loop only needs to clear later styles,
                    // since earlier ones have already been visited.
                    for (int i = 0; i < Application.Contours.Count; i++)
                    {
                        if (Application.Contours[i].DelLayer == false)
                            continue;
                        DropOnLayer(Application.Contours[i].FullLayer, DGM_XDKZ_ISO, eWhatToDelete);
                        if (eWhatToDelete == eDgmDelLayerItems.all)
                            DropOnLayer(Application.Contours[i].FullLayer, DGM_XDKZ_ISOTXT, eWhatToDelete);
                        Application.Contours[i].DelLayer = false;
                        // jetzt alle Contours mit dem gleichen Layer ausschalten
                        for (int ii = i + 1; ii < Application.Contours.Count; ii++)
                        {
                            if (Application.Contours[ii].FullLayer.Equals(Application.Contours[i].FullLayer))
                                Application.Contours[ii].DelLayer = false;
                        }
                    }
                    break;

                case eDgmDelLayer.tmp_markedOnly:
                    // Visits only the levels MinContour, MinContour + Step, … up to MaxContour and
                    // looks up the style for each; e.g. Min 100, Max 110, Step 5 checks 100, 105
                    // and 110.
                    dContour = Application.Contours.MinContour;
                    while (dContour <= Application.Contours.MaxContour)
                    {
                        clStyle = Application.Contours.GetStyle(dContour);
                        if (clStyle != null && clStyle.DelLayer)
                        {
                            DropOnLayer(clStyle.FullLayer, DGM_XDKZ_ISO, eWhatToDelete);
                            if (eWhatToDelete == eDgmDelLayerItems.all)
                                DropOnLayer(clStyle.FullLayer, DGM_XDKZ_ISOTXT, eWhatToDelete);
                            clStyle.DelLayer = false;
                            // jetzt alle Contours mit dem gleichen Layer ausschalten
                            for (int ii = 0; ii < Application.Contours.Count; ii++)
                            {
                                if (Application.Contours[ii].FullLayer.Equals(clStyle.FullLayer))
                                    Application.Contours[ii].DelLayer = false;
                            }
                        }
                        dContour = dContour + Application.Contours.Step;
                    }
                    break;

                case eDgmDelLayer.reset:
                    // Clears all marks without dropping any entities.
                    for (int i = 0; i < Application.Contours.Count; i++)
                        Application.Contours[i].DelLayer = false;
                    break;
            }
        }

        /// <summary>
        /// Maps the result of Prepare_DelIsoLayer: None becomes Cancel, and No becomes OK without
        /// showing a dialog or deleting anything. Any other result opens the deletion dialog, and
        /// only OK there passes its layer and item choices on to DelIsoLayer. Cancelling the dialog
        /// returns Cancel and leaves the marks as they are.
        /// </summary>
        public DialogResult Dlg_DelIsoLayer()
        {
            DialogResult eResult = Prepare_DelIsoLayer(); // prüfen, ob Layer gelöscht werden sollen
            if (eResult == DialogResult.None)
                return DialogResult.Cancel;
            else if (eResult == DialogResult.No)
                return DialogResult.OK;

            Frm_melbeVik_DelLayerIso clFrm = new Frm_melbeVik_DelLayerIso();
            if (clFrm.ShowDialog() != DialogResult.OK)
                return DialogResult.Cancel;

            DelIsoLayer(clFrm.DelLayer, clFrm.DelLayerItems);

            return DialogResult.OK;	// alles O.K., Erase erfolgt
        }
        #endregion

        #region Aktion: Isolinien erstellen
        /// <summary>
        /// Berechnung von Isolinien und Anzeige auf dem Bildschirm
        /// </summary>
        /// <param name="csLayer">Vorgabe des Arbeitslayern (kann auch String.Empty sein)</param>
        public bool Action_CreateContourLines(string csLayer)
        {
            DialogResult eResult = DialogResult.None;
            Frm_melbeVik_Isolinien pForm = new Frm_melbeVik_Isolinien(this, E_melbeVik_DlgColor.ShowBoth);

            // Each round shows the contour dialog, lets the user remove old contour layers and
            // draws a new set. Leaving the contour dialog without OK, or a Cancel from the
            // deletion step, ends the loop; answering Yes to the message box starts another round.
            do
            {
                if (pForm.ShowDialog() != DialogResult.OK)
                    break;

                eResult = Dlg_DelIsoLayer();
                if (eResult == DialogResult.Cancel)
                    break;

                CreateContourLines();
                eResult = MessageBox.Show(Properties.dorvoVioRes.IDS_DGM_32460, Properties.dorvoVioRes.IDS_DGM_30102, MessageBoxButtons.YesNo);
                // Schleife wiederholen, wenn ein weiterer Isolinienzug visualisiert werden soll
            } while (eResult == DialogResult.Yes);

            // The result is true however the loop ended.
            return true;
        }
        #endregion

        #region Aktion: draw ColorScale
        /// <summary>
        /// Visualisierung des Farbenleitplanes für die Farbinterpolationsschnittpunkte
        /// </summary>
        public static void DrawLegend_ColorScale(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, CL_melbeVik_ColorScale clColorScale, string csHeader, Point3D clPointBottomLeft,
            double dTextHeight, string csLayer, double dRotationMathRad)

        {
            // Layout is measured in text heights. Everything is first placed unrotated relative to
            // clPointBottomLeft and then turned about that point by dRotationMathRad; text gets
            // the same angle.
            double dHeight = 2.0 * dTextHeight;
            double dWidth = 10.0 * dTextHeight;
            double dTextWidth = 0.0;

            string cs = string.Empty;
            // Row pitch: each scale entry takes 1.5 text heights vertically.
            double dTextDistV = dTextHeight * 1.5;

            // The widest value, formatted with two decimals and measured with the drawing's text
            // metrics, sets the width of the value column.
            for (int i = 0; i < clColorScale.Count; i++)
            {
                cs = string.Format("{0:F2}", clColorScale[i].Value);
                dTextWidth = Math.Max(dTextWidth, CL_aldenorVDRAW.GetStringLength(clVdDocument, cs, dTextHeight));
            }
            // Horizontally: 1 margin, 2 swatch, 1.5 to the centred sign, 1.5 to the value column,
            // the value width, 1 margin. Vertically: 1.5 per row after the first plus 3, and 1.5
            // more with a header. Example: text height 1, three entries and widest value 4 give a
            // frame 11 wide and 6 tall, or 7.5 tall with a header.
            dWidth = dTextWidth + (7.0 * dTextHeight);
            // An empty scale still gives a frame 7 text heights wide and 1.5 tall (3 with a
            // header).
            dHeight = (clColorScale.Count - 1) * dTextDistV + (3.0 * dTextHeight);

            if (!string.IsNullOrEmpty(csHeader))
                dHeight += dTextDistV;

            Point3D[] pt = new Point3D[4];
            Point3D[] ptRot = new Point3D[4];

            Point3D clPtTxt1 = new Point3D();
            Point3D clPtTxt2 = new Point3D();
            Point3D clTxtOrg = new Point3D();
            Point3D clTxtOrg1 = new Point3D();

            // transformation RotationsPoint 
            Point3D clRefPt = new Point3D(clPointBottomLeft);

            // Contur des Farbstreifens
            pt[0] = new Point3D(clPointBottomLeft);
            pt[1] = new Point3D(clPointBottomLeft.X + dWidth, clPointBottomLeft.Y, clPointBottomLeft.Z);
            pt[2] = new Point3D(clPointBottomLeft.X + dWidth, clPointBottomLeft.Y + dHeight, clPointBottomLeft.Z);
            pt[3] = new Point3D(clPointBottomLeft.X, clPointBottomLeft.Y + dHeight, clPointBottomLeft.Z);

            ptRot[0] = new Point3D();
            ptRot[1] = new Point3D();
            ptRot[2] = new Point3D();
            ptRot[3] = new Point3D();

            // rotation and translation
            aldenorGeo.Rotate(pt[1], clRefPt, dRotationMathRad);
            // Corners are turned in place about the bottom-left point, which is pt[0] itself, so
            // pt[0] needs no rotation.
            aldenorGeo.Rotate(pt[2], clRefPt, dRotationMathRad);
            aldenorGeo.Rotate(pt[3], clRefPt, dRotationMathRad);

            // Closed black outline of the whole legend.
            CL_aldenorVDRAW.CreatePolyline2D(clVdDocument, pt, 0, 4, clPointBottomLeft.Z, VectorDraw.Professional.Constants.VdConstSplineFlag.SFlagSTANDARD,
                true, 0.0, csLayer, System.Drawing.Color.Black, null);

            // jetzt den inneren Text und Farbbalken erstellen
            // Left, Bottom muß anders gesetzt sein wegen der dann folgenden Schleife
            pt[0].X = pt[0].X + dTextHeight;
            // The swatch starts one text height right and half a text height below the frame
            // bottom. The row loop raises it by 1.5 before drawing, so the lowest row sits one
            // text height above the frame bottom.
            pt[0].Y = pt[0].Y - (0.5 * dTextHeight);

            // The swatch is two text heights wide and one tall; pt[1] to pt[3] get fresh X and Y
            // here, which discards their rotated outline values.
            pt[1].X = pt[0].X + (2.0 * dTextHeight);
            pt[1].Y = pt[0].Y;

            pt[2].X = pt[1].X;
            pt[2].Y = pt[1].Y + dTextHeight;

            pt[3].X = pt[0].X;
            pt[3].Y = pt[2].Y;

            // Anchors for the centred comparison sign and the right-justified value, both on the
            // swatch baseline.
            clPtTxt1.Set(pt[1].X + (1.5 * dTextHeight), pt[0].Y, pt[0].Z);
            clPtTxt2.Set(pt[1].X + (3.0 * dTextHeight) + dTextWidth, pt[0].Y, pt[0].Z);

            // Draws from the last entry upward, so the last entry ends up at the bottom and entry
            // 0 at the top. The working points are only shifted; each row rotates copies (ptRot,
            // clTxtOrg, clTxtOrg1), so the rotation is never applied twice.
            for (int i = clColorScale.Count - 1; i >= 0; i--)
            {
                for (int j = 0; j < 4; j++)
                {
                    pt[j].Y = pt[j].Y + dTextDistV;
                    ptRot[j].Set(pt[j]);
                    aldenorGeo.Rotate(ptRot[j], clRefPt, dRotationMathRad);
                }

                clPtTxt1.Y = clPtTxt1.Y + dTextDistV;
                clPtTxt2.Y = clPtTxt2.Y + dTextDistV;

                clTxtOrg.Set(clPtTxt1);
                clTxtOrg1.Set(clPtTxt2);

                // hier jetzt rotation
                aldenorGeo.Rotate(clTxtOrg, clRefPt, dRotationMathRad);
                aldenorGeo.Rotate(clTxtOrg1, clRefPt, dRotationMathRad);

                CL_aldenorVDRAW.CreatePolyline2D(clVdDocument, ptRot, 0, 4, clPointBottomLeft.Z, VectorDraw.Professional.Constants.VdConstSplineFlag.SFlagSTANDARD,
                    true, VectorDraw.Professional.Constants.VdConstFill.vdFillModeSolid, 0.0, csLayer, clColorScale[i].Color.SysColor, null);
                cs = (clColorScale[i].IsGreaterEqualItem == true) ? ">=" : "<";
                CL_aldenorVDRAW.CreateText(clVdDocument, clTxtOrg, cs, VectorDraw.Professional.Constants.VdConstVerJust.vdVerBaseLine,
                    VectorDraw.Professional.Constants.VdConstHorJust.vdHorCenter, dTextHeight, dRotationMathRad, csLayer, Color.Black, null);  // horjust center 
                cs = string.Format("{0:F2}", clColorScale[i].Value);
                CL_aldenorVDRAW.CreateText(clVdDocument, clTxtOrg1, cs, VectorDraw.Professional.Constants.VdConstVerJust.vdVerBaseLine,
                    VectorDraw.Professional.Constants.VdConstHorJust.vdHorRight, dTextHeight, dRotationMathRad, csLayer, Color.Black, null);
            }
            // The header sits one row pitch above the top swatch, left-aligned with it; e.g. with
            // text height 1 and three entries its baseline is 5.5 above the frame bottom, one
            // below the 7.5 frame top.
            if (!string.IsNullOrEmpty(csHeader))
            {
                pt[0].Y = pt[0].Y + dTextDistV;
                ptRot[0].Set(pt[0]);
                aldenorGeo.Rotate(ptRot[0], clRefPt, dRotationMathRad);
                CL_aldenorVDRAW.CreateText(clVdDocument, ptRot[0], csHeader, VectorDraw.Professional.Constants.VdConstVerJust.vdVerBaseLine,
                    VectorDraw.Professional.Constants.VdConstHorJust.vdHorLeft, dTextHeight, dRotationMathRad, csLayer, Color.Black, null);
            }
        }

        /// <summary>
        /// Asks for the legend's bottom-left point with p_csPrompt and draws only when the pick
        /// returns Succedded; any other status draws nothing.
        /// </summary>
        public static void DrawLegend_ColorScaleDialog(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, CL_melbeVik_ColorScale clColorScale, string csHeader,
           double dTextHeight, string csLayer, double dRotationMathRad, string p_csPrompt)
        {
            VectorDraw.Geometry.gPoint clRefPt = new VectorDraw.Geometry.gPoint();
            VectorDraw.Actions.StatusCode eStat = CL_aldenorVDRAW.GetPoint(clVdDocument, out clRefPt, p_csPrompt);

            if (eStat == VectorDraw.Actions.StatusCode.Succedded)
            {
                Point3D pt = new Point3D(clRefPt.x, clRefPt.y, clRefPt.z);
                DrawLegend_ColorScale(clVdDocument, clColorScale, csHeader, pt, dTextHeight, csLayer, dRotationMathRad);
            }
        }
        #endregion Aktion: Draw ColorScale

        #region Aktion: Höhen prüfen und ggf. auf Mindest- bzw Maximalhöhe korrigieren
        /// <summary>
        /// Replaces heights outside [dMinHoehe, dMaxHoehe] by linear interpolation over 2D length,
        /// from the last valid point before a run to the first valid point after it. Example: x 0,
        /// 10, 20, 30 with Z 100, -999, -999, 130 and range 0..1000 gives Z 110 and 120 for the two
        /// middle points.
        /// </summary>
        private void InterpoliereUndefHoehen(PolyLine3D clPolyPunkte, double dMinHoehe, double dMaxHoehe)
        {
            int i, j;
            double dSumDist, dScale;
            dSumDist = 0.0;

            // Each pass handles one run of out-of-range points and resumes at its end anchor j.
            for (i = 0; i < clPolyPunkte.Count; i = j)
            {
                // Suche bis zum ersten Punkt, der zu interpolieren ist
                while (i < clPolyPunkte.Count - 1 && clPolyPunkte[i].Z >= dMinHoehe && clPolyPunkte[i].Z <= dMaxHoehe)
                    i++;
                // Reaching the last index ends the method, so the last point's height is never
                // changed, even when it is out of range.
                if (i == clPolyPunkte.Count - 1)
                    return;   // alle Punkte sind O.K.

                j = i + 1;
                while (j <= clPolyPunkte.Count - 1 && (clPolyPunkte[j].Z < dMinHoehe || clPolyPunkte[j].Z > dMaxHoehe)
                    )
                    j++;
                // A run that reaches the end is interpolated towards the last point's own height.
                if (j == clPolyPunkte.Count)
                    j--;

                // An out-of-range first point has no predecessor, so it is kept and used as the
                // start anchor, and the run begins at index 1.
                if (i == 0)
                    i++;    // Kennzeichen, daß erstmals nach dem letzten Kotenoffsetpunkt mit i > 0 gesucht wird
                            // jetzt abzählen
                dSumDist = 0.0;
                for (int k = i; k <= j; k++)
                    dSumDist = dSumDist + clPolyPunkte[k - 1].Distance2D(clPolyPunkte[k]);
                // A zero total length (all run points on one spot in plan) leaves the run
                // unchanged.
                if (!(dSumDist == 0.0))
                {
                    double dZist = clPolyPunkte[j].Z - clPolyPunkte[i - 1].Z;
                    dScale = 0.0;

                    // Only points before j change; j itself is the end anchor.
                    for (int k = i; k < j; k++)
                    {
                        dScale += clPolyPunkte[k - 1].Distance2D(clPolyPunkte[k]);
                        clPolyPunkte[k].Z = clPolyPunkte[i - 1].Z + dZist / dSumDist * dScale;
                    }
                }

            }
        }
        #endregion Aktion: Höhen prüfen und ggf. auf Mindest- bzw Maximalhöhe korrigieren

        #region Aktionen: Punkte oder Polylinien auf dem Bildschirm digitalisieren
        /// <summary>
        /// Reads a height into dAktHoehe. A null answer gives Back; an empty answer keeps the
        /// current height and gives Succedded; a typed number gives Succedded; an unparsable answer
        /// gives Cancel. The Text keyword takes the height from a picked text entity instead.
        /// </summary>
        internal VectorDraw.Actions.StatusCode CmdLineDlg_DigiGetHoehe(string csCmdText, ref double dAktHoehe)
        {
            VectorDraw.Actions.StatusCode eAct = VectorDraw.Actions.StatusCode.Cancel;
            double dHoehe = 0.0;

            // The current height is formatted with invariant culture, matching the invariant parse
            // of the answer below.
            string cs = string.Format(CultureInfo.InvariantCulture, Properties.dorvoVioRes.IDS_DGM_32165, csCmdText, dAktHoehe);
            string[] KeyWords = { Properties.dorvoVioRes.KeyWord_Text };
            string csR = string.Empty;

            m_clVdDocument.ActionUtility.SetAcceptedStringValues(KeyWords, string.Empty);
            m_clVdDocument.Prompt(cs);
            csR = m_clVdDocument.ActionUtility.getUserString();
            m_clVdDocument.Prompt(null);
            if (csR == null)
                return VectorDraw.Actions.StatusCode.Back;

            if (csR == String.Empty)
                return VectorDraw.Actions.StatusCode.Succedded;


            // Keyword answers are compared against KeyWord(...) of the resource keyword, as in the
            // other commands here.
            if (csR.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_Text)))
            {
                VectorDraw.Geometry.gPoint refPoint = null;
                VectorDraw.Professional.vdPrimaries.vdFigure vdP = null;
                cs = string.Format(Properties.dorvoVioRes.IDS_DGM_32167, csCmdText);

                m_clVdDocument.Prompt(cs);
                eAct = m_clVdDocument.ActionUtility.getUserEntity(out vdP, out refPoint);
                m_clVdDocument.Prompt(null);
                // A picked text is parsed like typed input; a non-numeric text or a non-text pick
                // (which only shows a message) leaves the height unchanged but still returns
                // Succedded.
                if (eAct == VectorDraw.Actions.StatusCode.Succedded)
                {
                    if (CL_aldenorVDRAW.IsTextObject(vdP) == true)
                    {
                        string csText = CL_aldenorVDRAW.GetText(vdP);
                        if (double.TryParse(csText, NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out dHoehe))
                            dAktHoehe = dHoehe;
                    }
                    else
                    {
                        cs = string.Format(Properties.dorvoVioRes.IDS_DGM_32168, csCmdText);
                        m_clVdDocument.Prompt("\r\n" + cs);
                        m_clVdDocument.Prompt(null);
                    }
                }
            }
            else
            {
                // A value is taken only when it parses as a number with invariant culture (e.g.
                // 123.45); otherwise the initial Cancel is returned and dAktHoehe is untouched.
                if (double.TryParse(csR, NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out dHoehe))
                {
                    dAktHoehe = dHoehe;
                    return VectorDraw.Actions.StatusCode.Succedded;
                }
            }
            return eAct;
        }

        /// <summary>
        /// Opens the symbol dialog pre-filled with the current digitizing settings and copies them
        /// back only on OK. The dialog's TextHoehe is stored in m_dAktDigiHoehe, the Z used for
        /// placed points.
        /// </summary>
        internal void Dlg_QueryPunktsymbol()
        {
            Frm_melbeVik_GetPunktSymbol pPktSymbolForm = new Frm_melbeVik_GetPunktSymbol(m_clVdDocument, Application,
                string.Empty, m_csAktDigiLayer, m_csAktDigiPktSymbol, m_dAktDigiMassstab, m_dAktDigiHoehe);

            if (pPktSymbolForm.ShowDialog() == DialogResult.OK)
            {
                m_csAktDigiLayer = pPktSymbolForm.Layer;
                m_csAktDigiPktSymbol = pPktSymbolForm.SymbolName;
                m_dAktDigiMassstab = pPktSymbolForm.Masstab;
                m_dAktDigiHoehe = pPktSymbolForm.TextHoehe;
            }
        }

        /// <summary>
        /// Places point symbols at picked positions, each at Z = m_dAktDigiHoehe, until the point
        /// prompt returns null; keywords change settings without leaving the loop.
        /// </summary>
        internal void CmdLineDlg_DigitizePoints()
        {
            VectorDraw.Actions.StatusCode eAct = VectorDraw.Actions.StatusCode.Cancel;
            // When true, each pick is followed by a height prompt before the symbol is placed.
            bool bPointDigi = false;                            // erster Punkt kann gleich digitalisiert werden
            Point3D newpt = new Point3D();
            VectorDraw.Geometry.gPoint ptAbs = null;
            bool bDraw = false;


            // Falls back to the drawing's active layer when no layer has been chosen yet.
            if (string.IsNullOrEmpty(m_csAktDigiLayer))
                m_csAktDigiLayer = m_clVdDocument.ActiveLayer.Name;

            string[] KeyWords = {   Properties.dorvoVioRes.KeyWord_Symbol,		// Punktsymbol laden
			                        Properties.dorvoVioRes.KeyWord_Hoehe,		// Höhe
			                        Properties.dorvoVioRes.KeyWord_XYein,		// Punkt mit Höhenzwangspunkt digitalisieren
			                        Properties.dorvoVioRes.KeyWord_XYaus		// freie Punkt-Übernahme
                                };

            // With no symbol set, the resource default becomes the dialog's starting value and
            // stays in effect if the dialog is cancelled.
            if (string.IsNullOrEmpty(m_csAktDigiPktSymbol))
            {
                m_csAktDigiPktSymbol = Properties.dorvoVioRes.IDS_FIL_31102;
                Dlg_QueryPunktsymbol();
            }
            //=============================================
            do
            {
                if (bPointDigi == false)
                    m_clVdDocument.Prompt(Properties.dorvoVioRes.IDS_DGM_32151);
                else
                    m_clVdDocument.Prompt(Properties.dorvoVioRes.IDS_DGM_32152);

                m_clVdDocument.ActionUtility.SetAcceptedStringValues(KeyWords, string.Empty);
                object o = m_clVdDocument.ActionUtility.getUserPoint();
                m_clVdDocument.Prompt(null);
                bDraw = false;
                // Only a null answer sets Back and ends the loop; every other branch leaves eAct
                // at Succedded.
                if (o == null)
                    eAct = VectorDraw.Actions.StatusCode.Back;
                else
                {
                    if (o is VectorDraw.Geometry.gPoint)
                    { 
                        if (bPointDigi == true)				// wenn keine Höhe am Anfang übergeben wurde, kommt man erst hierhin
                        {
                            eAct = CmdLineDlg_DigiGetHoehe(Properties.dorvoVioRes.TXT_Digi_Punkt, ref m_dAktDigiHoehe);
                            // Back from the height prompt skips this pick: continue jumps to the
                            // loop test, which sees Succedded, so the prompt repeats without
                            // placing a symbol. Cancel from an unparsable height still places the
                            // point with the unchanged height.
                            if (eAct == VectorDraw.Actions.StatusCode.Back)
                            {
                                eAct = VectorDraw.Actions.StatusCode.Succedded;
                                continue;
                            }
                        }

                        ptAbs = (VectorDraw.Geometry.gPoint)o;
                        newpt.Set(ptAbs.x, ptAbs.y, m_dAktDigiHoehe);
                        bDraw = true;
                        eAct = VectorDraw.Actions.StatusCode.Succedded;
                    }
                    else
                    {
                        string csResult = (string)o;

                        if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_Symbol)))
                            Dlg_QueryPunktsymbol();
                        else if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_XYein)))
                            bPointDigi = true;
                        else if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_XYaus)))
                            bPointDigi = false;
                        else if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_Hoehe)))
                        {
                            string cs1 = string.Format(CultureInfo.InvariantCulture, Properties.dorvoVioRes.IDS_DGM_32153, m_dAktDigiHoehe);
                            double d;

                            m_clVdDocument.Prompt(cs1);
                            eAct = m_clVdDocument.ActionUtility.getUserDouble(out d);
                            m_clVdDocument.Prompt(null);
                            if (eAct == VectorDraw.Actions.StatusCode.Succedded)
                                m_dAktDigiHoehe = d;
                        }
                        // Set after every keyword, so a cancelled height prompt does not end the
                        // loop.
                        eAct = VectorDraw.Actions.StatusCode.Succedded;
                    }
                    if (bDraw == true)
                    {
                        // Inserts the symbol block at scale m_dAktDigiMassstab with rotation 0 on
                        // the current layer.
                        CL_aldenorVDRAW.BlockInsert(m_clVdDocument, m_csAktDigiPktSymbol, newpt, m_dAktDigiMassstab, 0.0, m_csAktDigiLayer, null);

                        m_clVdDocument.Redraw(true);
                    }
                }
            } while (eAct == VectorDraw.Actions.StatusCode.Succedded);
        }

        /// <summary>
        /// Builds a 3D polyline in two phases: a first loop waits for the start point, then a
        /// rubber-band loop adds points, removes the last one or closes the line. Each point takes
        /// the height current when it is picked, so a height change affects only later points. A
        /// null answer in either phase returns and leaves whatever has already been drawn.
        /// </summary>
        internal void CmdLineDlg_DigitizePolygon()
        {
            VectorDraw.Actions.StatusCode eAct = VectorDraw.Actions.StatusCode.Cancel;
            bool b = true;
            Point3D ptStart = null;
            PolyLine3D l3D = new PolyLine3D();

            string[] KeyWords = { Properties.dorvoVioRes.KeyWord_Hoehe };

            VectorDraw.Professional.vdObjects.vdHandle vH = null;
            int iPolyColor = 0;                                        // Farbe der wachsenden Polylinie ist Schwarz


            // Until the first point exists, only the height keyword is offered.
            while (b)
            {
                m_clVdDocument.Prompt(Properties.dorvoVioRes.IDS_DGM_32154);

                m_clVdDocument.ActionUtility.SetAcceptedStringValues(KeyWords, string.Empty);
                object o = m_clVdDocument.ActionUtility.getUserPoint();
                m_clVdDocument.Prompt(null);

                if (o == null)
                    return;

                if (o is VectorDraw.Geometry.gPoint)
                {
                    VectorDraw.Geometry.gPoint gP = (VectorDraw.Geometry.gPoint)o;
                    ptStart = new Point3D(gP.x, gP.y, m_dAktDigiHoehe);
                    l3D.Add(ptStart);
                    b = false;
                }
                else 
                {
                    string csResult = (string)o;
                    if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_Hoehe)))
                    {
                        double d;
                        string cs1 = string.Format(CultureInfo.InvariantCulture, Properties.dorvoVioRes.IDS_DGM_32155, m_dAktDigiHoehe);
                        m_clVdDocument.Prompt(cs1);
                        eAct = m_clVdDocument.ActionUtility.getUserDouble(out d);
                        m_clVdDocument.Prompt(null);
                        if (eAct == VectorDraw.Actions.StatusCode.Succedded)
                            m_dAktDigiHoehe = d;
                    }
                }
            }

            // From here on, the height, close and back keywords are accepted.
            KeyWords = new string[3];
            KeyWords[0] = Properties.dorvoVioRes.KeyWord_Hoehe;
            KeyWords[1] = Properties.dorvoVioRes.KeyWord_Schliessen;
            KeyWords[2] = Properties.dorvoVioRes.KeyWord_Zurueck;
            VectorDraw.Geometry.gPoint refPoint = new VectorDraw.Geometry.gPoint();

            do
            {
                m_clVdDocument.Prompt(Properties.dorvoVioRes.IDS_DGM_32156);
                m_clVdDocument.ActionUtility.SetAcceptedStringValues(KeyWords, string.Empty);

                // The rubber band starts at the last added point.
                refPoint.SetValue(ptStart.X, ptStart.Y, ptStart.Z); // main point
                object o = m_clVdDocument.ActionUtility.getUserRefPoint(refPoint);
                m_clVdDocument.Prompt(null);

                if (o == null)
                    return;

                eAct = VectorDraw.Actions.StatusCode.Succedded;
                if (o is VectorDraw.Geometry.gPoint)
                {
                    VectorDraw.Geometry.gPoint gP = (VectorDraw.Geometry.gPoint)o;
                    ptStart = new Point3D(gP.x, gP.y, m_dAktDigiHoehe);
                    l3D.Add(ptStart);

                    // The preview is rebuilt from all points after each pick, so one entity (vH)
                    // holds the growing line.
                    if (vH != null)
                        CL_aldenorVDRAW.DeleteEntity(m_clVdDocument, vH);

                    vH = CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, l3D, m_csAktDigiLayer, iPolyColor, null);

                    m_clVdDocument.Redraw(true);
                }
                else 
                {
                    string csResult = (string)o;

                    if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_Hoehe)))
                    {
                        double d;
                        string cs1 = string.Format(CultureInfo.InvariantCulture, Properties.dorvoVioRes.IDS_DGM_32155, m_dAktDigiHoehe);
                        m_clVdDocument.Prompt(cs1);
                        // A height prompt that does not return Succedded also ends the loop,
                        // leaving the line as drawn.
                        eAct = m_clVdDocument.ActionUtility.getUserDouble(out d);
                        m_clVdDocument.Prompt(null);
                        if (eAct == VectorDraw.Actions.StatusCode.Succedded)
                            m_dAktDigiHoehe = d;
                    }
                    else if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_Schliessen)))
                    {
                        if (vH != null)
                            CL_aldenorVDRAW.DeleteEntity(m_clVdDocument, vH);

                        // Closing redraws the line as closed and sets Cancel, which ends the loop.
                        l3D.Closed = true;

                        vH = CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, l3D, m_csAktDigiLayer, iPolyColor, null);
                        m_clVdDocument.Redraw(true);
                        eAct = VectorDraw.Actions.StatusCode.Cancel;
                    }
                    else if (csResult.Equals(KeyWord(Properties.dorvoVioRes.KeyWord_Zurueck)))
                    {
                        // The start point cannot be removed, so with one point this keyword does
                        // nothing; otherwise the rubber band moves back to the new last point.
                        if (l3D.Count > 1)
                        {
                            if (vH != null)
                                CL_aldenorVDRAW.DeleteEntity(m_clVdDocument, vH);

                            l3D.RemoveAt(l3D.Count - 1);
                            ptStart = l3D[l3D.Count - 1];

                            vH = CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, l3D, m_csAktDigiLayer, iPolyColor, null);
                            m_clVdDocument.Redraw(true);
                        }
                    }
                }
            } while (eAct == VectorDraw.Actions.StatusCode.Succedded);

        }
        #endregion Aktionen: Punkte oder Polylinien auf dem Bildschirm digitalisieren

        #region Aktionen: ermöglicht auch das Anhängen einer 3D-Polylinie an eine andere
        /// <summary>
        /// Verbinden zwei 3D-Polylinien
        /// </summary>
        internal void CmdLineDlg_Poly3D_Combine()
        {
            // Each picked line must be open and have at least two points, or a message is shown
            // and nothing changes. The first line stays highlighted while the second is picked.
            VectorDraw.Professional.vdObjects.vdHandle vH = null;
            VectorDraw.Professional.vdObjects.vdHandle vH1 = null;
            // Polylinie 
            vH = CL_aldenorVDRAW.GetPolygon(m_clVdDocument, Properties.dorvoVioRes.IDS_DGM_32159);
            if (vH == null)
                return;

            PolyLine3D line = CL_aldenorVDRAW.GetPolyVekFromEntity(m_clVdDocument, vH, false);
            if (line == null || line.Count < 2 || line.Closed == true)
            {
                m_clVdDocument.Prompt("\r\n" + Properties.dorvoVioRes.IDS_DGM_32363);
                m_clVdDocument.Prompt(null);
                return;
            }

            CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, vH, true);

            vH1 = CL_aldenorVDRAW.GetPolygon(m_clVdDocument, Properties.dorvoVioRes.IDS_DGM_32160);
            if (vH1 == null)
                return;
            PolyLine3D line1 = CL_aldenorVDRAW.GetPolyVekFromEntity(m_clVdDocument, vH1, false);
            if (line1 == null || line1.Count < 2 || line1.Closed == true)
            {
                CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, vH, false);
                m_clVdDocument.Prompt("\r\n" + Properties.dorvoVioRes.IDS_DGM_32363);
                m_clVdDocument.Prompt(null);
                return;
            }
            CL_aldenorVDRAW.HighLightEntity(m_clVdDocument, vH1, false);

            // Finds the closest pair of end points among the four combinations: d1 is start–start
            // and d3 is start–end; d2 first holds end–start and is then overwritten by end–end.
            double d1 = line[0].Distance3D(line1[0]);
            double d2;
            double d3;
            double d = d1;

            d3 = line[0].Distance3D(line1[line1.Count - 1]);
            d = Math.Min(d3, d);

            d2 = line[line.Count - 1].Distance3D(line1[0]);
            d = Math.Min(d2, d);

            d2 = line[line.Count - 1].Distance3D(line1[line1.Count - 1]);
            d = Math.Min(d2, d);

            // Reverses lines so that the closest ends meet, with line's end followed by line1's
            // start; ties go to end–end, then start–start, then start–end, and end–start needs no
            // reversal. Example: line (0,0)→(10,0) and line1 (20,0)→(11,0) give end–end 1, the
            // smallest, so line1 is reversed to run from (11,0) to (20,0) before it is appended.
            if (d == d2)
                line1.Invers();
            else if (d == d1)
                line.Invers();
            else if (d == d3)
            {
                line.Invers();
                line1.Invers();
            }

            line.Append(line1);

            string cLayer = "0";
            int iColor = 7;

            // The joined line takes the layer and colour of the first picked line; both original
            // entities are then deleted.
            CL_aldenorVDRAW.GetLayerAndColor(m_clVdDocument, vH, out cLayer, out iColor);
            CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, line, cLayer, iColor, null);

            CL_aldenorVDRAW.DeleteEntity(m_clVdDocument, vH);
            CL_aldenorVDRAW.DeleteEntity(m_clVdDocument, vH1);

        }
        #endregion Aktionen: ermöglicht auch das Anhängen einer 3D-Polylinie an eine andere
    }
}
