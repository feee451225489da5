/*
 * Builds VectorDraw polyline entities from several point sources and adds each one to the active
 * layout of a given document. Every full builder follows the same sequence. It ensures the named
 * layer exists, creates a polyline bound to the document with document defaults, and appends the
 * vertices. It then sets the layer, pen, closure, line type or fill, attaches optional extended
 * data, and adds the figure to the layout. The short overloads only supply defaults and forward to
 * a full builder. Most builders return the new entity's handle, while the two array-based 2D
 * builders return a bool.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Constants;

using aldenor.VDRAW;
using aldenor.GEO;

namespace aldenor.VDRAW
{
    public partial class CL_aldenorVDRAW
    {
        /// <summary>
        /// Full 2D builder with an indexed color. It takes the slice Pkt[nStart] to Pkt[nStart +
        /// nCount - 1]; for example, nStart = 2 and nCount = 3 appends points 2, 3 and 4. Each
        /// vertex keeps its own Z from the point. A slice that runs past the end of the list makes
        /// the List indexer throw before anything is added to the layout.
        /// </summary>
        public static vdHandle CreatePolyline2D(vdDocument clVdDocument, List<Point3D> Pkt, int nStart, int nCount, double dZ, VdConstSplineFlag ePoly2dType, bool bClosed, VdConstFill vdFillMode, double dBreite, string csLayer, short sFarbe, CL_aldenorXData clXData)
        {
            // The layer is created first so that the FindName lookup further down can resolve it.
            // An empty or null name leaves the figure on whatever layer the document defaults
            // assign.
            if (!String.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

            // The figure is bound to the document and given document defaults before any property
            // is set. Every explicit assignment below then overrides those defaults instead of
            // being overwritten by them.
            vdPolyline vdFigure = new vdPolyline();
            vdFigure.SetUnRegisterDocument(clVdDocument);
            vdFigure.setDocumentDefaults();

            // With nCount equal to 0 the loop appends nothing and an empty polyline is still added
            // to the layout.
            for (int i = 0; i < nCount; i++)
                vdFigure.AppendVertex(new Vertex(Pkt[i + nStart].X, Pkt[i + nStart].Y, Pkt[i + nStart].Z));

            if (!String.IsNullOrEmpty(csLayer))
                vdFigure.Layer = clVdDocument.Layers.FindName(csLayer);

            // Width, spline type, pen color and the open or closed flag all come straight from the
            // arguments.
            vdFigure.PenWidth = dBreite;
            vdFigure.SPlineFlag = ePoly2dType;
            vdFigure.PenColor.ColorIndex = sFarbe;
            vdFigure.Flag = bClosed ? VdConstPlineFlag.PlFlagCLOSE : VdConstPlineFlag.PlFlagOPEN;

            // A fresh hatch property set is created here, so the fill mode and fill color are
            // applied on every call. The fill uses the same color index as the pen.
            vdFigure.HatchProperties = new vdHatchProperties();
            vdFigure.HatchProperties.FillMode = vdFillMode;
            vdFigure.HatchProperties.FillColor.ColorIndex = sFarbe;

            // Extended data is attached before the figure enters the layout, so the entity already
            // carries it when it is added.
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(vdFigure);

            // Only this call places the figure among the active layout's entities. Everything
            // above only prepares the object.
            AddToActiveLayoutEntities(clVdDocument, vdFigure);

            // The handle lets callers find or change the entity later.
            return vdFigure.Handle;
        }

        /// <summary>
        /// Same builder as the indexed-color version, except that the pen and fill take a
        /// System.Drawing.Color instead of a color index.
        /// </summary>
        public static vdHandle CreatePolyline2D(vdDocument clVdDocument, List<Point3D> Pkt, int nStart, int nCount, double dZ, VdConstSplineFlag ePoly2dType, bool bClosed, VdConstFill vdFillMode, double dBreite, string csLayer, System.Drawing.Color clSysColor, CL_aldenorXData clXData)
        {
            if (!String.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

            vdPolyline vdFigure = new vdPolyline();
            vdFigure.SetUnRegisterDocument(clVdDocument);
            vdFigure.setDocumentDefaults();

            for (int i = 0; i < nCount; i++)
                vdFigure.AppendVertex(new Vertex(Pkt[i + nStart].X, Pkt[i + nStart].Y, Pkt[i + nStart].Z));

            if (!String.IsNullOrEmpty(csLayer))
                vdFigure.Layer = clVdDocument.Layers.FindName(csLayer);

            vdFigure.PenWidth = dBreite;
            vdFigure.SPlineFlag = ePoly2dType;
            // Both the pen and the hatch fill receive the same system color.
            vdFigure.PenColor.SystemColor = clSysColor;
            vdFigure.Flag = bClosed ? VdConstPlineFlag.PlFlagCLOSE : VdConstPlineFlag.PlFlagOPEN;

            vdFigure.HatchProperties = new vdHatchProperties();
            vdFigure.HatchProperties.FillMode = vdFillMode;
            vdFigure.HatchProperties.FillColor.SystemColor = clSysColor;

            // The color's alpha is copied to the fill's AlphaBlending only when it differs from
            // m_nMaxLengthName. When the two are equal, no alpha blending is set on the fill.
            if (clSysColor.A != m_nMaxLengthName)
                vdFigure.HatchProperties.FillColor.AlphaBlending = clSysColor.A;

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(vdFigure);

            AddToActiveLayoutEntities(clVdDocument, vdFigure);

            return vdFigure.Handle;
        }

        /// <summary>
        /// Uses the whole list, from index 0 for Pkt.Count points, and forwards to the
        /// indexed-color slice builder. An empty list therefore yields an empty polyline.
        /// </summary>
        public static vdHandle CreatePolyline2D(vdDocument clVdDocument, List<Point3D> Pkt, double dZ, VdConstSplineFlag ePoly2dType, bool bClosed, VdConstFill vdFillMode, double dBreite, string csLayer, short sFarbe, CL_aldenorXData clXData)
        {
            vdHandle vdHandle = CreatePolyline2D(clVdDocument, Pkt, 0, Pkt.Count, dZ, ePoly2dType, bClosed, vdFillMode, dBreite, csLayer, sFarbe, clXData);
            return vdHandle;
        }

        /// <summary>
        /// Whole-list variant of the system-color builder, with closure and fill mode passed
        /// through unchanged.
        /// </summary>
        public static vdHandle CreatePolyline2D(vdDocument clVdDocument, List<Point3D> Pkt, double dZ, VdConstSplineFlag ePoly2dType, bool bClosed, VdConstFill vdFillMode, double dBreite, string csLayer, System.Drawing.Color clSysColor, CL_aldenorXData clXData)
        {
            vdHandle vdHandle = CreatePolyline2D(clVdDocument, Pkt, 0, Pkt.Count, dZ, ePoly2dType, bClosed, vdFillMode, dBreite, csLayer, clSysColor, clXData);
            return vdHandle;
        }

        /// <summary>
        /// Open, unfilled whole-list polyline with a caller-chosen spline type, using an indexed
        /// color.
        /// </summary>
        public static vdHandle CreatePolyline2D(vdDocument clVdDocument, List<Point3D> Pkt, double dZ, VdConstSplineFlag ePoly2dType, double dBreite, string csLayer, short sFarbe, CL_aldenorXData clXData)
        {
            vdHandle vdHandle = CreatePolyline2D(clVdDocument, Pkt, 0, Pkt.Count, dZ, ePoly2dType, false, VdConstFill.VdFillModeNone, dBreite, csLayer, sFarbe, clXData);
            return vdHandle;
        }

        /// <summary>
        /// System-color counterpart of the open, unfilled overload above.
        /// </summary>
        public static vdHandle CreatePolyline2D(vdDocument clVdDocument, List<Point3D> Pkt, double dZ, VdConstSplineFlag ePoly2dType, double dBreite, string csLayer, System.Drawing.Color clSysColor, CL_aldenorXData clXData)
        {
            vdHandle vdHandle = CreatePolyline2D(clVdDocument, Pkt, 0, Pkt.Count, dZ, ePoly2dType, false, VdConstFill.VdFillModeNone, dBreite, csLayer, clSysColor, clXData);
            return vdHandle;
        }

        /// <summary>
        /// Plainest 2D form: whole list, no spline smoothing, open and no fill. Only width, layer,
        /// color and extended data remain for the caller to choose.
        /// </summary>
        public static vdHandle CreatePolyline2D(vdDocument clVdDocument, List<Point3D> Pkt, double dZ, double dBreite, string csLayer, short sFarbe, CL_aldenorXData clXData)
        {
            vdHandle vdHandle = CreatePolyline2D(clVdDocument, Pkt, 0, Pkt.Count, dZ, VdConstSplineFlag.SFlagNONE, false, VdConstFill.VdFillModeNone, dBreite, csLayer, sFarbe, clXData);
            return vdHandle;
        }

        /// <summary>
        /// System-color counterpart of the plainest 2D form.
        /// </summary>
        public static vdHandle CreatePolyline2D(vdDocument clVdDocument, List<Point3D> Pkt, double dZ, double dBreite, string csLayer, System.Drawing.Color clSysColor, CL_aldenorXData clXData)
        {
            vdHandle vdHandle = CreatePolyline2D(clVdDocument, Pkt, 0, Pkt.Count, dZ, VdConstSplineFlag.SFlagNONE, false, VdConstFill.VdFillModeNone, dBreite, csLayer, clSysColor, clXData);
            return vdHandle;
        }

        /// <summary>
        /// Array-based builder. Row i supplies X, Y and Z from columns 0, 1 and 2, and only the
        /// first nCount rows are read. Unlike the list builders it sets no hatch properties, so the
        /// fill stays at whatever the document defaults assign.
        /// </summary>
        public static bool CreatePolyline2D(vdDocument clVdDocument, double[,] dVertexList, int nCount, double dZ, VdConstSplineFlag ePoly2dType, bool bClosed, double dBreite, string csLayer, short sFarbe, CL_aldenorXData clXData)
        {
            if (!String.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

            vdPolyline vdFigure = new vdPolyline();
            vdFigure.SetUnRegisterDocument(clVdDocument);
            vdFigure.setDocumentDefaults();

            // The array must have at least nCount rows and three columns, or the indexer throws
            // before the figure reaches the layout.
            for (int i = 0; i < nCount; i++)
                vdFigure.AppendVertex(new Vertex(dVertexList[i, 0], dVertexList[i, 1], dVertexList[i, 2]));

            if (!String.IsNullOrEmpty(csLayer))
                vdFigure.Layer = clVdDocument.Layers.FindName(csLayer);

            vdFigure.PenWidth = dBreite;
            vdFigure.SPlineFlag = ePoly2dType;
            vdFigure.PenColor.ColorIndex = sFarbe;
            vdFigure.Flag = bClosed ? VdConstPlineFlag.PlFlagCLOSE : VdConstPlineFlag.PlFlagOPEN;

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(vdFigure);

            AddToActiveLayoutEntities(clVdDocument, vdFigure);

            // The result is true on every path that returns; there is no false outcome in this
            // method.
            return true;
        }

        /// <summary>
        /// Filled variant of the array builder. It takes no closure argument, and the outline is
        /// always flagged closed so the fill has a bounded area.
        /// </summary>
        public static bool CreatePolyline2D(vdDocument clVdDocument, double[,] dVertexList, int nCount, double dZ, VdConstSplineFlag ePoly2dType, VdConstFill vdFillMode, double dBreite, string csLayer, short sFarbe, CL_aldenorXData clXData)
        {
            if (!String.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

            vdPolyline vdFigure = new vdPolyline();
            vdFigure.SetUnRegisterDocument(clVdDocument);
            vdFigure.setDocumentDefaults();

            for (int i = 0; i < nCount; i++)
                vdFigure.AppendVertex(new Vertex(dVertexList[i, 0], dVertexList[i, 1], dVertexList[i, 2]));

            if (!String.IsNullOrEmpty(csLayer))
                vdFigure.Layer = clVdDocument.Layers.FindName(csLayer);

            vdFigure.PenWidth = dBreite;
            vdFigure.SPlineFlag = ePoly2dType;
            vdFigure.PenColor.ColorIndex = sFarbe;
            // The closed flag is fixed here regardless of the input, unlike the overload above,
            // which reads bClosed.
            vdFigure.Flag = VdConstPlineFlag.PlFlagCLOSE;

            // The fill mode comes from the caller, and the fill color reuses the pen's color
            // index.
            vdFigure.HatchProperties = new vdHatchProperties();
            vdFigure.HatchProperties.FillMode = vdFillMode;
            vdFigure.HatchProperties.FillColor.ColorIndex = sFarbe;

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(vdFigure);

            AddToActiveLayoutEntities(clVdDocument, vdFigure);

            // Like the open array builder, this returns true on every path that returns.
            return true;
        }

        /// <summary>
        /// Each of the following 3D shorthands passes null as the line type and 1.0 as its scale.
        /// The line-type branch in the full builders is therefore skipped and the figure keeps the
        /// document's default line type.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, string csLayer, vdColor clVdColor, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, Pkt1, Pkt2, csLayer, clVdColor, null, 1.0, clXData);
        }

        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, Point3D Pkt3, bool bClosed, string csLayer, vdColor clVdColor, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, Pkt1, Pkt2, Pkt3, bClosed, csLayer, clVdColor, null, 1.0, clXData);
        }

        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, Point3D Pkt3, Point3D Pkt4, bool bClosed, string csLayer, vdColor clVdColor, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, Pkt1, Pkt2, Pkt3, Pkt4, bClosed, csLayer, clVdColor, null, 1.0, clXData);
        }

        /// <summary>
        /// Array shorthand that forwards nCount unchanged. The full builder reads Pkt[0] to
        /// Pkt[nCount - 1], so the array must be at least that long.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D[] Pkt, int nCount, bool bClosed, string csLayer, vdColor clVdColor, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, Pkt, nCount, bClosed, csLayer, clVdColor, null, 1.0, clXData);
        }

        /// <summary>
        /// List shorthand. The full builder it reaches may close the polyline by itself when the
        /// first and last points coincide.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, List<Point3D> clPunkte, bool _bClose, double dBreite, string csLayer, vdColor clVdColor, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPunkte, _bClose, dBreite, csLayer, clVdColor, null, 1.0, clXData);
        }

        /// <summary>
        /// Forwards the whole PolyLine3D with its layer and color, adding only the default line
        /// type arguments.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, string csLayer, vdColor clVdColor, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPolyLine, csLayer, clVdColor, null, 1.0, clXData);
        }

        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, double dBreite, string csLayer, vdColor clVdColor, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPolyLine, dBreite, csLayer, clVdColor, null, 1.0, clXData);
        }

        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, VdConstFill vdFillMode, double dBreite, string csLayer, vdColor clVdColor, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPolyLine, vdFillMode, dBreite, csLayer, clVdColor, null, 1.0, clXData);
        }

        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLineAttr clPolyLine, string csLayer, vdColor clVdColor, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPolyLine, csLayer, clVdColor, null, 1.0, clXData);
        }

        /// <summary>
        /// The bOrgData and dNotInterpoliert values are passed through untouched, so their effect
        /// lies entirely in the overload that receives them.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, CL_aldenorProfilePoly clPolyLine, bool bOrgData, string csLayer, vdColor clVdColor, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPolyLine, bOrgData, csLayer, clVdColor, null, 1.0, clXData);
        }

        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, CL_aldenorProfilePoly clPolyLine, bool bOrgData, double dNotInterpoliert, double dBreite, string csLayer, vdColor clVdColor, CL_aldenorXData clXData)
        {
            return CreatePolyline3D(clVdDocument, clPolyLine, bOrgData, dNotInterpoliert, dBreite, csLayer, clVdColor, null, 1.0, clXData);
        }

        /// <summary>
        /// Two-point builder that draws a single open segment. It sets no pen width, so the width
        /// stays at the document default.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, string csLayer, vdColor clVdColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            if (!String.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

            vdPolyline vdFigure = new vdPolyline();
            vdFigure.SetUnRegisterDocument(clVdDocument);
            vdFigure.setDocumentDefaults();

            vdFigure.AppendVertex(new Vertex(Pkt1.X, Pkt1.Y, Pkt1.Z));
            vdFigure.AppendVertex(new Vertex(Pkt2.X, Pkt2.Y, Pkt2.Z));

            if (!String.IsNullOrEmpty(csLayer))
                vdFigure.Layer = clVdDocument.Layers.FindName(csLayer);

            // The caller's vdColor object is assigned directly as the pen color. Unlike the 2D
            // builders, no color index or system color is set separately.
            vdFigure.PenColor = clVdColor;
            vdFigure.Flag = VdConstPlineFlag.PlFlagOPEN;

            // A line type is applied only when a name is given and the document already has a line
            // type with that name.
            if (!String.IsNullOrEmpty(csLineType))
            {
                vdLineType vdLineType = clVdDocument.LineTypes.FindName(csLineType);

                // When the name is not found, both the line type and its scale are left at their
                // defaults, so dLineTypeScale has no effect without a matching line type.
                if (vdLineType != null)
                {
                    vdFigure.LineType = vdLineType;
                    vdFigure.LineTypeScale = dLineTypeScale;
                }
            }

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(vdFigure);

            AddToActiveLayoutEntities(clVdDocument, vdFigure);

            return vdFigure.Handle;
        }

        /// <summary>
        /// Three-point builder. With bClosed set it draws a closed triangle; otherwise it draws an
        /// open two-segment path.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, Point3D Pkt3, bool bClosed, string csLayer, vdColor clVdColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            if (!String.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

            vdPolyline vdFigure = new vdPolyline();
            vdFigure.SetUnRegisterDocument(clVdDocument);
            vdFigure.setDocumentDefaults();

            vdFigure.AppendVertex(new Vertex(Pkt1.X, Pkt1.Y, Pkt1.Z));
            vdFigure.AppendVertex(new Vertex(Pkt2.X, Pkt2.Y, Pkt2.Z));
            vdFigure.AppendVertex(new Vertex(Pkt3.X, Pkt3.Y, Pkt3.Z));

            if (!String.IsNullOrEmpty(csLayer))
                vdFigure.Layer = clVdDocument.Layers.FindName(csLayer);

            vdFigure.PenColor = clVdColor;
            vdFigure.Flag = bClosed ? VdConstPlineFlag.PlFlagCLOSE : VdConstPlineFlag.PlFlagOPEN;

            if (!String.IsNullOrEmpty(csLineType))
            {
                vdLineType vdLineType = clVdDocument.LineTypes.FindName(csLineType);

                if (vdLineType != null)
                {
                    vdFigure.LineType = vdLineType;
                    vdFigure.LineTypeScale = dLineTypeScale;
                }
            }

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(vdFigure);

            AddToActiveLayoutEntities(clVdDocument, vdFigure);

            return vdFigure.Handle;
        }

        /// <summary>
        /// Four-point builder, following the same steps as the three-point version with one more
        /// vertex. When closed, it draws a quadrilateral.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, Point3D Pkt3, Point3D Pkt4, bool bClosed, string csLayer, vdColor clVdColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            if (!String.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

            vdPolyline vdFigure = new vdPolyline();
            vdFigure.SetUnRegisterDocument(clVdDocument);
            vdFigure.setDocumentDefaults();

            vdFigure.AppendVertex(new Vertex(Pkt1.X, Pkt1.Y, Pkt1.Z));
            vdFigure.AppendVertex(new Vertex(Pkt2.X, Pkt2.Y, Pkt2.Z));
            vdFigure.AppendVertex(new Vertex(Pkt3.X, Pkt3.Y, Pkt3.Z));
            vdFigure.AppendVertex(new Vertex(Pkt4.X, Pkt4.Y, Pkt4.Z));

            if (!String.IsNullOrEmpty(csLayer))
                vdFigure.Layer = clVdDocument.Layers.FindName(csLayer);

            vdFigure.PenColor = clVdColor;
            vdFigure.Flag = bClosed ? VdConstPlineFlag.PlFlagCLOSE : VdConstPlineFlag.PlFlagOPEN;

            if (!String.IsNullOrEmpty(csLineType))
            {
                vdLineType vdLineType = clVdDocument.LineTypes.FindName(csLineType);

                if (vdLineType != null)
                {
                    vdFigure.LineType = vdLineType;
                    vdFigure.LineTypeScale = dLineTypeScale;
                }
            }

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(vdFigure);

            AddToActiveLayoutEntities(clVdDocument, vdFigure);

            return vdFigure.Handle;
        }

        /// <summary>
        /// Array-based 3D builder. It reads indices 0 to nCount - 1 with no start offset and takes
        /// closure straight from bClose, without checking whether the endpoints coincide.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D[] Pkt, int nCount, bool bClose, string csLayer, vdColor clVdColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            if (!String.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

            vdPolyline vdFigure = new vdPolyline();
            vdFigure.SetUnRegisterDocument(clVdDocument);
            vdFigure.setDocumentDefaults();

            // With nCount equal to 0 the loop appends nothing and an empty figure is still added
            // to the layout.
            for (int i = 0; i < nCount; i++)
                vdFigure.AppendVertex(new Vertex(Pkt[i].X, Pkt[i].Y, Pkt[i].Z));

            if (!String.IsNullOrEmpty(csLayer))
                vdFigure.Layer = clVdDocument.Layers.FindName(csLayer);

            vdFigure.PenColor = clVdColor;
            vdFigure.Flag = bClose ? VdConstPlineFlag.PlFlagCLOSE : VdConstPlineFlag.PlFlagOPEN;

            if (!String.IsNullOrEmpty(csLineType))
            {
                vdLineType vdLineType = clVdDocument.LineTypes.FindName(csLineType);

                if (vdLineType != null)
                {
                    vdFigure.LineType = vdLineType;
                    vdFigure.LineTypeScale = dLineTypeScale;
                }
            }

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(vdFigure);

            AddToActiveLayoutEntities(clVdDocument, vdFigure);

            return vdFigure.Handle;
        }

        /// <summary>
        /// List-based 3D builder that also sets pen width. It is the only builder here that infers
        /// closure from the data.
        /// </summary>
        public static vdHandle CreatePolyline3D(vdDocument clVdDocument, List<Point3D> clPunkte, bool _bClose, double dBreite, string csLayer, vdColor clVdColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
        {
            if (!String.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

            vdPolyline vdFigure = new vdPolyline();
            vdFigure.SetUnRegisterDocument(clVdDocument);
            vdFigure.setDocumentDefaults();
            // A local copy of the closure flag lets the endpoint check below switch it on without
            // changing the argument.
            bool bClose = _bClose;
            int nMaxCount = clPunkte.Count;

            // ggf onmal die beiden endpunkte überprüfen und die Schließung frei gestalten
            if (clPunkte[0].IDENT_3D(clPunkte[nMaxCount - 1]) == true) { bClose = true; nMaxCount--; }

            // The loop bound is nMaxCount, so a duplicated closing point is never appended. For
            // example, five points whose last equals the first give four vertices plus the closed
            // flag, and the same shape is drawn without a zero-length final segment. An empty list
            // makes the clPunkte[0] access above throw.
            for (int i = 0; i < nMaxCount; i++)
                vdFigure.AppendVertex(new Vertex(clPunkte[i].X, clPunkte[i].Y, clPunkte[i].Z));

            if (!String.IsNullOrEmpty(csLayer))
                vdFigure.Layer = clVdDocument.Layers.FindName(csLayer);

            vdFigure.PenColor = clVdColor;
            vdFigure.PenWidth = dBreite;
            // The closed flag here reflects either the caller's choice or a coinciding pair of
            // endpoints; the endpoint check can only switch closure on, never off.
            vdFigure.Flag = bClose ? VdConstPlineFlag.PlFlagCLOSE : VdConstPlineFlag.PlFlagOPEN;

            if (!String.IsNullOrEmpty(csLineType))
            {
                vdLineType vdLineType = clVdDocument.LineTypes.FindName(csLineType);

                if (vdLineType != null)
                {
                    vdFigure.LineType = vdLineType;
                    vdFigure.LineTypeScale = dLineTypeScale;
                }
            }

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(vdFigure);

            AddToActiveLayoutEntities(clVdDocument, vdFigure);

            // As in the other 3D builders, the handle of the newly added entity is returned to the
            // caller.
            return vdFigure.Handle;
        }
    }
}
