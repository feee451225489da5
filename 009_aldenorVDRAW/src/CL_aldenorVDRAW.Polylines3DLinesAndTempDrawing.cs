/*
 * Wraps VectorDraw calls that build drawing entities, draw temporary screen graphics and ask the
 * user for input. The polyline overloads turn a System.Drawing Color into a document colour with
 * SysColorToVdColor and pass every other argument on to the same-named overload that takes that
 * colour. The line and cross builders all use the same steps: make sure the layer exists, create a
 * vdLine with document defaults, set its points, colour and layer, attach the extended data, and
 * append it to the active layout. The temporary-drawing methods share one document selection found
 * by a fixed name. GrDraw_Init must run before GrDraw_AddFigure or GrDraw_AddLine can succeed, and
 * GrDraw then shows what was collected. QueryYesNo and GetPoint prompt on the command line and
 * turn the user's answer into a DialogResult or a world point.
 */
namespace aldenor.VDRAW
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using VectorDraw.Actions;
    using VectorDraw.Geometry;
    using VectorDraw.Professional.Constants;
    using VectorDraw.Professional.vdCollections;
    using VectorDraw.Professional.vdFigures;
    using VectorDraw.Professional.vdObjects;
    using VectorDraw.Professional.vdPrimaries;
    using GEO;


    public partial class CL_aldenorVDRAW
    {
        #region Create-Polyline

        /// <summary>
        /// Used when no line type is given: it passes null as the line type and 1.0 as the
        /// line-type scale, so only the colour conversion differs from the target overload.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLineAttr clPolyLine, string csLayer, Color clSysColor, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPolyLine, csLayer, SysColorToVdColor(clVdDocument, clSysColor), null, 1.0, clXData);
        }

        /// <summary>
        /// bOrgData is passed through unchanged; no line type is given, so null and scale 1.0 are
        /// used.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, CL_aldenorProfilePoly clPolyLine, bool bOrgData, string csLayer, Color clSysColor, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPolyLine, bOrgData, csLayer, SysColorToVdColor(clVdDocument, clSysColor), null, 1.0, clXData);
        }

        /// <summary>
        /// dNotInterpoliert and dBreite go through unchanged; the line type is null and the scale
        /// is 1.0, as in the overloads above.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, CL_aldenorProfilePoly clPolyLine, bool bOrgData, double dNotInterpoliert, double dBreite, string csLayer, Color clSysColor, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPolyLine, bOrgData, dNotInterpoliert, dBreite, csLayer, SysColorToVdColor(clVdDocument, clSysColor), null, 1.0, clXData);
        }

        /// <summary>
        /// Two-point form: only the colour is converted, and the caller's line type and scale are
        /// kept.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, string csLayer, Color clSysColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, Pkt1, Pkt2, csLayer, SysColorToVdColor(clVdDocument, clSysColor), csLineType, dLineTypeScale, clXData);
        }

        /// <summary>
        /// bClosed is passed through, so closing the three-point figure is decided by the target
        /// overload.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, Point3D Pkt3, bool bClosed, string csLayer, Color clSysColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, Pkt1, Pkt2, Pkt3, bClosed, csLayer, SysColorToVdColor(clVdDocument, clSysColor), csLineType, dLineTypeScale, clXData);
        }

        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, Point3D Pkt3, Point3D Pkt4, bool bClosed, string csLayer, Color clSysColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, Pkt1, Pkt2, Pkt3, Pkt4, bClosed, csLayer, SysColorToVdColor(clVdDocument, clSysColor), csLineType, dLineTypeScale, clXData);
        }

        /// <summary>
        /// The array and nCount are passed through together without being checked against each
        /// other here.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D[] Pkt, int nCount, bool bClose, string csLayer, Color clSysColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, Pkt, nCount, bClose, csLayer, SysColorToVdColor(clVdDocument, clSysColor), csLineType, dLineTypeScale, clXData);
        }

        /// <summary>
        /// dBreite is passed through as given; this overload adds no default for it.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, List<Point3D> clPunkte, bool _bClose, double dBreite, string csLayer, Color clSysColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPunkte, _bClose, dBreite, csLayer, SysColorToVdColor(clVdDocument, clSysColor), csLineType, dLineTypeScale, clXData);
        }

        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, string csLayer, Color clSysColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPolyLine, csLayer, SysColorToVdColor(clVdDocument, clSysColor), csLineType, dLineTypeScale, clXData);
        }

        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, double dBreite, string csLayer, Color clSysColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPolyLine, dBreite, csLayer, SysColorToVdColor(clVdDocument, clSysColor), csLineType, dLineTypeScale, clXData);
        }

        /// <summary>
        /// vdFillMode is passed through unchanged, together with the width and line type.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, VdConstFill vdFillMode, double dBreite, string csLayer, Color clSysColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPolyLine, vdFillMode, dBreite, csLayer, SysColorToVdColor(clVdDocument, clSysColor), csLineType, dLineTypeScale, clXData);
        }

        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLineAttr clPolyLine, string csLayer, Color clSysColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPolyLine, csLayer, SysColorToVdColor(clVdDocument, clSysColor), csLineType, dLineTypeScale, clXData);
        }

        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, CL_aldenorProfilePoly clPolyLine, bool bOrgData, string csLayer, Color clSysColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPolyLine, bOrgData, csLayer, SysColorToVdColor(clVdDocument, clSysColor), csLineType, dLineTypeScale, clXData);
        }

        /// <summary>
        /// Fullest profile form: every argument except the colour reaches the target overload
        /// exactly as received.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, CL_aldenorProfilePoly clPolyLine, bool bOrgData, double dNotInterpoliert, double dBreite, string csLayer, Color clSysColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPolyLine, bOrgData, dNotInterpoliert, dBreite, csLayer, SysColorToVdColor(clVdDocument, clSysColor), csLineType, dLineTypeScale, clXData);
        }

        #endregion

        #region Temporary Screen-Objects

        ///<summary>
        ///initialize temporary screen refresh
        ///</summary>
        public static void GrDraw_Init(vdDocument clVdDocument)
        {
            vdSelection clSel; // selection for drawing
            string csSelName = "CL_aldenorVDRAW_temp_screen";

            // The selection is found by name in the document's Selections collection, so every
            // GrDraw method that uses the same name works on the same object.
            clSel = clVdDocument.Selections.FindName(csSelName);
            // On first use the selection is created and registered in the document, which lets
            // later lookups by name find it.
            if (clSel == null)
            {
                clSel = new vdSelection(csSelName);
                clVdDocument.Selections.AddItem(clSel);
            }

            // Clearing on every Init means each temporary drawing session starts empty and figures
            // from an earlier session are not drawn again.
            clSel.RemoveAll();
        }


        ///<summary>
        ///temporary screen refresh
        ///</summary>
        public static bool GrDraw(vdDocument clVdDocument)
        {
            vdSelection clSel; // selection for drawing
            string csSelName = "CL_aldenorVDRAW_temp_screen";

            clSel = clVdDocument.Selections.FindName(csSelName);
            // Returns false without drawing when GrDraw_Init was never called or nothing was
            // added, so the caller can tell whether anything was shown.
            if (clSel == null || clSel.Count == 0) return false;

            // The selection is not cleared after drawing, so calling GrDraw again redraws the same
            // set until GrDraw_Init or GrDraw_Line empties it.
            clVdDocument.DrawScreenTemporary(clSel);

            return true;
        } // GrDraw


        ///<summary>
        ///add figures to temporary screen refresh
        ///</summary>
        public static bool GrDraw_AddFigure(vdDocument clVdDocument, vdFigure VdFigure, Color clSysColor)
        {
            vdSelection clSel; // selection for drawing
            string csSelName = "CL_aldenorVDRAW_temp_screen";

            clSel = clVdDocument.Selections.FindName(csSelName);
            // The selection is not created here; without a prior GrDraw_Init the figure is
            // rejected and false is returned.
            if (clSel == null)
                return false;

            // The figure is stored only in the temporary selection and is not added to any layout,
            // so it appears on the next GrDraw but does not enter the drawing. The clSysColor
            // argument does not change the figure's colour here.
            clSel.AddItem(VdFigure, false, vdSelection.AddItemCheck.Nochecking);

            return true;
        }


        ///<summary>
        ///add line to temporary screen refresh
        ///</summary>
        public static bool GrDraw_AddLine(vdDocument clVdDocument, Point3D P1, Point3D P2, Color clSysColor)
        {
            vdSelection clSel; // selection for drawing
            string csSelName = "CL_aldenorVDRAW_temp_screen";

            // As in GrDraw_AddFigure, this depends on GrDraw_Init having created the selection.
            clSel = clVdDocument.Selections.FindName(csSelName);
            if (clSel == null)
                return false;

            // The line is built with the document so it has document context for drawing, but it
            // is never appended to layout entities and so stays a screen-only figure.
            vdLine objVdLine = new vdLine(clVdDocument);
            
            if (objVdLine == null) 
                return false;

            objVdLine.StartPoint = new gPoint(P1.X, P1.Y, P1.Z);
            objVdLine.EndPoint = new gPoint(P2.X, P2.Y, P2.Z);

            // The system colour is assigned directly to the pen and is not converted through
            // SysColorToVdColor.
            objVdLine.PenColor.SystemColor = clSysColor;

            // Nothing is drawn yet; the line waits in the selection until GrDraw is called.
            clSel.AddItem(objVdLine, false, vdSelection.AddItemCheck.Nochecking);

            return true;
        }


        ///<summary>
        /// draw and keep a screen line
        ///</summary>
        public static void GrDraw_Line(vdDocument clVdDocument, Point3D P1, Point3D P2, vdColor clVdColor)
        {
            vdSelection clSel; // selection for drawing
            string csSelName = "CL_aldenorVDRAW_temp_screen";

            // Creates the selection when it is missing, like GrDraw_Init, so this method can be
            // used without calling Init first.
            clSel = clVdDocument.Selections.FindName(csSelName);
            if (clSel == null)
            {
                clSel = new vdSelection(csSelName);
                clVdDocument.Selections.AddItem(clSel);
            }
            // Anything already collected with GrDraw_AddFigure or GrDraw_AddLine is thrown away,
            // so this line is drawn alone.
            clSel.RemoveAll();

            vdLine objVdLine = new vdLine(clVdDocument);
            objVdLine.StartPoint = new gPoint(P1.X, P1.Y, P1.Z);
            objVdLine.EndPoint = new gPoint(P2.X, P2.Y, P2.Z);
            objVdLine.PenColor = clVdColor;

            // The line is left in the selection after drawing, which is what keeps it: a later
            // GrDraw call shows it again until the selection is cleared.
            clSel.AddItem(objVdLine, false, vdSelection.AddItemCheck.Nochecking);

            clVdDocument.DrawScreenTemporary(clSel);
        } // GrDraw_Line


        ///<summary>
        /// draw and keep a screen line
        ///</summary>
        public static void GrDraw_Line(vdDocument clVdDocument, Point3D P1, Point3D P2, Color clSysColor)
        {
            vdColor clVdColor;

            // Converts the system colour to a document colour, then draws through the vdColor
            // overload, which clears and reuses the shared selection.
            clVdColor = SysColorToVdColor(clVdDocument, clSysColor);
            GrDraw_Line(clVdDocument, P1, P2, clVdColor);
        } // GrDraw_Line


        ///<summary>
        /// draw and keep a screen line
        ///</summary>
        public static void GrDraw_Line(vdDocument clVdDocument, Point3D P1, Point3D P2, int nColor)
        {
            vdColor clVdColor;         
            
            // The colour index is turned into a document colour first, so all three GrDraw_Line
            // forms share one drawing path.
            clVdColor = ColorIndexToVdColor(clVdDocument, nColor);
            GrDraw_Line(clVdDocument, P1, P2, clVdColor);            
        }

        #endregion

        #region Lines
        
        ///<summary>
        ///draw a line in world-coordinate-system
        ///</summary>
        public static vdHandle CreateLine(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, string csLayer, short sFarbe, CL_aldenorXData clXData)
        {
            // The layer is created before the FindName lookup below so that the lookup can find
            // it; when csLayer is null or empty, no layer is created.
            if (!String.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);

            // The line is tied to the document without being registered, and setDocumentDefaults
            // runs before the explicit assignments so that the colour and layer set below override
            // the document defaults instead of being overwritten by them.
            vdLine objVdLine = new vdLine();
            objVdLine.SetUnRegisterDocument(clVdDocument);
            objVdLine.setDocumentDefaults();
            objVdLine.StartPoint = new gPoint(Pkt1.X, Pkt1.Y, Pkt1.Z);
            objVdLine.EndPoint = new gPoint(Pkt2.X, Pkt2.Y, Pkt2.Z);
            // Uses a palette colour index, unlike the overload below, which sets a system colour.
            objVdLine.PenColor.ColorIndex = sFarbe;
            objVdLine.Layer = clVdDocument.Layers.FindName(csLayer);

            //xdata
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(objVdLine);

            // The extended data is attached before the line enters the layout, so the entity is
            // complete when it is added.
            AddToActiveLayoutEntities(clVdDocument, objVdLine);

            // The handle lets callers find this entity again later.
            return objVdLine.Handle;

        } // CreateLine
        #endregion

        #region Line with system-Color
        
        ///<summary>
        ///draw a line in world-coordinate-system
        ///</summary>
        public static vdHandle CreateLine(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, string csLayer, Color clSysColor, CL_aldenorXData clXData)
        {
            // Same steps as the colour-index version, except that the pen gets a System.Drawing
            // colour through SystemColor.
            if (!String.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);

            vdLine objVdLine = new vdLine();
            objVdLine.SetUnRegisterDocument(clVdDocument);
            objVdLine.setDocumentDefaults();
            objVdLine.StartPoint = new gPoint(Pkt1.X, Pkt1.Y, Pkt1.Z);
            objVdLine.EndPoint = new gPoint(Pkt2.X, Pkt2.Y, Pkt2.Z);
            objVdLine.PenColor.SystemColor = clSysColor;
            objVdLine.Layer = clVdDocument.Layers.FindName(csLayer);

            //xdata
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(objVdLine);

            AddToActiveLayoutEntities(clVdDocument, objVdLine);

            return objVdLine.Handle;

        } // CreateLine
        #endregion

        #region Create 3D-Line

        ///<summary>
        ///draw a line in world-coordinate-system
        ///</summary>
        public static vdHandle CreateLine(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, double dZ, string csLayer, short sFarbe, CL_aldenorXData clXData)
        {
            // Flat variant: both end points take dZ as their height and ignore the Z values of the
            // input points.
            if (!String.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);

            vdLine objVdLine = new vdLine();
            objVdLine.SetUnRegisterDocument(clVdDocument);
            objVdLine.setDocumentDefaults();            
            // For example, Pkt1 (0,0,5), Pkt2 (10,0,7) and dZ 2 give a line from (0,0,2) to
            // (10,0,2).
            objVdLine.StartPoint = new gPoint(Pkt1.X, Pkt1.Y, dZ);
            objVdLine.EndPoint = new gPoint(Pkt2.X, Pkt2.Y, dZ);
            objVdLine.PenColor.ColorIndex = sFarbe;
            objVdLine.Layer = clVdDocument.Layers.FindName(csLayer);

            //xdata
            if(clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(objVdLine);

            AddToActiveLayoutEntities(clVdDocument, objVdLine);

            return objVdLine.Handle;

        } // CreateLine

        ///<summary>
        ///draw a line in world-coordinate-system
        ///</summary>
        public static vdHandle CreateLine(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, double dZ, string csLayer, Color clSysColor, CL_aldenorXData clXData)
        {
            // Same flattening to dZ as the colour-index version, with a system colour instead.
            if (!String.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);

            vdLine objVdLine = new vdLine();
            objVdLine.SetUnRegisterDocument(clVdDocument);
            objVdLine.setDocumentDefaults();
            objVdLine.StartPoint = new gPoint(Pkt1.X, Pkt1.Y, dZ);
            objVdLine.EndPoint = new gPoint(Pkt2.X, Pkt2.Y, dZ);
            objVdLine.PenColor.SystemColor = clSysColor; 
            objVdLine.Layer = clVdDocument.Layers.FindName(csLayer);

            //xdata
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(objVdLine);

            AddToActiveLayoutEntities(clVdDocument, objVdLine);

            return objVdLine.Handle;

        } // CreateLine

        
        #endregion

        #region Create a line with pen-width
        
        ///<summary>
        ///draw a line in world-coordinate-system
        ///</summary>
        public static vdHandle CreateLine(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, string csLayer, short sFarbe, double dPenWidth, CL_aldenorXData clXData)
        {
            // Same as the basic colour-index CreateLine, plus an explicit pen width.
            if (!String.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);

            vdLine objVdLine = new vdLine();
            objVdLine.SetUnRegisterDocument(clVdDocument);
            objVdLine.setDocumentDefaults();
            objVdLine.StartPoint = new gPoint(Pkt1.X, Pkt1.Y, Pkt1.Z);
            objVdLine.EndPoint = new gPoint(Pkt2.X, Pkt2.Y, Pkt2.Z);
            objVdLine.PenColor.ColorIndex = sFarbe;
            // dPenWidth is set on the entity itself, so this line uses it instead of the layer's
            // width.
            objVdLine.PenWidth = dPenWidth;
            objVdLine.Layer = clVdDocument.Layers.FindName(csLayer);

            //xdata
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(objVdLine);

            AddToActiveLayoutEntities(clVdDocument, objVdLine);

            return objVdLine.Handle;

        } // CreateLine

        ///<summary>
        ///draw a line in world-coordinate-system
        ///</summary>
        public static vdHandle CreateLine(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, string csLayer, Color clSysColor, double dPenWidth, CL_aldenorXData clXData)
        {
            // System-colour counterpart of the pen-width overload above.
            if (!String.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);

            vdLine objVdLine = new vdLine();
            objVdLine.SetUnRegisterDocument(clVdDocument);
            objVdLine.setDocumentDefaults();
            objVdLine.StartPoint = new gPoint(Pkt1.X, Pkt1.Y, Pkt1.Z);
            objVdLine.EndPoint = new gPoint(Pkt2.X, Pkt2.Y, Pkt2.Z);
            objVdLine.PenColor.SystemColor = clSysColor;
            objVdLine.PenWidth = dPenWidth;
            objVdLine.Layer = clVdDocument.Layers.FindName(csLayer);

            //xdata
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(objVdLine);

            AddToActiveLayoutEntities(clVdDocument, objVdLine);

            return objVdLine.Handle;

        } // CreateLine

        #endregion

        #region Point-Cross with color-index &|system color
        ///<summary>
        ///draw a cross in world-coordinate-system with color index
        ///</summary>
        public static void CreatePointCross(vdDocument clVdDocument, Point3D Pkt, double dStep, string csLayer, short sFarbe, CL_aldenorXData clXData)
        {
            // Builds the cross from two separate line entities centred on Pkt, each arm reaching
            // dStep either side. For example, Pkt (10,20,0) and dStep 2 give (8,20,0)-(12,20,0)
            // and (10,18,0)-(10,22,0). No handle is returned, so the two lines cannot be looked up
            // through this call.
            if (!String.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);

            vdLine objVdLine = new vdLine();
            objVdLine.SetUnRegisterDocument(clVdDocument);
            objVdLine.setDocumentDefaults();

            objVdLine.StartPoint = new gPoint(Pkt.X - dStep, Pkt.Y, Pkt.Z);
            objVdLine.EndPoint = new gPoint(Pkt.X + dStep, Pkt.Y, Pkt.Z);
            objVdLine.PenColor.ColorIndex = sFarbe;
            //attach it to this layer
            objVdLine.Layer = clVdDocument.Layers.FindName(csLayer);

            //xdata
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(objVdLine);

            //Now add the line to drawing and update
            //An alternative is to call AddAt or AppendEntity to add the line to model space or to paper space
            //According to the current active layout
            AddToActiveLayoutEntities(clVdDocument, objVdLine);

            // A new vdLine is needed for the second arm because the first one already belongs to
            // the layout; the same layer, colour and extended data are applied again.
            objVdLine = new vdLine();
            objVdLine.SetUnRegisterDocument(clVdDocument);
            objVdLine.setDocumentDefaults();

            objVdLine.StartPoint = new gPoint(Pkt.X, Pkt.Y - dStep, Pkt.Z);
            objVdLine.EndPoint = new gPoint(Pkt.X, Pkt.Y + dStep, Pkt.Z);
            objVdLine.PenColor.ColorIndex = sFarbe;
            //attach it to this layer
            objVdLine.Layer = clVdDocument.Layers.FindName(csLayer);

            //xdata
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(objVdLine);

            //Now add the line to drawing and update
            //An alternative is to call AddAt or AppendEntity to add the line to model space or to paper space
            //According to the current active layout
            AddToActiveLayoutEntities(clVdDocument, objVdLine);
        } // CreatePointCross


        ///<summary>
        ///draw a cross in world-coordinate-system with system color
        ///</summary>
        public static void CreatePointCross(vdDocument clVdDocument, Point3D Pkt, double dStep, string csLayer, Color clSysColor, CL_aldenorXData clXData)
        {
            // Same two-arm cross, with a system colour assigned to each arm's pen.
            if (!String.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);

            vdLine objVdLine = new vdLine();
            objVdLine.SetUnRegisterDocument(clVdDocument);
            objVdLine.setDocumentDefaults();

            objVdLine.StartPoint = new gPoint(Pkt.X - dStep, Pkt.Y, Pkt.Z);
            objVdLine.EndPoint = new gPoint(Pkt.X + dStep, Pkt.Y, Pkt.Z);
            objVdLine.PenColor.SystemColor = clSysColor;
            //attach it to this layer
            objVdLine.Layer = clVdDocument.Layers.FindName(csLayer);

            //xdata
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(objVdLine);

            //Now add the line to drawing and update
            //An alternative is to call AddAt or AppendEntity to add the line to model space or to paper space
            //According to the current active layout
            AddToActiveLayoutEntities(clVdDocument, objVdLine);

            objVdLine = new vdLine();
            objVdLine.SetUnRegisterDocument(clVdDocument);
            objVdLine.setDocumentDefaults();

            objVdLine.StartPoint = new gPoint(Pkt.X, Pkt.Y - dStep, Pkt.Z);
            objVdLine.EndPoint = new gPoint(Pkt.X, Pkt.Y + dStep, Pkt.Z);
            objVdLine.PenColor.SystemColor = clSysColor;
            //attach it to this layer
            objVdLine.Layer = clVdDocument.Layers.FindName(csLayer);

            //xdata
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(objVdLine);

            //Now add the line to drawing and update
            //An alternative is to call AddAt or AppendEntity to add the line to model space or to paper space
            //According to the current active layout
            AddToActiveLayoutEntities(clVdDocument, objVdLine);
        } // CreatePointCross

        
        ///<summary>
        ///draw a cross in world-coordinate-system with system color and Transformation matrix
        ///</summary>
        public static void CreatePointCross(vdDocument clVdDocument, Point3D Pkt, double dStep, string csLayer, Color clSysColor, Matrix clTransformationMatrix, CL_aldenorXData clXData)
        {
            // The cross is built around Pkt in untransformed coordinates and then each arm is
            // mapped by the matrix. With a null matrix the result matches the overload above.
            if (!String.IsNullOrEmpty(csLayer)) AddNewLayer(csLayer, clVdDocument);

            vdLine objVdLine = new vdLine();
            objVdLine.SetUnRegisterDocument(clVdDocument);
            objVdLine.setDocumentDefaults();

            objVdLine.StartPoint = new gPoint(Pkt.X - dStep, Pkt.Y, Pkt.Z);
            objVdLine.EndPoint = new gPoint(Pkt.X + dStep, Pkt.Y, Pkt.Z);
            objVdLine.PenColor.SystemColor = clSysColor;
            //attach it to this layer
            objVdLine.Layer = clVdDocument.Layers.FindName(csLayer);

            //xdata
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(objVdLine);

            //Transform
            if (clTransformationMatrix != null) objVdLine.Transformby(clTransformationMatrix);

            //Now add the line to drawing and update
            //An alternative is to call AddAt or AppendEntity to add the line to model space or to paper space
            //According to the current active layout
            AddToActiveLayoutEntities(clVdDocument, objVdLine);

            objVdLine = new vdLine();
            objVdLine.SetUnRegisterDocument(clVdDocument);
            objVdLine.setDocumentDefaults();

            objVdLine.StartPoint = new gPoint(Pkt.X, Pkt.Y - dStep, Pkt.Z);
            objVdLine.EndPoint = new gPoint(Pkt.X, Pkt.Y + dStep, Pkt.Z);
            objVdLine.PenColor.SystemColor = clSysColor;
            //attach it to this layer
            objVdLine.Layer = clVdDocument.Layers.FindName(csLayer);

            //xdata
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(objVdLine);

            //Transform
            if (clTransformationMatrix != null) objVdLine.Transformby(clTransformationMatrix);

            //Now add the line to drawing and update
            //An alternative is to call AddAt or AppendEntity to add the line to model space or to paper space
            //According to the current active layout
            AddToActiveLayoutEntities(clVdDocument, objVdLine);
        }
        #endregion

        #region Querys

        ///<summary>
        ///get first element of keyword
        ///</summary>
        static string KeyWord(string csKeywordString)
        {
            // Null or empty input gives an empty string instead of failing in Split.
            if (String.IsNullOrEmpty(csKeywordString)) return string.Empty;
            // Only the text before the first ';' is kept; for example "Yes;Y" gives "Yes", and a
            // string without ';' comes back whole.
            string[] csKeywords = csKeywordString.Split(';');
            return csKeywords[0];
        } // KeyWord


        ///<summary>
        ///query with yes/no
        ///</summary>
        public static DialogResult QueryYesNo(vdDocument clVdDocument, string csPrompt, bool bDefaultYes)
        {
            // The full resource strings, which may hold several ';'-separated words, are given as
            // the accepted input, while the default and the comparison below use only the first
            // word of each.
            string[] WordList = { mimeBex.Properties.mimeBex_Res.KeyWord_No,
                                 mimeBex.Properties.mimeBex_Res.KeyWord_Yes };

            string csKeyWord = "";
            // bDefaultYes picks which first keyword is offered when the user just confirms.
            string csDefault = bDefaultYes == true ? KeyWord(mimeBex.Properties.mimeBex_Res.KeyWord_Yes) :
                                                     KeyWord(mimeBex.Properties.mimeBex_Res.KeyWord_No);
            
            DialogResult hResult = DialogResult.No;

            // The prompt is shown only while the string is read and is cleared right after, so it
            // does not stay on the command line.
            clVdDocument.Prompt(csPrompt);
            clVdDocument.ActionUtility.SetAcceptedStringValues(WordList, csDefault);
            csKeyWord = clVdDocument.ActionUtility.getUserString();
            clVdDocument.Prompt(null);
            
            //if null, answer no
            if (csKeyWord == null) hResult = DialogResult.No;

            //no
            else if (csKeyWord.Equals(KeyWord(mimeBex.Properties.mimeBex_Res.KeyWord_No))) hResult = DialogResult.No;
            else hResult = DialogResult.Yes;

            return hResult;
        } // QueryYesNo


        ///<summary>
        ///query-point with format
        ///</summary>
        public static StatusCode GetPoint(vdDocument clVdDocument, out gPoint dNewPnt, string p_csPrompt, int nDecimals)
        {
            clVdDocument.Prompt(p_csPrompt);
            // getUserPoint fills dNewPnt and reports through StatusCode whether a point was
            // actually picked.
            StatusCode nReturn = clVdDocument.ActionUtility.getUserPoint(out dNewPnt);
            clVdDocument.Prompt(null);
            if (nReturn == StatusCode.Success)
            {
                // The picked point is in user coordinates; the User2WorldMatrix transform is
                // applied to dNewPnt itself, so it returns to the caller in world coordinates.
                Matrix clMatrix  = clVdDocument.User2WorldMatrix; 
                clMatrix.Transform(dNewPnt);
                
                // A negative nDecimals turns rounding off. Only x and y are rounded and z keeps
                // its full value; for example, x 12.3456 with nDecimals 2 becomes 12.35. Values
                // above 15 make Math.Round throw.
                if (nDecimals >= 0)
                {
                    dNewPnt.x = Math.Round(dNewPnt.x, nDecimals);
                    dNewPnt.y = Math.Round(dNewPnt.y, nDecimals);
                }

                return nReturn;
            }
            else
                return nReturn;
        } // GetPoint
        #endregion
    }
}
