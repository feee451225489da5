/*
 * Creates multiline text, linear dimensions, dimension styles, a bar scale and a type-table legend
 * in a VectorDraw document, and finds the crossing of a line or polyline with a polyline that lies
 * nearest to a reference point. The MText overloads share one builder, iCreateMText, which returns
 * an entity that is not yet in a drawing; each public overload sets the colour and then calls
 * AddToActiveLayoutEntities. The scale and legend routines are built from the MText and polyline
 * helpers, and their prompting overloads first ask the user for a base point through GetPoint. The
 * intersection routines test segments in 2D, keep only the crossing nearest the reference point,
 * and then derive its Z from the crossed polyline segment.
 */
using System;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using aldenor.GEO;

namespace aldenor.VDRAW
{
    public partial class CL_aldenorVDRAW
    {

        /// <summary>
        /// Builds an MText entity bound to the document's defaults but not yet added to any layout,
        /// so the caller must set the colour and append it. The layer is created first when named,
        /// so that the later FindName call can find it. Justification comes from eAusrichtung, the
        /// text, height and rotation (in radians, passed through unchanged) are set, and XData is
        /// attached only when clXData is not null.
        /// </summary>
        private static vdMText iCreateMText(vdDocument clVdDocument, aldenor.GEO.Point3D PktInsert, string csText, aldenorVDraw_MTEXT_POS eAusrichtung,
            double dCharHoehe, double dWklRad, string csStyle, string csLayer,
            CL_aldenorXData clXData)
        {
            if (!string.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);

            vdMText MText = new vdMText();

            // The document is attached before setDocumentDefaults, so the defaults copied onto the
            // text are those of this document.
            MText.SetUnRegisterDocument(clVdDocument);
            MText.setDocumentDefaults();

            MText.InsertionPoint = new VectorDraw.Geometry.gPoint(PktInsert.X, PktInsert.Y, PktInsert.Z);   // VectorDraw.Geometry.gPoint

            // Each enum member maps to one pair of horizontal and vertical justification; a value
            // with no case here keeps whatever justification setDocumentDefaults gave.
            switch (eAusrichtung)
            {
                case aldenorVDraw_MTEXT_POS.LINKS:
                    MText.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.vdTextHorLeft;
                    MText.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.vdTextVerCen;
                    break;
                case aldenorVDraw_MTEXT_POS.RECHTS:
                    MText.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.vdTextHorRight;
                    MText.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.vdTextVerCen;
                    break;
                case aldenorVDraw_MTEXT_POS.ZENTRIERT:
                    MText.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.vdTextHorCenter;
                    MText.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.vdTextVerCen;
                    break;
                case aldenorVDraw_MTEXT_POS.ULINKS:
                    MText.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.vdTextHorLeft;
                    MText.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.vdTextVerBottom;
                    break;
                case aldenorVDraw_MTEXT_POS.URECHTS:
                    MText.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.vdTextHorRight;
                    MText.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.vdTextVerBottom;
                    break;
                case aldenorVDraw_MTEXT_POS.UZENTRIERT:
                    MText.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.vdTextHorCenter;
                    MText.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.vdTextVerBottom;
                    break;
                case aldenorVDraw_MTEXT_POS.OLINKS:
                    MText.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.vdTextHorLeft;
                    MText.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.vdTextVerTop;
                    break;
                case aldenorVDraw_MTEXT_POS.ORECHTS:
                    MText.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.vdTextHorRight;
                    MText.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.vdTextVerTop;
                    break;
                case aldenorVDraw_MTEXT_POS.OZENTRIERT:
                    MText.HorJustify = VectorDraw.Professional.Constants.VdConstHorJust.vdTextHorCenter;
                    MText.VerJustify = VectorDraw.Professional.Constants.VdConstVerJust.vdTextVerTop;
                    break;
            }

            // Without a style name the raw text is used as is, so any MText formatting codes
            // already in csText stay in force.
            string csCompletetext = csText;

            if (!string.IsNullOrEmpty(csStyle))
            {
                // With a style name the text is wrapped in an MText font code; the height goes to
                // MText.Height either way, not to the text style that other texts share.
                csCompletetext = @"{\f" + csStyle + @";" + csText + @"}";  // {\fcordia;Test1} - verwendet den Font "cordia"
                MText.Height = dCharHoehe;
                MText.Style.WidthFactor = 1;
            }
            else
            {
                 MText.Height = dCharHoehe;
            }

            MText.TextString = csCompletetext;
            MText.Rotation = dWklRad;

            // The layer is assigned after AddNewLayer has run at the top of the method, which
            // guarantees that a non-empty name refers to a layer that exists.
            if (!string.IsNullOrEmpty(csLayer)) MText.Layer = clVdDocument.Layers.FindName(csLayer);

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(MText);   

            return MText;
        }

        /// <summary>
        /// Overload that sets a system colour on the shared builder's result and then adds the text
        /// to the active layout; the returned handle identifies the new entity.
        /// </summary>
        public static vdHandle CreateMText(vdDocument clVdDocument, aldenor.GEO.Point3D PktInsert, string csText, aldenorVDraw_MTEXT_POS eAusrichtung,
            double dCharHoehe, double dWklRad, string csStyle, string csLayer, System.Drawing.Color clSysColor, 
            CL_aldenorXData clXData)
        {
            vdMText MText = iCreateMText(clVdDocument, PktInsert, csText, eAusrichtung, dCharHoehe, dWklRad, csStyle, csLayer, clXData);

            // The colour is set after iCreateMText, so it replaces whatever pen colour
            // setDocumentDefaults assigned.
            MText.PenColor.SystemColor = clSysColor;

            AddToActiveLayoutEntities(clVdDocument, MText);

            return MText.Handle;
        }

        /// <summary>
        /// Overload taking an indexed colour; values from 0 to 256 are applied, and any value
        /// outside that range leaves the pen colour at the document default.
        /// </summary>
        public static vdHandle CreateMText(vdDocument clVdDocument, aldenor.GEO.Point3D PktInsert, string csText, aldenorVDraw_MTEXT_POS eAusrichtung,
    double dCharHoehe, double dWklRad, string csStyle, string csLayer, int nColor,
    CL_aldenorXData clXData)
        {
            vdMText MText = iCreateMText(clVdDocument, PktInsert, csText, eAusrichtung, dCharHoehe, dWklRad, csStyle, csLayer, clXData);


            // Both comparisons are always evaluated here because non-short-circuit & is used,
            // which has no side effect for plain integer comparisons.
            if ((nColor >= 0) & (nColor <= 256))
            {
                // 255 and 256 are handled as special values meaning by block and by layer; every
                // other value in range is stored as a colour index, e.g. 6 becomes ColorIndex 6.
                switch (nColor)
                {
                    case 255:
                        MText.PenColor.ByBlock = true;
                        break;

                    case 256:
                        MText.PenColor.ByLayer = true;
                        break;

                    default:
                        MText.PenColor.ColorIndex = (short)nColor;
                        break;
                }

                // Invalidate and Update run only when a colour was changed, so the entity's
                // display data reflects the new pen colour.
                MText.Invalidate();
                MText.Update();
            }

            AddToActiveLayoutEntities(clVdDocument, MText);

            return MText.Handle;
        }


        /// <summary>
        /// Overload without a colour argument; it uses the document's active pen colour index and
        /// so goes through the 0 to 256 handling of the indexed overload.
        /// </summary>
        public static vdHandle CreateMText(vdDocument clVdDocument, aldenor.GEO.Point3D PktInsert, string csText, aldenorVDraw_MTEXT_POS eAusrichtung,
            double dCharHoehe, double dWklRad, string csStyle, string csLayer,
            CL_aldenorXData clXData)
        {
            vdHandle dvHandle;

            dvHandle = CreateMText(clVdDocument, PktInsert, csText, eAusrichtung, dCharHoehe, dWklRad, csStyle, csLayer, (int)clVdDocument.ActivePenColor.ColorIndex, clXData);

            return dvHandle;
        }




        /// <summary>
        /// Independent MText builder taking VectorDraw justification constants directly plus a line
        /// spacing factor; unlike iCreateMText it sets the layer before the text and does not touch
        /// Style.WidthFactor.
        /// </summary>
        public static vdHandle CreateMText(vdDocument clVdDocument, aldenor.GEO.Point3D PktInsert, string csText,
            VectorDraw.Professional.Constants.VdConstVerJust eVertMode, VectorDraw.Professional.Constants.VdConstHorJust eHorzMode,
            double dCharHoehe, double dLineSpacingFactor, double dWklRad, string csStyle, string csLayer, 
            System.Drawing.Color clSysColor, CL_aldenorXData clXData)
        {
            if (!string.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);

            vdMText MText = new vdMText();

            MText.SetUnRegisterDocument(clVdDocument);
            MText.setDocumentDefaults();

            MText.InsertionPoint = new VectorDraw.Geometry.gPoint(PktInsert.X, PktInsert.Y, PktInsert.Z);   // VectorDraw.Geometry.gPoint


            MText.HorJustify = eHorzMode;
            MText.VerJustify = eVertMode;


            if (!string.IsNullOrEmpty(csLayer)) MText.Layer = clVdDocument.Layers.FindName(csLayer);

            string csCompleteText = csText;

            // As in iCreateMText, a style name wraps the whole text in one font code group, e.g.
            // style "arial" and text "A" give {\farial;A}.
            if (!string.IsNullOrEmpty(csStyle)) csCompleteText = @"{\f" + csStyle + @";" + csText + @"}";  // {\fcordia;Test1} - verwendet den Font "cordia"

            MText.TextString = csCompleteText;
            MText.Height = dCharHoehe;
            MText.LineSpacingFactor = dLineSpacingFactor;
            MText.Rotation = dWklRad;

            // The system colour is converted with FromSystemColor and the text is then appended to
            // the active layout, so the entity is complete before it enters the drawing.
            MText.PenColor.FromSystemColor(clSysColor);

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(MText);   

            AddToActiveLayoutEntities(clVdDocument, MText);

            return MText.Handle;
        }




        /// <summary>
        /// Creates a dimension between two definition points, with the dimension line placed
        /// through LinePosition; it returns true whenever it reaches the end, since no step reports
        /// failure.
        /// </summary>
        public static bool CreateDimension(vdDocument clVdDocument, aldenor.GEO.Point3D Pkt1, aldenor.GEO.Point3D Pkt2, aldenor.GEO.Point3D LinePosition, double dWinkel, string csLayer, short sFarbe, CL_aldenorXData clXData)
        {
            if (!string.IsNullOrEmpty(csLayer)) 
                AddNewLayer(csLayer, clVdDocument);


            vdDimension Dimension = new vdDimension();

            Dimension.SetUnRegisterDocument(clVdDocument);
            Dimension.setDocumentDefaults();

            // Set the definition points
            Dimension.DefPoint1 = new VectorDraw.Geometry.gPoint(Pkt1.X, Pkt1.Y, Pkt1.Z);
            Dimension.DefPoint2 = new VectorDraw.Geometry.gPoint(Pkt2.X, Pkt2.Y, Pkt2.Z);
            // this is the point that determines the dimension line position      

            Dimension.LinePosition = new VectorDraw.Geometry.gPoint(LinePosition.X, LinePosition.Y, LinePosition.Z);

            // The angle is expected in degrees and converted to radians, e.g. 90 gives π/2 ≈
            // 1.5708.
            Dimension.Rotation = dWinkel * Math.PI / 180;

            if (csLayer != null) Dimension.Layer = clVdDocument.Layers.FindName(csLayer);

            // The short colour index is turned into a full colour object by ColorIndexToVdColor
            // and assigned to the pen colour as a whole.
            Dimension.PenColor = ColorIndexToVdColor(clVdDocument, sFarbe);

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(Dimension);   // adds a xdata keyvalue with the text (DXF Code 1001)

            AddToActiveLayoutEntities(clVdDocument, Dimension);

            return true;
        }


        /// <summary>
        /// Adds a dimension style and makes it the active one, so dimensions created afterwards use
        /// it.
        /// </summary>
        public static void CreateDimStyle(vdDocument clVdDocument, string csName, short sDecimalPrecision, short sFarbe, double dTextHeight, double dArrowSize, VectorDraw.Professional.Constants.VdConstDimTextVerJust eTextVerJust)
        {

            // If a style with this name already exists the method returns at once: the existing
            // style keeps its settings and the active dimension style is not changed.
            if (clVdDocument.DimStyles.FindName(csName) != null) return;

            vdDimstyle dimStyleNew = clVdDocument.DimStyles.Add(csName);

            dimStyleNew.DecimalPrecision        = sDecimalPrecision;
            dimStyleNew.TextColor.ColorIndex    = sFarbe;

            dimStyleNew.TextHeight = dTextHeight;
            dimStyleNew.ArrowSize = dArrowSize;

            dimStyleNew.TextVerJust = eTextVerJust;
            
            // The style is looked up again by name rather than reusing dimStyleNew; both refer to
            // the style just added.
            clVdDocument.ActiveDimStyle = clVdDocument.DimStyles.FindName(csName);

        }

        /// <summary>
        /// Draws a bar scale at clBasePoint: a row of rectangles of height 2 × dTextHoehe, value
        /// labels above them and a legend text below. dLaenge is divided into nTeilung divisions;
        /// the first five are drawn one by one, the rest in blocks of five.
        /// </summary>
        public static void CreateLaengenMassstab(vdDocument clVdDocument, aldenor.GEO.Point3D clBasePoint, double dIstEinheit, double dLaenge,  int nTeilung, int nDezi, double dTextHoehe, string csLegende, string csLayer)
        {
            // Four reusable corner points; each rectangle is written into them in order lower
            // left, lower right, upper right, upper left before CreatePolyline2D is called.
            aldenor.GEO.Point3D[] P = new aldenor.GEO.Point3D[] { new aldenor.GEO.Point3D(), new aldenor.GEO.Point3D(), new aldenor.GEO.Point3D(), new aldenor.GEO.Point3D() };

            int nLoop, nMaxLoop;
            double dIstTeilung;
            string csText;

            VectorDraw.Professional.Constants.VdConstFill eFill = VectorDraw.Professional.Constants.VdConstFill.vdFillOff;

            // Width of one division, e.g. dLaenge 100 and nTeilung 10 give 10 drawing units per
            // rectangle in the first row.
            dIstTeilung = dLaenge / nTeilung;


            // 1. Viereck
            for (nLoop = 0; nLoop < 5; nLoop++)
            {
                // Rectangle nLoop spans x from base + nLoop × division to one division further, so
                // the five boxes cover x 0 to 50 in the example of 100 and 10.
                P[0].X = clBasePoint.X + (dIstTeilung * nLoop);
                P[0].Y = clBasePoint.Y;
                P[1].X = P[0].X + dIstTeilung;
                P[1].Y = P[0].Y;
                P[2].X = P[1].X;
                P[2].Y = P[1].Y + (dTextHoehe * 2);
                P[3].X = P[0].X;
                P[3].Y = P[0].Y + (dTextHoehe * 2);

                // Even boxes are filled and odd ones left open, so boxes 0, 2 and 4 are solid and
                // the row alternates.
                if (nLoop % 2 == 0) eFill = VectorDraw.Professional.Constants.VdConstFill.vdFillOn;
                else eFill = VectorDraw.Professional.Constants.VdConstFill.vdFillOff;

                // All boxes are closed 2D polylines with colour index 6 on csLayer.
                CreatePolyline2D(clVdDocument, P, 0, 4, 0.0, VectorDraw.Professional.Constants.VdConstSplineFlag.SFlagSTANDARD, true, eFill, 0, csLayer, (short)6, null);

            }

            // By default one block of five divisions follows the single boxes; only for nTeilung
            // 25 are four blocks drawn, covering divisions 5 to 25.
            nMaxLoop = 1;
            if (nTeilung == 25) nMaxLoop = 4;

            for (nLoop = 1; nLoop <= nMaxLoop; nLoop++)
            {
                // Block nLoop starts at 5 × nLoop divisions and is five divisions wide, e.g. with
                // 10 divisions of 10 units block 1 spans x 50 to 100.
                P[0].X = clBasePoint.X + (dIstTeilung * (5 * nLoop));
                P[0].Y = clBasePoint.Y;
                P[1].X = P[0].X + dIstTeilung * 5;
                P[1].Y = P[0].Y;
                P[2].X = P[1].X;
                P[2].Y = P[1].Y + (dTextHoehe * 2);
                P[3].X = P[0].X;
                P[3].Y = P[0].Y + (dTextHoehe * 2);

                // The same even-filled rule applies to the blocks: for nTeilung 25 blocks 1 to 4
                // come out open, filled, open, filled.
                if (nLoop % 2 == 0) eFill = VectorDraw.Professional.Constants.VdConstFill.vdFillOn;
                else eFill = VectorDraw.Professional.Constants.VdConstFill.vdFillOff;

                CreatePolyline2D(clVdDocument, P, 0, 4, 0.0, VectorDraw.Professional.Constants.VdConstSplineFlag.SFlagSTANDARD, true, eFill, 0, csLayer, (short)6, null);

            }

            // Textangaben: 1. u. 5. Viereck
            string cs;
            // Builds a composite format string with nDezi decimals, e.g. nDezi 2 gives {0:F2}.
            cs = "{0:F" + nDezi.ToString() + "}";

            // Three labels at 0, 5 and 10 divisions, each placed half a text height above the top
            // of the boxes and anchored bottom-centre via UZENTRIERT.
            for (nLoop = 0; nLoop < 3; nLoop++)
            {
                P[0].X = clBasePoint.X + (dIstTeilung * 5 * nLoop);
                P[0].Y = clBasePoint.Y + dTextHoehe * 2.5;

                // The label shows the real-world value, not the drawing distance: with dIstEinheit
                // 2.5 and nDezi 1 the labels read 0.0, 12.5 and 25.0, and the invariant culture
                // keeps the decimal point regardless of system settings.
                csText = String.Format(System.Globalization.CultureInfo.InvariantCulture, cs, (nLoop * 5 * dIstEinheit));
                CreateMText(clVdDocument, P[0], csText, aldenorVDraw_MTEXT_POS.UZENTRIERT, dTextHoehe, 0.0, "", csLayer, 6, null);

            }

            // With 25 divisions one more label marks the far end, e.g. dIstEinheit 2 gives the
            // value 50 at division 25.
            if (nTeilung == 25)
            {
                P[0].X = clBasePoint.X + dIstTeilung * nTeilung;
                P[0].Y = clBasePoint.Y + dTextHoehe * 2.5;

                csText = String.Format(System.Globalization.CultureInfo.InvariantCulture, cs,  (nTeilung * dIstEinheit));
                CreateMText(clVdDocument, P[0], csText, aldenorVDraw_MTEXT_POS.UZENTRIERT, dTextHoehe, 0.0, "", csLayer, 6, null);
            }


            // Legende:
            P[0].X = clBasePoint.X;
            // The legend sits two text heights below the base point, anchored bottom-left via
            // ULINKS, so its baseline lies under the bar.
            P[0].Y = clBasePoint.Y - dTextHoehe * 2;

            CreateMText(clVdDocument, P[0], csLegende, aldenorVDraw_MTEXT_POS.ULINKS, dTextHoehe, 0.0, "", csLayer, 6, null);
        }


        /// <summary>
        /// Asks the user for the base point and then draws the bar scale there; nothing is drawn
        /// unless GetPoint returns Success.
        /// </summary>
        public static void CreateLaengenMassstab(vdDocument clVdDocument, string csPromptPosition, double dIstEinheit, double dLaenge, int nTeilung, int nDezi, double dTextHoehe, string csLegende, string csLayer)
        {
            global::VectorDraw.Geometry.gPoint vdPoint;

            try
            {
                // Redrawing first brings the view up to date before the user picks a point.
                clVdDocument.Redraw(true);

                switch (GetPoint(clVdDocument, out vdPoint, csPromptPosition))
                {
                    case global::VectorDraw.Actions.StatusCode.Success:

                        aldenor.GEO.Point3D clPoint3D = New_Point3D(vdPoint);

                        CreateLaengenMassstab(clVdDocument, clPoint3D, dIstEinheit, dLaenge, nTeilung, nDezi, dTextHoehe, csLegende, csLayer);
                        break;
                }
            }
            catch 
            {
            }
        }


        /// <summary>
        /// Asks the user for a base point and draws the type-table legend there; a status other
        /// than Success returns without drawing, and exceptions are swallowed.
        /// </summary>
        public static void Draw_TypeTableLegende(vdDocument clVdDocument, aldenor.Tools.CL_aldenorTypeTable clTypeTable, bool bAllExceptLast, string csPromptPosition, string csHeaderLine, string csLayer, double dTxtLegende)
       {
            global::VectorDraw.Actions.StatusCode nRet;
            global::VectorDraw.Geometry.gPoint vdPoint;

            try
            {
                clVdDocument.Redraw(true);

                nRet = GetPoint(clVdDocument, out vdPoint, csPromptPosition);

                if (nRet != global::VectorDraw.Actions.StatusCode.Success) return;

                aldenor.GEO.Point3D clPoint3D = New_Point3D(vdPoint);

                Draw_TypeTableLegende(clVdDocument, clTypeTable, bAllExceptLast, clPoint3D, csHeaderLine, csLayer, dTxtLegende);
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Builds one MText from a header line and entry names, each on its own paragraph, anchored
        /// top-left at clBasePoint so it grows downward.
        /// </summary>
        public static void Draw_TypeTableLegende(vdDocument clVdDocument, aldenor.Tools.CL_aldenorTypeTable clTypeTable, bool bAllExceptLast, aldenor.GEO.Point3D clBasePoint, string csHeaderLine, string csLayer, double dTxtLegende)
        {
            int nLoop, nLenMax, nLines;
            string csLayerLegende, csText;

            // An empty style string is passed on below, so the builder applies no font code and
            // the text keeps the document's text style.
            csLayerLegende = "";
            csText = csHeaderLine;
            nLenMax = csHeaderLine.Length;
            nLines = 1;

            for (nLoop = 0; nLoop < clTypeTable.Count; nLoop++)
            {
                // With bAllExceptLast the final table entry is always skipped.
                if (nLoop == clTypeTable.Count - 1 && bAllExceptLast) continue;

                // With bAllExceptLast every other entry is listed regardless of its m_bSelected
                // flag; otherwise only selected entries are listed, e.g. header "Types" and
                // selected "A" and "C" give Types\PA\PC.
                if (clTypeTable[nLoop].m_bSelected || bAllExceptLast)
                {
                    // \P is the MText paragraph break, so each name starts on a new line below the
                    // header.
                    csText += (@"\P");
                    csText += clTypeTable[nLoop].m_csBezeichnung;
                    nLenMax = Math.Max(nLenMax, clTypeTable[nLoop].m_csBezeichnung.Length);
                    nLines++;
                }
            }

            // This call goes through the overload without colour, so the legend takes the
            // document's active pen colour index.
            CreateMText(clVdDocument, clBasePoint, csText, aldenorVDraw_MTEXT_POS.OLINKS, dTxtLegende, 0.0, csLayerLegende, csLayer, null);

        }

        /// <summary>
        /// Finds where the segment clPkt1 to clPkt2 crosses clPolyLine, keeps the crossing nearest
        /// clReferencePkt in 2D, and gives it the Z interpolated along the crossed polyline
        /// segment. Returns true if at least one crossing was found; clIntersection is a new point
        /// at the default position when none is found.
        /// </summary>
        public static bool Schnittpunkt(aldenor.GEO.Point3D clPkt1, aldenor.GEO.Point3D clPkt2, aldenor.GEO.Point3D clReferencePkt, aldenor.GEO.PolyLine3D clPolyLine, out aldenor.GEO.Point3D clIntersection)
        {
            int nLoopVertex, nNextVertex;
            double dMinLine1X, dMaxLine1X, dMinLine1Y, dMaxLine1Y, dMinLine2X, dMaxLine2X, dMinLine2Y, dMaxLine2Y;
            aldenor.TG.LINE_2D Line1 = new aldenor.TG.LINE_2D();
            aldenor.TG.LINE_2D Line2 = new aldenor.TG.LINE_2D();
            aldenor.GEO.Point3D clPkt = new Point3D();
            bool bRet = false;

            double dMinDist = double.MaxValue;
            double dDistance = double.MaxValue;

            clIntersection = new aldenor.GEO.Point3D();


            // The query segment's 2D bounding box is computed once here and reused to reject every
            // polyline segment whose box does not overlap it.
            Line1.p1.Set(clPkt1);
            Line1.p2.Set(clPkt2);
            dMinLine1X = Math.Min(clPkt1.X, clPkt2.X);
            dMaxLine1X = Math.Max(clPkt1.X, clPkt2.X);
            dMinLine1Y = Math.Min(clPkt1.Y, clPkt2.Y);
            dMaxLine1Y = Math.Max(clPkt1.Y, clPkt2.Y);


            // Each vertex starts a segment to the next one; for a closed polyline the last vertex
            // is joined back to vertex 0, while for an open one the loop ends there with the
            // result gathered so far.
            for (nLoopVertex = 0; nLoopVertex < clPolyLine.Count; nLoopVertex++)
            {
                nNextVertex = nLoopVertex + 1;
                if (nLoopVertex == clPolyLine.Count - 1)
                {
                    if (!clPolyLine.Closed) return bRet;
                    nNextVertex = 0;
                }

                dMinLine2X = Math.Min(clPolyLine[nLoopVertex].X, clPolyLine[nNextVertex].X);
                dMaxLine2X = Math.Max(clPolyLine[nLoopVertex].X, clPolyLine[nNextVertex].X);
                dMinLine2Y = Math.Min(clPolyLine[nLoopVertex].Y, clPolyLine[nNextVertex].Y);
                dMaxLine2Y = Math.Max(clPolyLine[nLoopVertex].Y, clPolyLine[nNextVertex].Y);


                // A cheap bounding-box test: if the boxes do not overlap in X or Y the segments
                // cannot cross, so the exact intersection test is skipped.
                if (dMinLine1X > dMaxLine2X || dMaxLine1X < dMinLine2X || dMinLine1Y > dMaxLine2Y || dMaxLine1Y < dMinLine2Y)
                {
                    continue;
                }

                Line2.p1.Set(clPolyLine[nLoopVertex]);
                Line2.p2.Set(clPolyLine[nNextVertex]);
                aldenor.TG.CLgtcTG.aldenorIntersectionPosition iPos;

                // clPkt is reused for every segment and read after this call as the crossing
                // point; iPos tells where that point lies relative to both segments.
                if (aldenor.TG.CLgtcTG.intersect_ls_where(Line1, Line2, clPkt, out iPos))
                {
                    // Only crossings that intersect_ls_where reports as OnBothLines are accepted;
                    // all other positions are skipped.
                    if (iPos != aldenor.TG.CLgtcTG.aldenorIntersectionPosition.OnBothLines) continue;

                    // The result becomes true for any accepted crossing, even one farther away
                    // than a crossing already stored.
                    bRet = true;

                    dDistance = clPkt.Distance2D(clReferencePkt);
                    // Only a strictly nearer crossing replaces the stored one; on equal distance
                    // the first segment found wins.
                    if (dDistance >= dMinDist) continue;

                    dMinDist = dDistance;

                    clIntersection.Set(clPkt);

                    // X and Y come from the 2D crossing, while Z is interpolated between the
                    // endpoints of the polyline segment just crossed.
                    InterpoliereHoehe(clIntersection, clPolyLine[nLoopVertex], clPolyLine[nNextVertex]);
                }
            }

            return bRet;
        }

        /// <summary>
        /// Same nearest-crossing search for two polylines: every segment of the first is tested
        /// against every segment of the second, and the stored Z comes from the segment of
        /// clPolyLine2.
        /// </summary>
        public static bool Schnittpunkt(aldenor.GEO.PolyLine3D clPolyLine1, aldenor.GEO.PolyLine3D clPolyLine2, aldenor.GEO.Point3D clReferencePkt, out aldenor.GEO.Point3D clIntersection)
        {
            int nLoopVertex1, nNextVertex1, nLoopVertex2, nNextVertex2;
            double dMinLine1X, dMaxLine1X, dMinLine1Y, dMaxLine1Y, dMinLine2X, dMaxLine2X, dMinLine2Y, dMaxLine2Y;
            aldenor.TG.LINE_2D Line1 = new aldenor.TG.LINE_2D();
            aldenor.TG.LINE_2D Line2 = new aldenor.TG.LINE_2D();
            aldenor.GEO.Point3D clPkt = new Point3D();
            bool bRet = false;

            double dMinDist = double.MaxValue;
            double dDistance = double.MaxValue;

            clIntersection = new aldenor.GEO.Point3D();

            // For an open first polyline the outer loop returns at its last vertex, since that
            // vertex starts no further segment.
            for (nLoopVertex1 = 0; nLoopVertex1 < clPolyLine1.Count; nLoopVertex1++)
            {
                nNextVertex1 = nLoopVertex1 + 1;
                if (nLoopVertex1 == clPolyLine1.Count - 1)
                {
                    if (!clPolyLine1.Closed) return bRet;
                    nNextVertex1 = 0;
                }

                // The outer segment is copied into Line1 once and its bounding box computed once,
                // then tested against all segments of the second polyline.
                Line1.p1.Set(clPolyLine1[nLoopVertex1]);
                Line1.p2.Set(clPolyLine1[nNextVertex1]);

                dMinLine1X = Math.Min(clPolyLine1[nLoopVertex1].X, clPolyLine1[nNextVertex1].X);
                dMaxLine1X = Math.Max(clPolyLine1[nLoopVertex1].X, clPolyLine1[nNextVertex1].X);
                dMinLine1Y = Math.Min(clPolyLine1[nLoopVertex1].Y, clPolyLine1[nNextVertex1].Y);
                dMaxLine1Y = Math.Max(clPolyLine1[nLoopVertex1].Y, clPolyLine1[nNextVertex1].Y);


                for (nLoopVertex2 = 0; nLoopVertex2 < clPolyLine2.Count; nLoopVertex2++)
                {
                    nNextVertex2 = nLoopVertex2 + 1;
                    if (nLoopVertex2 == clPolyLine2.Count - 1)
                    {
                        // For an open second polyline the inner loop stops at its last vertex so
                        // that no closing segment back to vertex 0 is tested.
                        if (!clPolyLine2.Closed)
                        {
                            break; // aus der 2. Schleife raus, dann kommt die 1. Schleife zum nächsten Element,... eigentlich unsinnige Konstellation (2. Schnittpolylinie ist nicht geschlossen)
                        }
                        nNextVertex2 = 0;
                    }

                    dMinLine2X = Math.Min(clPolyLine2[nLoopVertex2].X, clPolyLine2[nNextVertex2].X);
                    dMaxLine2X = Math.Max(clPolyLine2[nLoopVertex2].X, clPolyLine2[nNextVertex2].X);
                    dMinLine2Y = Math.Min(clPolyLine2[nLoopVertex2].Y, clPolyLine2[nNextVertex2].Y);
                    dMaxLine2Y = Math.Max(clPolyLine2[nLoopVertex2].Y, clPolyLine2[nNextVertex2].Y);


                    if (dMinLine1X > dMaxLine2X || dMaxLine1X < dMinLine2X || dMinLine1Y > dMaxLine2Y || dMaxLine1Y < dMinLine2Y)
                    {
                        continue;
                    }

                    Line2.p1.Set(clPolyLine2[nLoopVertex2]);
                    Line2.p2.Set(clPolyLine2[nNextVertex2]);
                    aldenor.TG.CLgtcTG.aldenorIntersectionPosition iPos;

                    if (aldenor.TG.CLgtcTG.intersect_ls_where(Line1, Line2, clPkt, out iPos))
                    {
                        if (iPos != aldenor.TG.CLgtcTG.aldenorIntersectionPosition.OnBothLines) continue;

                        // bRet is set before the distance check, so any crossing on both segments
                        // counts even if it is not the nearest.
                        bRet = true;

                        dDistance = clPkt.Distance2D(clReferencePkt);
                        if (dDistance >= dMinDist) continue;

                        dMinDist = dDistance;

                        clIntersection.Set(clPkt);
                        

                        // Z is taken from the second polyline only, so the result lies on
                        // clPolyLine2 in height.
                        InterpoliereHoehe(clIntersection, clPolyLine2[nLoopVertex2], clPolyLine2[nNextVertex2]);
                    }
                }
            }

            return bRet;
        }



        /// <param name="dMaxDistance">Maximum distance of the intersection from the reference point;
        /// the open ends of both polylines are extended by 1.5 times this value</param>
        public static bool SchnittpunktEX(aldenor.GEO.PolyLine3D clPolyLine1, aldenor.GEO.PolyLine3D clPolyLine2, aldenor.GEO.Point3D clReferencePkt, double dMaxDistance, out aldenor.GEO.Point3D clIntersection)
        {
            int nLoopVertex1, nNextVertex1, nLoopVertex2, nNextVertex2;
            double dMinLine1X, dMaxLine1X, dMinLine1Y, dMaxLine1Y, dMinLine2X, dMaxLine2X, dMinLine2Y, dMaxLine2Y;
            aldenor.TG.LINE_2D Line1 = new aldenor.TG.LINE_2D();
            aldenor.TG.LINE_2D Line2 = new aldenor.TG.LINE_2D();
            aldenor.GEO.Point3D clPkt = new Point3D();
            // Working copies of the segment endpoints; the polyline vertices themselves are never
            // modified by the end extension below.
            aldenor.GEO.Point3D clPkt1V1 = new Point3D();
            aldenor.GEO.Point3D clPkt1V2 = new Point3D();
            aldenor.GEO.Point3D clPkt2V1 = new Point3D();
            aldenor.GEO.Point3D clPkt2V2 = new Point3D();
            bool bRet = false;

            double dMinDist = double.MaxValue;
            double dDistance = double.MaxValue;

            clIntersection = new aldenor.GEO.Point3D();

            for (nLoopVertex1 = 0; nLoopVertex1 < clPolyLine1.Count; nLoopVertex1++)
            {
                nNextVertex1 = nLoopVertex1 + 1;
                if (nLoopVertex1 == clPolyLine1.Count - 1)
                {
                    if (!clPolyLine1.Closed) return bRet;
                    nNextVertex1 = 0;
                }

                // The vertices are copied first so that AddOffset3D changes only the copies used
                // for this segment's test.
                clPkt1V1.Set(clPolyLine1[nLoopVertex1]);
                clPkt1V2.Set(clPolyLine1[nNextVertex1]);

                // polyline is open and it's we are at the first or last vertex:
                if (nLoopVertex1 == 0 && !clPolyLine1.Closed) clPkt1V1.AddOffset3D(clPkt1V2, dMaxDistance * 1.5);
                // Each end offset uses the segment's other endpoint as reference, with 1.5 ×
                // dMaxDistance; for a two-vertex open polyline both ends of its single segment are
                // moved.
                if (nNextVertex1 == clPolyLine1.Count - 1 && !clPolyLine1.Closed) clPkt1V2.AddOffset3D(clPkt1V1, dMaxDistance * 1.5);

                // Line1 and its bounding box are built from the extended endpoints, so the box
                // test already covers the lengthened ends.
                Line1.p1.Set(clPkt1V1);
                Line1.p2.Set(clPkt1V2);

                dMinLine1X = Math.Min(clPkt1V1.X, clPkt1V2.X);
                dMaxLine1X = Math.Max(clPkt1V1.X, clPkt1V2.X);
                dMinLine1Y = Math.Min(clPkt1V1.Y, clPkt1V2.Y);
                dMaxLine1Y = Math.Max(clPkt1V1.Y, clPkt1V2.Y);


                for (nLoopVertex2 = 0; nLoopVertex2 < clPolyLine2.Count; nLoopVertex2++)
                {
                    nNextVertex2 = nLoopVertex2 + 1;
                    if (nLoopVertex2 == clPolyLine2.Count - 1)
                    {
                        if (!clPolyLine2.Closed)
                        {
                            break; // aus der 2. Schleife raus, dann kommt die 1. Schleife zum nächsten Element,... eigentlich unsinnige Konstellation (2. Schnittpolylinie ist nicht geschlossen)
                        }
                        nNextVertex2 = 0;
                    }

                    // The same end treatment is applied to the second polyline's first and last
                    // segments before its box and intersection test.
                    clPkt2V1.Set(clPolyLine2[nLoopVertex2]);
                    clPkt2V2.Set(clPolyLine2[nNextVertex2]);

                    // polyline is open and it's we are at the first or last vertex:
                    if (nLoopVertex2 == 0 && !clPolyLine2.Closed) clPkt2V1.AddOffset3D(clPkt2V2, dMaxDistance * 1.5);
                    if (nNextVertex2 == clPolyLine2.Count - 1 && !clPolyLine2.Closed) clPkt2V2.AddOffset3D(clPkt2V1, dMaxDistance * 1.5);


                    dMinLine2X = Math.Min(clPkt2V1.X, clPkt2V2.X);
                    dMaxLine2X = Math.Max(clPkt2V1.X, clPkt2V2.X);
                    dMinLine2Y = Math.Min(clPkt2V1.Y, clPkt2V2.Y);
                    dMaxLine2Y = Math.Max(clPkt2V1.Y, clPkt2V2.Y);


                    if (dMinLine1X > dMaxLine2X || dMaxLine1X < dMinLine2X || dMinLine1Y > dMaxLine2Y || dMaxLine1Y < dMinLine2Y)
                    {
                        continue;
                    }

                    Line2.p1.Set(clPkt2V1);
                    Line2.p2.Set(clPkt2V2);
                    aldenor.TG.CLgtcTG.aldenorIntersectionPosition iPos;

                    if (aldenor.TG.CLgtcTG.intersect_ls_where(Line1, Line2, clPkt, out iPos))
                    {
                         if (iPos != aldenor.TG.CLgtcTG.aldenorIntersectionPosition.OnBothLines) continue;

                        dDistance = clPkt.Distance2D(clReferencePkt);
                        // The nearest-so-far check runs before the distance limit; both must pass
                        // for the crossing to be stored.
                        if (dDistance >= dMinDist) continue;

                        // A crossing farther away than dMaxDistance is neither stored nor makes the
                        // result true.
                        if (dDistance > dMaxDistance) continue;
                        bRet = true;

                        dMinDist = dDistance;

                        clIntersection.Set(clPkt);


                        // Z is interpolated by projecting the crossing onto the original,
                        // unextended segment of clPolyLine2: t = dot(P − A, B − A) / |B − A|² in
                        // 2D. Example: A = (0,0) at Z 10, B = (10,0) at Z 20, P = (4,0) gives t =
                        // 0.4 and Z = 14. On a lengthened end t falls outside 0 to 1, so Z is
                        // extrapolated along the same slope.
                        clIntersection.Z = clPolyLine2[nLoopVertex2].Z + (clPolyLine2[nNextVertex2].Z - clPolyLine2[nLoopVertex2].Z)
                            * ((clIntersection.X - clPolyLine2[nLoopVertex2].X) * (clPolyLine2[nNextVertex2].X - clPolyLine2[nLoopVertex2].X)
                             + (clIntersection.Y - clPolyLine2[nLoopVertex2].Y) * (clPolyLine2[nNextVertex2].Y - clPolyLine2[nLoopVertex2].Y))
                            / Math.Pow(clPolyLine2[nLoopVertex2].Distance2D(clPolyLine2[nNextVertex2]), 2);
                    }
                }
            }

            return bRet;
        }



        /// <summary>
        /// Berechnet die Höhe eines Schnittpunktes,  Polyline Strukturen
        /// </summary>
        /// <param name="PktKoord">Schnittpunkt, Ergebnis wird hier gesetzt</param>
        /// <param name="PktVon1">einer der End- oder Stützpunkt der Strecke des Schnittpunktes</param>
        /// <param name="PktNach1">einer der End- oder Stützpunkt der Strecke des Schnittpunktes</param>
        internal static void InterpoliereHoehe(aldenor.GEO.Point3D PktKoord, aldenor.GEO.Point3D PktVon1, aldenor.GEO.Point3D PktNach1)
        {
            // Z grows linearly with the 2D distance from PktVon1: e.g. PktVon1 at Z 10, PktNach1
            // at Z 20 ten units away, and a point 4 units from PktVon1 gives 10 + 10 × 4 / 10 =
            // 14. The distance ratio has no sign, so this assumes the point lies on the segment
            // between the two vertices.
            PktKoord.Z = PktVon1.Z + ((PktNach1.Z - PktVon1.Z) * PktKoord.Distance2D(PktVon1)) / PktVon1.Distance2D(PktNach1);
        }

        /// <summary>
        /// Returns the 2D-aligned bounding box of the figure with the given handle as a minimum and
        /// a maximum corner; false is returned, with both points left at their default position,
        /// when the handle is null or does not resolve to a vdFigure.
        /// </summary>
        public static bool GeometricExtents(vdDocument clVdDocument, vdHandle vdHndl, out aldenor.GEO.Point3D clMinPoint, out aldenor.GEO.Point3D clMaxPoint)
        {
            clMinPoint = new aldenor.GEO.Point3D();
            clMaxPoint = new aldenor.GEO.Point3D();

            if (vdHndl == null) return false;

            vdFigure clFigure = (vdFigure)clVdDocument.FindFromHandle(vdHndl, typeof(vdFigure));
            if (clFigure == null) return false;

            // The box is stored as upper-left and lower-right corners, so the minimum takes X from
            // UpperLeft and Y from LowerRight, and the maximum the other way round; Z is sorted
            // explicitly because the two corners carry no Z order.
            clMinPoint.Set(clFigure.BoundingBox.UpperLeft.x, clFigure.BoundingBox.LowerRight.y, Math.Min(clFigure.BoundingBox.UpperLeft.z, clFigure.BoundingBox.LowerRight.z));
            clMaxPoint.Set(clFigure.BoundingBox.LowerRight.x, clFigure.BoundingBox.UpperLeft.y, Math.Max(clFigure.BoundingBox.UpperLeft.z, clFigure.BoundingBox.LowerRight.z));

            return true;
        }
  
    }

}
