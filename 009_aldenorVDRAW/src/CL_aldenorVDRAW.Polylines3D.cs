/*
 * Builds 3D polylines in a VectorDraw document from the program's own point and polyline types,
 * and returns the handle of each new entity. Every full overload that takes a vdColor runs the
 * same sequence: make sure the layer exists, create a vdPolyline attached to the document, apply
 * document defaults, copy the vertices, then set layer, pen colour, closed flag and an optional
 * line type and scale. It then attaches optional xdata and adds the entity to the active layout.
 * The overloads taking an int colour index or a System.Drawing.Color only convert the colour and
 * forward to a matching vdColor overload. Wrappers without a line type argument pass null and a
 * scale of 1.0, so the entity keeps whatever line type setDocumentDefaults gave it.
 */
using System.Collections.Generic;
using aldenor.GEO;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using System.Drawing;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;

namespace aldenor.VDRAW
{
	public partial class CL_aldenorVDRAW
	{
		/// <summary>
		/// Core overload for a PolyLine3D with no pen width. The vdPolyline is fully configured
		/// before it is handed to AddToActiveLayoutEntities, so the layout receives a finished
		/// entity.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, string csLayer, vdColor clVdColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
			// The layer is created before the entity exists so that Layers.FindName further down
			// can resolve the name. With a null or empty name both steps are skipped, and the
			// polyline stays on the layer chosen by setDocumentDefaults.
			if (string.IsNullOrEmpty(csLayer) == false) AddNewLayer(csLayer, clVdDocument);

			vdPolyline clVdPolyLine = new vdPolyline();
			// Attaching the document first gives setDocumentDefaults a document to take its
			// defaults from. The entity is not yet in any entity list at this point.
			clVdPolyLine.SetUnRegisterDocument(clVdDocument);
			clVdPolyLine.setDocumentDefaults();
			// Points are copied in their stored order as X, Y, Z vertices. An empty PolyLine3D
			// yields a polyline with no vertices, and that polyline is still added and its handle
			// returned.
			for (int i = 0; i < clPolyLine.Count; i++) clVdPolyLine.AppendVertex(new Vertex(clPolyLine[i].X, clPolyLine[i].Y, clPolyLine[i].Z));
			if (string.IsNullOrEmpty(csLayer) == false) clVdPolyLine.Layer = clVdDocument.Layers.FindName(csLayer);
			clVdPolyLine.PenColor = clVdColor;
			// Closure comes only from the flag; no extra vertex repeating the first point is
			// appended. For example, a closed triangle keeps three vertices.
			clVdPolyLine.Flag = clPolyLine.Closed ? VdConstPlineFlag.clPlineClosed : VdConstPlineFlag.clPlineNone;
			if (string.IsNullOrEmpty(csLineType) == false)
			{
				vdLineType clVdLineType = clVdDocument.LineTypes.FindName(csLineType);
				// An unknown line type name is ignored silently. In that case dLineTypeScale is
				// not applied either, so the scale only takes effect when the name resolves to an
				// existing line type.
				if (clVdLineType != null)
				{
					clVdPolyLine.LineType = clVdLineType;
					clVdPolyLine.LineTypeScale = dLineTypeScale;
				}
			}

            // Xdata is attached after all visual properties are set and before the entity is
            // added. A null clXData leaves the entity without any xdata.
            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(clVdPolyLine);

			// The handle is read only after the entity has been added to the active layout, and
			// that handle is the method's only result.
			AddToActiveLayoutEntities(clVdDocument, clVdPolyLine);
			return clVdPolyLine.Handle;
		}

		/// <summary>
		/// Same as the core PolyLine3D overload, except that it also sets PenWidth from dBreite.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, double dBreite, string csLayer, vdColor clVdColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
            if (string.IsNullOrEmpty(csLayer) == false) AddNewLayer(csLayer, clVdDocument);

			vdPolyline clVdPolyLine = new vdPolyline();
			clVdPolyLine.SetUnRegisterDocument(clVdDocument);
			clVdPolyLine.setDocumentDefaults();
			for (int i = 0; i < clPolyLine.Count; i++) clVdPolyLine.AppendVertex(new Vertex(clPolyLine[i].X, clPolyLine[i].Y, clPolyLine[i].Z));
			if (string.IsNullOrEmpty(csLayer) == false) clVdPolyLine.Layer = clVdDocument.Layers.FindName(csLayer);
			clVdPolyLine.PenColor = clVdColor;
			clVdPolyLine.PenWidth = dBreite;
			clVdPolyLine.Flag = clPolyLine.Closed ? VdConstPlineFlag.clPlineClosed : VdConstPlineFlag.clPlineNone;
			if (string.IsNullOrEmpty(csLineType) == false)
			{
				vdLineType clVdLineType = clVdDocument.LineTypes.FindName(csLineType);
				if (clVdLineType != null)
				{
					clVdPolyLine.LineType = clVdLineType;
					clVdPolyLine.LineTypeScale = dLineTypeScale;
				}
			}

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(clVdPolyLine);

			AddToActiveLayoutEntities(clVdDocument, clVdPolyLine);
			return clVdPolyLine.Handle;
		}

		/// <summary>
		/// Same as the width overload, and additionally fills the polyline. The fill uses the same
		/// vdColor as the pen, so outline and fill always share one colour.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, VdConstFill vdFillMode, double dBreite, string csLayer, vdColor clVdColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
			if(string.IsNullOrEmpty(csLayer) == false) AddNewLayer(csLayer, clVdDocument);

			vdPolyline clVdPolyLine = new vdPolyline();
			clVdPolyLine.SetUnRegisterDocument(clVdDocument);
			clVdPolyLine.setDocumentDefaults();
			for (int i = 0; i < clPolyLine.Count; i++) clVdPolyLine.AppendVertex(new Vertex(clPolyLine[i].X, clPolyLine[i].Y, clPolyLine[i].Z));
			if (string.IsNullOrEmpty(csLayer) == false) clVdPolyLine.Layer = clVdDocument.Layers.FindName(csLayer);
			clVdPolyLine.PenColor = clVdColor;
			clVdPolyLine.PenWidth = dBreite;
			clVdPolyLine.Flag = clPolyLine.Closed ? VdConstPlineFlag.clPlineClosed : VdConstPlineFlag.clPlineNone;
			if (string.IsNullOrEmpty(csLineType) == false)
			{
				vdLineType clVdLineType = clVdDocument.LineTypes.FindName(csLineType);
				if (clVdLineType != null)
				{
					clVdPolyLine.LineType = clVdLineType;
					clVdPolyLine.LineTypeScale = dLineTypeScale;
				}
			}
			// A fresh vdHatchProperties object is created for each polyline, so FillMode and
			// FillColor are set on an object that belongs to this entity alone.
			clVdPolyLine.HatchProperties = new vdHatchProperties();
			clVdPolyLine.HatchProperties.FillMode = vdFillMode;
			clVdPolyLine.HatchProperties.FillColor = clVdColor;

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(clVdPolyLine);

			AddToActiveLayoutEntities(clVdDocument, clVdPolyLine);
			return clVdPolyLine.Handle;
		}

		/// <summary>
		/// Variant for PolyLineAttr. Only m_clPoint of each element is turned into a vertex, and
		/// any other per-point data is not transferred to the drawing.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLineAttr clPolyLine, string csLayer, vdColor clVdColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
			if (string.IsNullOrEmpty(csLayer) == false) AddNewLayer(csLayer, clVdDocument);

			vdPolyline clVdPolyLine = new vdPolyline();
			clVdPolyLine.SetUnRegisterDocument(clVdDocument);
			clVdPolyLine.setDocumentDefaults();
			for (int i = 0; i < clPolyLine.Count; i++)
                clVdPolyLine.AppendVertex(new Vertex(clPolyLine[i].m_clPoint.X, clPolyLine[i].m_clPoint.Y, clPolyLine[i].m_clPoint.Z));
			if (string.IsNullOrEmpty(csLayer) == false) clVdPolyLine.Layer = clVdDocument.Layers.FindName(csLayer);
			clVdPolyLine.PenColor = clVdColor;
			clVdPolyLine.Flag = clPolyLine.Closed ? VdConstPlineFlag.clPlineClosed : VdConstPlineFlag.clPlineNone;
			if (string.IsNullOrEmpty(csLineType) == false)
			{
				vdLineType clVdLineType = clVdDocument.LineTypes.FindName(csLineType);
				if (clVdLineType != null)
				{
					clVdPolyLine.LineType = clVdLineType;
					clVdPolyLine.LineTypeScale = dLineTypeScale;
				}
			}

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(clVdPolyLine);

			AddToActiveLayoutEntities(clVdDocument, clVdPolyLine);
			return clVdPolyLine.Handle;
		}

		/// <summary>
		/// Variant for a profile polyline. X and Y always come from m_clPoint, while bOrgData
		/// selects the Z value. For example, a point (10, 5, 100) whose m_dZinterpoliert is 98.5
		/// becomes vertex (10, 5, 100) when bOrgData is true and (10, 5, 98.5) when it is false.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, CL_aldenorProfilePoly clPolyLine, bool bOrgData, string csLayer, vdColor clVdColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
			if (string.IsNullOrEmpty(csLayer) == false) AddNewLayer(csLayer, clVdDocument);

			vdPolyline clVdPolyLine = new vdPolyline();
			clVdPolyLine.SetUnRegisterDocument(clVdDocument);
			clVdPolyLine.setDocumentDefaults();
			double dZ = 0.0; 
			for (int i = 0; i < clPolyLine.Count; i++)
			{
				if (bOrgData) dZ = clPolyLine[i].m_clPoint.Z; else dZ = clPolyLine[i].m_dZinterpoliert;
				clVdPolyLine.AppendVertex(new Vertex(clPolyLine[i].m_clPoint.X, clPolyLine[i].m_clPoint.Y, dZ));
			}
			if (string.IsNullOrEmpty(csLayer) == false) clVdPolyLine.Layer = clVdDocument.Layers.FindName(csLayer);
			clVdPolyLine.PenColor = clVdColor;
			// Profile polylines are always created open, because this input type offers no closed
			// flag that is read here.
			clVdPolyLine.Flag = VdConstPlineFlag.clPlineNone;
			if (string.IsNullOrEmpty(csLineType) == false)
			{
				vdLineType clVdLineType = clVdDocument.LineTypes.FindName(csLineType);
				if (clVdLineType != null)
				{
					clVdPolyLine.LineType = clVdLineType;
					clVdPolyLine.LineTypeScale = dLineTypeScale;
				}
			}

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(clVdPolyLine);

			AddToActiveLayoutEntities(clVdDocument, clVdPolyLine);
			return clVdPolyLine.Handle;
		}

		/// <summary>
		/// Draws only the first contiguous run of points whose Z differs from the dNotInterpoliert
		/// marker, and sets PenWidth from dBreite. It returns null when no usable run is found.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, CL_aldenorProfilePoly clPolyLine, bool bOrgData, double dNotInterpoliert, double dBreite, string csLayer, vdColor clVdColor, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
			// The leading scan always tests m_dZinterpoliert, whatever bOrgData says. The run loop
			// below tests the Z value selected by bOrgData instead.
			int i = 0;
            // Suchen nach dem ersten interpolierten Wert
			while (i < clPolyLine.Count && clPolyLine[i].m_dZinterpoliert == dNotInterpoliert) i++;
			// At least two elements must remain from index i on, otherwise nothing is created and
			// no layer is added. For example, with Count 5 and interpolated Z values [-999, -999,
			// -999, -999, 3] against a marker of -999, the scan stops at i = 4, which equals Count
			// - 1, so the method returns null.
			if (i >= clPolyLine.Count - 1) return null;		// !Vorsicht, max. Count - 1

			if (string.IsNullOrEmpty(csLayer) == false) AddNewLayer(csLayer, clVdDocument);

			vdPolyline clVdPolyLine = new vdPolyline();
			clVdPolyLine.SetUnRegisterDocument(clVdDocument);
			clVdPolyLine.setDocumentDefaults();
			double dZ = 0.0;
			// The loop appends vertices until the selected Z equals the marker, and everything
			// after that point is dropped. For example, with interpolated Z values [-999, 1, 2,
			// -999, 4] and bOrgData false, the scan gives i = 1, vertices 1 and 2 are appended,
			// and the loop breaks at j = 3. A run can also end after a single vertex, as with
			// [-999, 1, -999, 2].
			for (int j = i; j < clPolyLine.Count; j++)
			{
				if (bOrgData) dZ = clPolyLine[j].m_clPoint.Z; else dZ = clPolyLine[j].m_dZinterpoliert;
				if (dZ == dNotInterpoliert)
				{
					break;
				}
				clVdPolyLine.AppendVertex(new Vertex(clPolyLine[j].m_clPoint.X, clPolyLine[j].m_clPoint.Y, dZ));
			}
			if (string.IsNullOrEmpty(csLayer) == false) clVdPolyLine.Layer = clVdDocument.Layers.FindName(csLayer);
			clVdPolyLine.PenColor = clVdColor;
			// Both wrappers without a width argument pass 0 for dBreite here.
			clVdPolyLine.PenWidth = dBreite;
			clVdPolyLine.Flag = VdConstPlineFlag.clPlineNone;
			if (string.IsNullOrEmpty(csLineType) == false)
			{
				vdLineType clVdLineType = clVdDocument.LineTypes.FindName(csLineType);
				if (clVdLineType != null)
				{
					clVdPolyLine.LineType = clVdLineType;
					clVdPolyLine.LineTypeScale = dLineTypeScale;
				}
			}

            if (clXData != null) clXData.AppendList_Or_DefaultsThemeAndKey(clVdPolyLine);

			AddToActiveLayoutEntities(clVdDocument, clVdPolyLine);
			return clVdPolyLine.Handle;
		}

		/// <summary>
		/// Colour-index wrapper: ColorIndexToVdColor converts sFarbe against this document. A null
		/// line type and a scale of 1.0 are passed, so the target overload skips the line type
		/// block.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, string csLayer, int sFarbe, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, Pkt1, Pkt2, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), null, 1.0, clXData);
		}

		/// <summary>
		/// Three-point wrapper. bClosed is forwarded unchanged to the vdColor overload, together
		/// with a null line type and a scale of 1.0.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, Point3D Pkt3, bool bClosed, string csLayer, int sFarbe, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, Pkt1, Pkt2, Pkt3, bClosed, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), null, 1.0, clXData);
		}

		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, Point3D Pkt3, Point3D Pkt4, bool bClosed, string csLayer, int sFarbe, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, Pkt1, Pkt2, Pkt3, Pkt4, bClosed, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), null, 1.0, clXData);
		}

		/// <summary>
		/// Array wrapper: Pkt and nCount are passed on as they are. How many entries of Pkt are
		/// used is decided by the target overload.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D[] Pkt, int nCount, bool bClose, string csLayer, int sFarbe, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, Pkt, nCount, bClose, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), null, 1.0, clXData);
		}

		/// <summary>
		/// Forwards to the core PolyLine3D overload, with the colour taken from the index.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, string csLayer, int sFarbe, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPolyLine, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), null, 1.0, clXData);
		}

		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, double dBreite, string csLayer, int sFarbe, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPolyLine, dBreite, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), null, 1.0, clXData);
		}

		/// <summary>
		/// Forwards to the filled overload, so both the pen colour and the fill colour come from
		/// sFarbe.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, VdConstFill vdFillMode, double dBreite, string csLayer, int sFarbe, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPolyLine, vdFillMode, dBreite, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), null, 1.0, clXData);
		}

		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLineAttr clPolyLine, string csLayer, int sFarbe, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPolyLine, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), null, 1.0, clXData);
		}

		/// <summary>
		/// Forwards to the profile variant. bOrgData keeps its meaning there: true means original
		/// Z, false means interpolated Z.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, CL_aldenorProfilePoly clPolyLine, bool bOrgData, string csLayer, int sFarbe, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPolyLine, bOrgData, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), null, 1.0, clXData);
		}

		/// <summary>
		/// Forwards to the run-based profile overload with a width of 0, a null line type and a
		/// scale of 1.0.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, CL_aldenorProfilePoly clPolyLine, bool bOrgData, double dNotInterpoliert, string csLayer, int sFarbe, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPolyLine, bOrgData, dNotInterpoliert, 0, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), null, 1.0, clXData);
		}

		/// <summary>
		/// Colour-index wrapper that also passes a line type name and scale. These only take effect
		/// if the name exists in the document's LineTypes.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, string csLayer, int sFarbe, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, Pkt1, Pkt2, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), csLineType, dLineTypeScale, clXData);
		}

		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, Point3D Pkt3, bool bClosed, string csLayer, int sFarbe, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, Pkt1, Pkt2, Pkt3, bClosed, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), csLineType, dLineTypeScale, clXData);
		}

		/// <summary>
		/// Four-point variant with a line type. Closure, layer and xdata are passed through
		/// unchanged.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, Point3D Pkt3, Point3D Pkt4, bool bClosed, string csLayer, int sFarbe, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, Pkt1, Pkt2, Pkt3, Pkt4, bClosed, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), csLineType, dLineTypeScale, clXData);
		}

		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D[] Pkt, int nCount, bool bClose, string csLayer, int sFarbe, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, Pkt, nCount, bClose, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), csLineType, dLineTypeScale, clXData);
		}

		/// <summary>
		/// Same as the core PolyLine3D wrapper, but the caller chooses the line type and scale.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, string csLayer, int sFarbe, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPolyLine, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), csLineType, dLineTypeScale, clXData);
		}

		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, double dBreite, string csLayer, int sFarbe, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPolyLine, dBreite, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), csLineType, dLineTypeScale, clXData);
		}

		/// <summary>
		/// Filled variant with a line type. The fill colour is still the converted sFarbe.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, VdConstFill vdFillMode, double dBreite, string csLayer, int sFarbe, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPolyLine, vdFillMode, dBreite, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), csLineType, dLineTypeScale, clXData);
		}

		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLineAttr clPolyLine, string csLayer, int sFarbe, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPolyLine, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), csLineType, dLineTypeScale, clXData);
		}

		/// <summary>
		/// Profile variant with a line type. The vertex Z is still chosen by bOrgData.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, CL_aldenorProfilePoly clPolyLine, bool bOrgData, string csLayer, int sFarbe, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPolyLine, bOrgData, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), csLineType, dLineTypeScale, clXData);
		}

		/// <summary>
		/// Run-based profile wrapper with a line type. A width of 0 is passed, as in the wrapper
		/// without a line type.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, CL_aldenorProfilePoly clPolyLine, bool bOrgData, double dNotInterpoliert, string csLayer, int sFarbe, string csLineType, double dLineTypeScale, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPolyLine, bOrgData, dNotInterpoliert, 0, csLayer, ColorIndexToVdColor(clVdDocument, sFarbe), csLineType, dLineTypeScale, clXData);
		}


		/// <summary>
		/// System.Drawing.Color wrappers: SysColorToVdColor converts clSysColor for this document.
		/// Each of them passes a null line type and a scale of 1.0.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, string csLayer, Color clSysColor, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, Pkt1, Pkt2, csLayer, SysColorToVdColor(clVdDocument, clSysColor), null, 1.0, clXData);
		}

		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, Point3D Pkt3, bool bClosed, string csLayer, Color clSysColor, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, Pkt1, Pkt2, Pkt3, bClosed, csLayer, SysColorToVdColor(clVdDocument, clSysColor), null, 1.0, clXData);
		}

		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D Pkt1, Point3D Pkt2, Point3D Pkt3, Point3D Pkt4, bool bClosed, string csLayer, Color clSysColor, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, Pkt1, Pkt2, Pkt3, Pkt4, bClosed, csLayer, SysColorToVdColor(clVdDocument, clSysColor), null, 1.0, clXData);
		}

		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, Point3D[] Pkt, int nCount, bool bClosed, string csLayer, Color clSysColor, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, Pkt, nCount, bClosed, csLayer, SysColorToVdColor(clVdDocument, clSysColor), null, 1.0, clXData);
		}

		/// <summary>
		/// List wrapper that forwards the point list, the close flag and the width dBreite to the
		/// matching vdColor overload.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, List<Point3D> clPunkte, bool _bClose, double dBreite, string csLayer, Color clSysColor, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPunkte, _bClose, dBreite, csLayer, SysColorToVdColor(clVdDocument, clSysColor), null, 1.0, clXData);
		}

		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, string csLayer, Color clSysColor, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPolyLine, csLayer, SysColorToVdColor(clVdDocument, clSysColor), null, 1.0, clXData);
		}

		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, double dBreite, string csLayer, Color clSysColor, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPolyLine, dBreite, csLayer, SysColorToVdColor(clVdDocument, clSysColor), null, 1.0, clXData);
		}

		/// <summary>
		/// Filled wrapper using a system colour for both the pen and the fill.
		/// </summary>
		public static vdHandle CreatePolyline3D(vdDocument clVdDocument, PolyLine3D clPolyLine, VdConstFill vdFillMode, double dBreite, string csLayer, Color clSysColor, CL_aldenorXData clXData)
		{
			return CreatePolyline3D(clVdDocument, clPolyLine, vdFillMode, dBreite, csLayer, SysColorToVdColor(clVdDocument, clSysColor), null, 1.0, clXData);
		}


	}
}
