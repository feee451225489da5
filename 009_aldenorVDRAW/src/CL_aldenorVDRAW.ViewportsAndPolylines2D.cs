/*
 * Creates VectorDraw viewports and 2D polylines in a vdDocument and adds them to its layouts. The
 * two CreateViewport methods either size a viewport from two corner points on a named layout, or
 * clip a viewport on the active layout with a closed boundary polyline built from a point list.
 * The CreatePolyline2D overloads that build an entity follow one order: register the layer name if
 * given, create a vdPolyline bound to the document, append vertices, set layer, pen width, color,
 * open or closed flag and optional spline mode or fill, attach XData, add it to the active layout
 * and return its handle. The shorter overloads only delegate: those without bClosed work out
 * closing from whether the first and last point match, and those without nStart begin at index 0.
 * XData is passed either as an integer key with application and base names, applied only when the
 * key is above 0, or as a CL_aldenorXData object, applied only when it is not null.
 */
using System.Collections.Generic;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Geometry;
using aldenor.GEO;
using System;
using VectorDraw.Professional.vdCollections;
using aldenor;
using System.Drawing;

namespace aldenor.VDRAW
{
	public partial class CL_aldenorVDRAW	// Stellt grundlegende Funktionen zum Arbeiten mit VDRAW zur Verfügung
	{
		#region Viewport
		/// <summary>CreateViewport</summary>
		/// <param name="clVdDocument">Aktuelles Dokument</param>
		/// <param name="csLayoutName">Layouts (= Register) für den Viewport</param>
		/// <param name="PktUl">Koordinaten w.z. unten links</param>
		/// <param name="PktOr">Koordinaten w.z. oben rechts</param>
		public static void CreateViewport(vdDocument clVdDocument, string csLayoutName, Point3D PktUl, Point3D PktOr)
		{
			//-------------------------
			// Schritt 1: Viewport erzeugen
			//-------------------------
			vdLayout clLayout = clVdDocument.LayOuts.FindName(csLayoutName);

			// The viewport goes into the layout named csLayoutName, not necessarily the active
			// one; the lookup result above is used without a null check, so the name must match an
			// existing layout.
			vdViewport clVdViewport = new vdViewport();
			// These two calls bind the new entity to the document and load the document's current
			// defaults. Every entity built in this file starts with this pair, and the properties
			// set afterwards override those defaults.
			clVdViewport.SetUnRegisterDocument(clVdDocument);
			clVdViewport.setDocumentDefaults();
			// The center is the midpoint of the two corners with Z forced to 0, so the corners' Z
			// values are ignored. Example: PktUl (0,0) and PktOr (100,50) give center (50,25,0),
			// Width 100 and Height 50.
			clVdViewport.Center = new gPoint((PktUl.X + PktOr.X) / 2, (PktUl.Y + PktOr.Y) / 2, 0);
			// The corners are not reordered, so the caller must pass the lower-left point as PktUl
			// and the upper-right point as PktOr to get positive Width and Height.
			clVdViewport.Width = PktOr.X - PktUl.X;		// Länge
			clVdViewport.Height = PktOr.Y - PktUl.Y;		// Breite

			// The viewport is first added to the layout's entity list and only then made the
			// layout's active viewport.
			clLayout.Entities.AddItem(clVdViewport);

			// Only this overload sets ActiveViewPort; the clipped overload below adds its viewport
			// without activating it.
			clLayout.ActiveViewPort = clVdViewport;
		}
		/// <summary>CreateViewport</summary>
		/// <param name="clVdDocument">Aktuelles Dokument</param>
		/// <param name="csLayer">Layer für Viewport und Begrenzungspolyline</param>
		/// <param name="liPoints">Eckpunkte der Begrenzungspolyline</param>
		public static void CreateViewport(vdDocument clVdDocument, string csLayer, List<Point3D> liPoints)
		{
			// When the active layout is a vdLayoutSplit, the method returns at once and creates
			// neither the viewport nor the boundary polyline, and the caller gets no signal of
			// this.
			if (clVdDocument.ActiveLayOut is vdLayoutSplit) return;
			vdLayout clLayout = clVdDocument.ActiveLayOut;

			// The layer stays null when csLayer is null or empty; viewport and boundary then keep
			// the layer that setDocumentDefaults gave them.
			vdLayer clVdLayer = null;
			if (!string.IsNullOrEmpty(csLayer))
				clVdLayer = GetOrCreateLayer(clVdDocument, csLayer);

			vdViewport clVdViewport = new vdViewport();
			clVdViewport.SetUnRegisterDocument(clVdDocument);
			clVdViewport.setDocumentDefaults();

			// Expand setting the viewport
			clVdViewport.ShowUCSAxis = false;
			// The viewport's own outline is drawn with the linetype found under the name "SOLID",
			// lineweight LW_0 and no UCS axis icon.
			clVdViewport.LineType = clVdDocument.LineTypes.FindName("SOLID");
			clVdViewport.LineWeight = VdConstLineWeight.LW_0;
			if (clVdLayer != null)
				clVdViewport.Layer = clVdLayer;

			// Add the viewport cliping polyline
			vdPolyline vdPline = new vdPolyline();
			// The clipping boundary is a separate polyline entity, bound to the document with the
			// same preamble as the viewport.
			vdPline.SetUnRegisterDocument(clVdDocument);
			vdPline.setDocumentDefaults();

			// Every point in liPoints becomes one vertex and keeps its own Z, unlike most
			// CreatePolyline2D overloads, which replace Z with dZ. An empty list gives a boundary
			// with no vertices.
			for (int i = 0; i < liPoints.Count; i++)
				vdPline.AppendVertex(new Vertex(liPoints[i].X, liPoints[i].Y, liPoints[i].Z));
			if (clVdLayer != null)
				vdPline.Layer = clVdLayer;
			// Setting the closed flag joins the last vertex back to the first, so the list does
			// not need to repeat its first point at the end.
			vdPline.Flag = VdConstPlineFlag.PlFlagCLOSE; // close polyline

			// The boundary is added to the layout before the viewport, so both are entities of the
			// layout and the polyline already exists there when it is assigned as ClipObj.
			clLayout.Entities.AddItem(vdPline);

			// ClipObj links the viewport to the boundary polyline, so the viewport's visible area
			// follows that outline instead of the rectangle given by Center, Width and Height.
			clVdViewport.ClipObj = vdPline;
			clLayout.Entities.AddItem(clVdViewport);
		}
		#endregion //Viewport

		#region Polyline2D
		//---------------
		// Polyline (2D)
		//---------------
		#region Farbe Short
		/// <summary>CreatePolyline2D</summary>
		/// <param name="clVdDocument">Aktuelles Dokument</param>
		/// <param name="Pkt1">Koordinaten Anfangspunkt</param>
		/// <param name="Pkt2">Koordinaten Endpunkt</param>
		/// <param name="dZ">z-Wert</param>
		/// <param name="dBreite">PenWidth</param>
		/// <param name="csLayer">Layer</param>
		/// <param name="sFarbe">Index der RGB-Farbe</param>
		/// <param name="nXDataKennung">Schlüssel für XData</param>
		/// <returns>vdHandle des erstellten Polylines</returns>
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument,
										Point3D Pkt1, Point3D Pkt2, double dZ,
										double dBreite,
                                        string csLayer,
										short sFarbe,
										int nXDataKennung, string csApplicationName, string csBaseName)
		{
            // A non-empty layer name is first passed to AddNewLayer, and the layer object is then
            // looked up with FindName further down. A null or empty name skips both steps and
            // keeps the default layer.
            if (!string.IsNullOrEmpty(csLayer)) 
                AddNewLayer(csLayer, clVdDocument);

			vdPolyline clLine = new vdPolyline();
			clLine.SetUnRegisterDocument(clVdDocument);
			clLine.setDocumentDefaults();
			// Both vertices take X and Y from the points, but Z always comes from dZ. Example:
			// Pkt1 (1,2,5), Pkt2 (3,4,7) and dZ 0 give vertices (1,2,0) and (3,4,0).
			clLine.AppendVertex(new Vertex(Pkt1.X, Pkt1.Y, dZ));
			clLine.AppendVertex(new Vertex(Pkt2.X, Pkt2.Y, dZ));
            if (!string.IsNullOrEmpty(csLayer)) 
                clLine.Layer = clVdDocument.Layers.FindName(csLayer);

			// The pen color is set as a palette index. The twin overload that takes a Color sets
			// SystemColor instead and is otherwise identical.
			clLine.PenColor.ColorIndex = sFarbe;
			clLine.PenWidth = dBreite;

			// A line with exactly two vertices is always created open.
			clLine.Flag = VdConstPlineFlag.PlFlagOPEN;
			// XData is attached only when the key is greater than 0. With a key of 0 or less,
			// csApplicationName and csBaseName are not used.
			if (nXDataKennung > 0)
				Add_XData_Standard(clLine, csApplicationName, csBaseName, nXDataKennung);

			// The polyline is added to the active layout only after all its properties are set;
			// the handle returned next identifies it in the document.
			AddToActiveLayoutEntities(clVdDocument, clLine);

            return clLine.Handle;
		}
		/// <summary>CreatePolyline2D</summary>
		/// <param name="clVdDocument">Aktuelles Dokument</param>
		/// <param name="Pkt1">Koordinaten</param>
		/// <param name="Pkt2">Koordinaten</param>
		/// <param name="dZ">Z-Wert</param>
		/// <param name="dBreite">Linienstaerke</param>
		/// <param name="csLayer">Layer auf den die Linie gelegt werden soll</param>
		/// <param name="clSysColor">Farbe der Linie</param>
		/// <param name="nXDataKennung">ein optionaler Parameter welchem der XData laut Programmiervorgaben zugewiesen werden</param>
		/// <param name="csApplicationName"></param>
		/// <param name="csBaseName"></param>
		/// <returns></returns>
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument,
										Point3D Pkt1, Point3D Pkt2, double dZ,
										double dBreite,
                                        string csLayer,
										Color clSysColor,
										int nXDataKennung, string csApplicationName, string csBaseName)
		{
            // Same steps as the palette-index two-point overload above; only the color assignment
            // differs.
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

			vdPolyline clLine = new vdPolyline();
			clLine.SetUnRegisterDocument(clVdDocument);
			clLine.setDocumentDefaults();
			clLine.AppendVertex(new Vertex(Pkt1.X, Pkt1.Y, dZ));
			clLine.AppendVertex(new Vertex(Pkt2.X, Pkt2.Y, dZ));
            if (!string.IsNullOrEmpty(csLayer))
                clLine.Layer = clVdDocument.Layers.FindName(csLayer);

			// SystemColor takes the RGB value from clSysColor. Unlike the filled overload further
			// down, no alpha is handled here.
			clLine.PenColor.SystemColor = clSysColor;
			clLine.PenWidth = dBreite;

			clLine.Flag = VdConstPlineFlag.PlFlagOPEN;
			if (nXDataKennung > 0)
				Add_XData_Standard(clLine, csApplicationName, csBaseName, nXDataKennung);

			AddToActiveLayoutEntities(clVdDocument, clLine);

            return clLine.Handle;
		}
		/// <summary>CreatePolyline2D</summary>
		/// <param name="Pkt">Punktewolke</param>
		/// <param name="nStart">Startindex</param>
		/// <param name="nCount">Anzahl Punkte</param>
		/// <param name="dZ">z-Wert</param>
		/// <param name="ePoly2dType"></param>
		/// <param name="bClosed"></param>
		/// <param name="dBreite"></param>
		/// <param name="csLayer"></param>
		/// <returns>vdHandle des erstellten Polylines</returns>
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument, Point3D[] Pkt,
										int nStart, int nCount,
										double dZ,
										VdConstSplineFlag ePoly2dType,
										bool bClosed,
										double dBreite,
                                        string csLayer,
										short sFarbe,
										int nXDataKennung, string csApplicationName, string csBaseName)
		{
            // Builds the polyline from the slice of Pkt that begins at nStart. The caller decides
            // whether it is closed; the overloads without bClosed work this out and then call this
            // one.
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

			vdPolyline clPolyline = new vdPolyline();
			clPolyline.SetUnRegisterDocument(clVdDocument);
			clPolyline.setDocumentDefaults();

			// Reads Pkt[nStart] through Pkt[nStart + nCount - 1]. Example: nStart 2 and nCount 3
			// read indices 2, 3 and 4. nCount 0 gives a polyline with no vertices, and a slice
			// beyond the array's end throws IndexOutOfRangeException.
			for (int i = 0; i < nCount; i++)
				clPolyline.AppendVertex(new Vertex(Pkt[i + nStart].X, Pkt[i + nStart].Y, dZ));
			if (!string.IsNullOrEmpty(csLayer))
				clPolyline.Layer = clVdDocument.Layers.FindName(csLayer);
			clPolyline.PenWidth = dBreite;		// Breite

			// The spline mode from ePoly2dType is passed through unchanged and decides how the
			// vertices are interpreted when the curve is drawn.
			clPolyline.SPlineFlag = ePoly2dType;
			clPolyline.PenColor.ColorIndex = sFarbe;
			// bClosed maps directly to the closed or open flag; the vertex count is not checked
			// here.
			if (bClosed) clPolyline.Flag = VdConstPlineFlag.PlFlagCLOSE; else clPolyline.Flag = VdConstPlineFlag.PlFlagOPEN;

			// Same XData rule as above: only a key above 0 attaches XData.
			if (nXDataKennung > 0)
				Add_XData_Standard(clPolyline, csApplicationName, csBaseName, nXDataKennung);
			AddToActiveLayoutEntities(clVdDocument, clPolyline);

            return clPolyline.Handle;
		}
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument, Point3D[] Pkt,
										int nStart, int nCount,
										double dZ,
										VdConstSplineFlag ePoly2dType,
										bool bClosed,
										double dBreite,
                                        string csLayer,
										Color clSysColor,
										int nXDataKennung, string csApplicationName, string csBaseName)
		{
			// Same steps as the palette-index slice overload above, except for the pen color.
			if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

			vdPolyline clPolyline = new vdPolyline();
			clPolyline.SetUnRegisterDocument(clVdDocument);
			clPolyline.setDocumentDefaults();

			for (int i = 0; i < nCount; i++)
				clPolyline.AppendVertex(new Vertex(Pkt[i + nStart].X, Pkt[i + nStart].Y, dZ));
			if (!string.IsNullOrEmpty(csLayer))
				clPolyline.Layer = clVdDocument.Layers.FindName(csLayer);
			clPolyline.PenWidth = dBreite;		// Breite

			clPolyline.SPlineFlag = ePoly2dType;
			// The pen takes the full Color value, with no separate alpha handling.
			clPolyline.PenColor.SystemColor = clSysColor;
			if (bClosed) clPolyline.Flag = VdConstPlineFlag.PlFlagCLOSE; else clPolyline.Flag = VdConstPlineFlag.PlFlagOPEN;

			if (nXDataKennung > 0) Add_XData_Standard(clPolyline, csApplicationName, csBaseName, nXDataKennung);

			AddToActiveLayoutEntities(clVdDocument, clPolyline);

            return clPolyline.Handle;
		}
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument, Point3D[] Pkt,
										int nStart, int nCount,
										double dZ,
										VdConstSplineFlag ePoly2dType,
										double dBreite,
                                        string csLayer, 
										short sFarbe,
										int nXDataKennung, string csApplicationName, string csBaseName)
		{
			// nCount_2 is a copy, so the original nCount can still locate the last point of the
			// slice while the vertex count is reduced.
			int nCount_2 = nCount;
			bool bClosed = false;
			//----------------------------------------
			// 1. gleichen Schlußpunkt wie Anfangspunkt
			// 2. ab 4 Punkten wird als Closed-Polyline gezeichnet
			//----------------------------------------
			if (Pkt[nStart].IDENT_2D(Pkt[nStart + nCount - 1]))
			{
				// When IDENT_2D matches the slice's first and last point, the last point is
				// dropped, and the closed flag joins the end back to the start instead of a
				// duplicate vertex.
				nCount_2--;
				// The polyline is closed only if at least 3 points remain after dropping the
				// duplicate. Example: a square given as 5 points with last equal to first leaves 4
				// and is closed; the points A, B, A leave 2 and stay open, drawing only A to B.
				// Without a match nothing is dropped and the polyline stays open.
				if (nCount_2 >= 3)
					bClosed = true;
			}
			// Delegates to the bClosed overload with the original start index, the possibly
			// reduced count and the derived closing flag.
			vdHandle clGUID = CreatePolyline2D(clVdDocument, Pkt, nStart, nCount_2, dZ, ePoly2dType, bClosed, dBreite, csLayer, sFarbe, nXDataKennung, csApplicationName, csBaseName);
            return clGUID;
		}
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument, Point3D[] Pkt,
										int nStart, int nCount,
										double dZ,
										VdConstSplineFlag ePoly2dType,
										double dBreite,
                                        string csLayer, 
										Color clSysColor,
										int nXDataKennung, string csApplicationName, string csBaseName)
		{
			// Same closing logic as the palette-index version above, with a Color passed through.
			int nCount_2 = nCount;
			bool bClosed = false;
			//----------------------------------------
			// 1. gleichen Schlußpunkt wie Anfangspunkt
			// 2. ab 4 Punkten wird als Closed-Polyline gezeichnet
			//----------------------------------------
			if (Pkt[nStart].IDENT_2D(Pkt[nStart + nCount - 1]))
			{
				// Dropping the duplicate end point here works exactly as in the palette-index
				// version: 5 points with matching ends become 4 vertices and a closed polyline.
				nCount_2--;
				if (nCount_2 >= 3)
					bClosed = true;
			}
            // Forwards to the Color overload with an explicit bClosed.
            vdHandle clGUID = CreatePolyline2D(clVdDocument, Pkt, nStart, nCount_2, dZ, ePoly2dType, bClosed, dBreite, csLayer, clSysColor, nXDataKennung, csApplicationName, csBaseName);
            return clGUID;
		}
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument, Point3D[] Pkt,
										int nCount,
										double dZ,
										VdConstSplineFlag ePoly2dType,
										double dBreite,
                                        string csLayer,
										short sFarbe,
										int nXDataKennung, string csApplicationName, string csBaseName)
		{
			// Shorthand for a slice starting at index 0, so the first nCount points of Pkt are
			// used and closing is still derived from the first and last of them.
			vdHandle clGUID = CreatePolyline2D(clVdDocument, Pkt, 0, nCount, dZ, ePoly2dType, dBreite, csLayer, sFarbe, nXDataKennung, csApplicationName, csBaseName);
            return clGUID;
		}
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument, Point3D[] Pkt,
										int nCount,
										double dZ,
										VdConstSplineFlag ePoly2dType,
										double dBreite,
                                        string csLayer, 
										Color clSysColor,
										int nXDataKennung, string csApplicationName, string csBaseName)
		{
		    // Index-0 shorthand for the Color variant, with the same derived closing.
		    vdHandle clGUID = CreatePolyline2D(clVdDocument, Pkt, 0, nCount, dZ, ePoly2dType, dBreite, csLayer, clSysColor, nXDataKennung, csApplicationName, csBaseName);
            return clGUID;
		}
		#endregion //Farbe Short
		#region Farbe als SystemColor
		/// <summary>CreatePolyline2D</summary>
		/// <param name="clVdDocument">Aktuelles Dokument</param>
		/// <param name="Pkt1">Koordinaten Anfangspunkt</param>
		/// <param name="Pkt2">Koordinaten Endpunkt</param>
		/// <param name="dZ">z-Wert</param>
		/// <param name="dBreite">PenWidth</param>
		/// <param name="csLayer">Layer</param>
		/// <param name="clXData">XData für Polyline</param>
		/// <returns>vdHandle des erstellten Polylines</returns>
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument,
                                        Point3D Pkt1, Point3D Pkt2, double dZ,
										double dBreite,
                                        string csLayer,
										short sFarbe,
										CL_aldenorXData clXData)
		{
            // In these two-point overloads XData comes from a CL_aldenorXData object rather than a
            // numeric key.
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

			vdPolyline clLine = new vdPolyline();
			clLine.SetUnRegisterDocument(clVdDocument);
			clLine.setDocumentDefaults();
			// Here each vertex keeps its point's own Z, unlike the numeric-key two-point
			// overloads, which use dZ for both vertices.
			clLine.AppendVertex(new Vertex(Pkt1.X, Pkt1.Y, Pkt1.Z));
			clLine.AppendVertex(new Vertex(Pkt2.X, Pkt2.Y, Pkt2.Z));
			if (!string.IsNullOrEmpty(csLayer))
				clLine.Layer = clVdDocument.Layers.FindName(csLayer);

			clLine.PenColor.ColorIndex = sFarbe;
			clLine.Flag = VdConstPlineFlag.PlFlagOPEN;
            clLine.PenWidth = dBreite;
			// AppendList_Or_DefaultsThemeAndKey is called only when clXData is not null; passing
			// null creates the polyline without XData.
			if (clXData != null)
				clXData.AppendList_Or_DefaultsThemeAndKey(clLine);
			AddToActiveLayoutEntities(clVdDocument, clLine);

            return clLine.Handle;
		}
		/// <summary>CreatePolyline2D</summary>
		/// <param name="clVdDocument">Aktuelles Dokument</param>
		/// <param name="Pkt1">Koordinaten Anfangspunkt</param>
		/// <param name="Pkt2">Koordinaten Endpunkt</param>
		/// <param name="dZ">z-Wert</param>
		/// <param name="dBreite">PenWidth</param>
		/// <param name="csLayer">Layer</param>
		/// <param name="clSysColor">Strichfarbe</param>
		/// <param name="clXData">XData für Polyline</param>
		/// <returns>vdHandle des erstellten Polylines</returns>
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument,
                                        Point3D Pkt1, Point3D Pkt2, double dZ,
										double dBreite,
                                        string csLayer,
										Color clSysColor,
										CL_aldenorXData clXData)
		{
			if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

			vdPolyline clLine = new vdPolyline();
			clLine.SetUnRegisterDocument(clVdDocument);
			clLine.setDocumentDefaults();
			// Like the palette-index twin above, the vertices keep their points' own Z values.
			clLine.AppendVertex(new Vertex(Pkt1.X, Pkt1.Y, Pkt1.Z));
			clLine.AppendVertex(new Vertex(Pkt2.X, Pkt2.Y, Pkt2.Z));
            if (!string.IsNullOrEmpty(csLayer))
                clLine.Layer = clVdDocument.Layers.FindName(csLayer);

			clLine.PenColor.SystemColor = clSysColor;
			clLine.Flag = VdConstPlineFlag.PlFlagOPEN;
            clLine.PenWidth = dBreite;
			// Same null rule for XData as in the palette-index twin.
			if (clXData != null)
				clXData.AppendList_Or_DefaultsThemeAndKey(clLine);
			AddToActiveLayoutEntities(clVdDocument, clLine);

            return clLine.Handle;
		}
        /// <summary>CreatePolyline2D: Erstellung Polylines mit max 4 Punkten
        /// *** ACHTUNG: Pkt3 und Pkt4 muessen gesetzt sein, auch wenn nur 2 Punkte benutzt werden ***/
        /// Erstellt ein Polyline mit entweder 2 oder 3 oder 4 Punkten
        /// **** Pkt1 und Pkt2 werden immer verwendet
        /// **** Bei nCount = 3 wird Pkt3 auch verwendet
        /// **** Bei nCount = 4 außerdem auch Pkt4 
        /// </summary>
        public static vdHandle CreatePolyline2D(vdDocument clVdDocument,
                                Point3D Pkt1, Point3D Pkt2, Point3D Pkt3, Point3D Pkt4,
                                double dZ,
                                int nCount,
                                bool bClosed,
                                double dBreite,
                                string csLayer,
                                short sFarbe,
                                CL_aldenorXData clXData)
        {
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

            vdPolyline clLine = new vdPolyline();
            clLine.SetUnRegisterDocument(clVdDocument);
            clLine.setDocumentDefaults();
            // Pkt1 and Pkt2 are always appended, so even an nCount below 2 yields two vertices.
            clLine.AppendVertex(new Vertex(Pkt1.X, Pkt1.Y, Pkt1.Z));
            clLine.AppendVertex(new Vertex(Pkt2.X, Pkt2.Y, Pkt2.Z));
            // Pkt3 is appended for nCount 3 or more and Pkt4 for nCount above 3. Example: nCount 3
            // gives three vertices, while 4 and any larger value give four; all keep their own Z.
            if (nCount >= 3)
            {
                clLine.AppendVertex(new Vertex(Pkt3.X, Pkt3.Y, Pkt3.Z));
                if (nCount > 3)
                    clLine.AppendVertex(new Vertex(Pkt4.X, Pkt4.Y, Pkt4.Z));
            }
            // Wegen Punktanzahl: Hier wird bei nCount == 2 immer Open gesetzt
            clLine.Flag = (nCount == 2) ? VdConstPlineFlag.PlFlagOPEN : bClosed ? VdConstPlineFlag.PlFlagCLOSE : VdConstPlineFlag.PlFlagOPEN;
            if (!string.IsNullOrEmpty(csLayer))
                clLine.Layer = clVdDocument.Layers.FindName(csLayer);

            // The pen color is set after the layer has been assigned.
            clLine.PenColor.ColorIndex = sFarbe;
            clLine.PenWidth = dBreite;
            // XData is attached only when clXData is not null, before the entity is added to the
            // layout.
            if (clXData != null)
                clXData.AppendList_Or_DefaultsThemeAndKey(clLine);
            AddToActiveLayoutEntities(clVdDocument, clLine);

            return clLine.Handle;
        }
		/// <summary>CreatePolyline2D</summary>
		/// <param name="clVdDocument">Aktuelles Dokument</param>
		/// <param name="Pkt">Punktewolke</param>
		/// <param name="nStart">Startindex</param>
		/// <param name="nCount">Anzahl Punkte</param>
		/// <param name="dZ">z-Wert</param>
		/// <param name="ePoly2dType"></param>
		/// <param name="bClosed"></param>
		/// <param name="dBreite"></param>
		/// <param name="csLayer"></param>
		/// <param name="sFarbe">Index der Strichfarbe</param>
		/// <param name="clXData">XData für Polyline</param>
		/// <returns>vdHandle des erstellten Polylines</returns>
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument, Point3D[] Pkt,
										int nStart, int nCount,
										double dZ,
										VdConstSplineFlag ePoly2dType,
										bool bClosed,
										double dBreite,
                                        string csLayer,
										short sFarbe,
										CL_aldenorXData clXData)
		{
            // Same steps as the numeric-key slice overload with a palette index, but XData comes
            // from a CL_aldenorXData object.
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

			vdPolyline clPolyline = new vdPolyline();
			clPolyline.SetUnRegisterDocument(clVdDocument);
			clPolyline.setDocumentDefaults();

			// Unlike the two-point XData overloads, every vertex here takes its Z from dZ, not
			// from the point.
			for (int i = 0; i < nCount; i++)
				clPolyline.AppendVertex(new Vertex(Pkt[i + nStart].X, Pkt[i + nStart].Y, dZ));
			if (!string.IsNullOrEmpty(csLayer))
				clPolyline.Layer = clVdDocument.Layers.FindName(csLayer);
			clPolyline.PenWidth = dBreite;		// Breite

			clPolyline.SPlineFlag = ePoly2dType;
			clPolyline.PenColor.ColorIndex = sFarbe;
			if (bClosed) clPolyline.Flag = VdConstPlineFlag.PlFlagCLOSE; else clPolyline.Flag = VdConstPlineFlag.PlFlagOPEN;

			// A null clXData leaves the polyline without XData.
			if (clXData != null)
				clXData.AppendList_Or_DefaultsThemeAndKey(clPolyline);
			AddToActiveLayoutEntities(clVdDocument, clPolyline);

            return clPolyline.Handle;
		}
		/// <summary>CreatePolyline2D</summary>
		/// <param name="clVdDocument">Aktuelles Dokument</param>
		/// <param name="Pkt">Punktewolke</param>
		/// <param name="nStart">Startindex</param>
		/// <param name="nCount">Anzahl Punkte</param>
		/// <param name="dZ">z-Wert</param>
		/// <param name="ePoly2dType"></param>
		/// <param name="bClosed"></param>
		/// <param name="dBreite"></param>
		/// <param name="csLayer"></param>
		/// <param name="clSysColor">Strichfarbe</param>
		/// <param name="clXData">XData für Polyline</param>
		/// <returns>vdHandle des erstellten Polylines</returns>
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument, Point3D[] Pkt,
										int nStart, int nCount,
										double dZ,
										VdConstSplineFlag ePoly2dType,
										bool bClosed,
										double dBreite,
                                        string csLayer,
										Color clSysColor,
										CL_aldenorXData clXData)
		{
            // Color variant of the preceding XData slice overload; layer, vertex and closing rules
            // are identical.
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

			vdPolyline clPolyline = new vdPolyline();
			clPolyline.SetUnRegisterDocument(clVdDocument);
			clPolyline.setDocumentDefaults();

			// Same slice rule: indices nStart through nStart + nCount - 1, each with Z set to dZ.
			for (int i = 0; i < nCount; i++)
				clPolyline.AppendVertex(new Vertex(Pkt[i + nStart].X, Pkt[i + nStart].Y, dZ));
			if (!string.IsNullOrEmpty(csLayer))
				clPolyline.Layer = clVdDocument.Layers.FindName(csLayer);
			clPolyline.PenWidth = dBreite;		// Breite

			clPolyline.SPlineFlag = ePoly2dType;
			clPolyline.PenColor.SystemColor = clSysColor;
			if (bClosed) clPolyline.Flag = VdConstPlineFlag.PlFlagCLOSE; else clPolyline.Flag = VdConstPlineFlag.PlFlagOPEN;

			// XData is applied only when clXData is not null.
			if (clXData != null)
				clXData.AppendList_Or_DefaultsThemeAndKey(clPolyline);
			AddToActiveLayoutEntities(clVdDocument, clPolyline);

            return clPolyline.Handle;
		}
        /// <summary>
        /// Zeichnet eine Polyline mit Füllung gemäß Fill-Mode
        /// </summary>
		/// <param name="clVdDocument">Aktuelles Dokument</param>
		/// <param name="Pkt">Punktewolke</param>
		/// <param name="nStart">Startindex</param>
		/// <param name="nCount">Anzahl Punkte</param>
		/// <param name="dZ">z-Wert</param>
		/// <param name="ePoly2dType"></param>
		/// <param name="bClosed"></param>
		/// <param name="vdFillMode"></param>
		/// <param name="dBreite"></param>
		/// <param name="csLayer"></param>
		/// <param name="sFarbe">Index der Strich- und Füllfarbe</param>
		/// <param name="clXData">XData für Polyline</param>
		/// <returns>vdHandle des erstellten Polylines</returns>
        public static vdHandle CreatePolyline2D(vdDocument clVdDocument, Point3D[] Pkt,
                                        int nStart, int nCount,
                                        double dZ,
                                        VdConstSplineFlag ePoly2dType,
                                        bool bClosed,
										VdConstFill vdFillMode,
                                        double dBreite,
                                        string csLayer,
                                        short sFarbe,
                                        CL_aldenorXData clXData)
		{
            // Same as the XData slice overload, plus a fill described by vdFillMode.
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

			vdPolyline clPolyline = new vdPolyline();
			clPolyline.SetUnRegisterDocument(clVdDocument);
			clPolyline.setDocumentDefaults();

			for (int i = 0; i < nCount; i++)
				clPolyline.AppendVertex(new Vertex(Pkt[i + nStart].X, Pkt[i + nStart].Y, dZ));
			if (!string.IsNullOrEmpty(csLayer))
				clPolyline.Layer = clVdDocument.Layers.FindName(csLayer);
			clPolyline.PenWidth = dBreite;		// Breite

			clPolyline.SPlineFlag = ePoly2dType;
			clPolyline.PenColor.ColorIndex = sFarbe;
			if (bClosed) clPolyline.Flag = VdConstPlineFlag.PlFlagCLOSE; else clPolyline.Flag = VdConstPlineFlag.PlFlagOPEN;
			// A new vdHatchProperties object is assigned, so the fill settings come only from
			// vdFillMode and sFarbe and not from defaults loaded earlier.
			clPolyline.HatchProperties = new vdHatchProperties();
			clPolyline.HatchProperties.FillMode = vdFillMode;
			// The fill uses the same palette index as the pen, so outline and fill share one
			// color.
			clPolyline.HatchProperties.FillColor.ColorIndex = sFarbe;

			if (clXData != null)
				clXData.AppendList_Or_DefaultsThemeAndKey(clPolyline);
			AddToActiveLayoutEntities(clVdDocument, clPolyline);

            return clPolyline.Handle;
		}
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument, Point3D[] Pkt,
										int nStart, int nCount,
										double dZ,
										VdConstSplineFlag ePoly2dType,
										bool bClosed,
										VdConstFill vdFillMode,
										double dBreite,
                                        string csLayer,
										Color clSysColor,
										CL_aldenorXData clXData)
		{
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);

			// Color variant of the filled overload; vertices, closing and XData follow the same
			// rules.
			vdPolyline clPolyline = new vdPolyline();
			clPolyline.SetUnRegisterDocument(clVdDocument);
			clPolyline.setDocumentDefaults();

			for (int i = 0; i < nCount; i++)
				clPolyline.AppendVertex(new Vertex(Pkt[i + nStart].X, Pkt[i + nStart].Y, dZ));
			if (!string.IsNullOrEmpty(csLayer))
				clPolyline.Layer = clVdDocument.Layers.FindName(csLayer);
			clPolyline.PenWidth = dBreite;		// Breite

			clPolyline.SPlineFlag = ePoly2dType;
			clPolyline.PenColor.SystemColor = clSysColor;
			if (bClosed) clPolyline.Flag = VdConstPlineFlag.PlFlagCLOSE; else clPolyline.Flag = VdConstPlineFlag.PlFlagOPEN;
			clPolyline.HatchProperties = new vdHatchProperties();
			clPolyline.HatchProperties.FillMode = vdFillMode;
			// Outline and fill take the same Color value.
			clPolyline.HatchProperties.FillColor.SystemColor = clSysColor;
			// Alpha is copied to AlphaBlending only when the color is not fully opaque. Example:
			// Color.FromArgb(128, 255, 0, 0) gives AlphaBlending 128 on the fill, while an opaque
			// color leaves AlphaBlending at its default. The pen gets no alpha setting.
			if (clSysColor.A != 255)
				clPolyline.HatchProperties.FillColor.AlphaBlending = clSysColor.A;

			if (clXData != null)
				clXData.AppendList_Or_DefaultsThemeAndKey(clPolyline);
			AddToActiveLayoutEntities(clVdDocument, clPolyline);

            return clPolyline.Handle;
		}
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument, Point3D[] Pkt,
										int nStart, int nCount,
										double dZ,
										VdConstSplineFlag ePoly2dType,
										double dBreite,
                                        string csLayer,
										short sFarbe,
										CL_aldenorXData clXData)
		{
			// Derives closing as the numeric-key versions do, then forwards to the unfilled XData
			// overload.
			int nCount_2 = nCount;
			bool bClosed = false;
			//----------------------------------------
			// 1. gleichen Schlußpunkt wie Anfangspunkt
			// 2. ab 4 Punkten wird als Closed-Polyline gezeichnet
			//----------------------------------------
			if (Pkt[nStart].IDENT_2D(Pkt[nStart + nCount - 1]))
			{
				// A matching end point is dropped. Example: a triangle given as 4 points with the
				// last equal to the first becomes 3 vertices and, as 3 is enough, a closed
				// polyline.
				nCount_2--;
				if (nCount_2 >= 3)
					bClosed = true;
			}
            // The forwarded call has no fill, whatever the caller's points describe.
            vdHandle clGUID = CreatePolyline2D(clVdDocument, Pkt, nStart, nCount_2, dZ, ePoly2dType, bClosed, dBreite, csLayer, sFarbe, clXData);
            return clGUID;
		}
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument, Point3D[] Pkt,
										int nCount,
										double dZ,
										VdConstSplineFlag ePoly2dType,
										double dBreite,
                                        string csLayer,
										short sFarbe,
										CL_aldenorXData clXData)
		{
            // Index-0 shorthand: uses the first nCount points of Pkt, with closing derived from
            // the first and last of them.
            vdHandle clGUID = CreatePolyline2D(clVdDocument, Pkt, 0, nCount, dZ, ePoly2dType, dBreite, csLayer, sFarbe, clXData);
			return clGUID;
		}
		public static vdHandle CreatePolyline2D(vdDocument clVdDocument, Point3D[] Pkt,
										int nCount,
										double dZ,
										double dBreite,
                                        string csLayer,
										short sFarbe,
										CL_aldenorXData clXData)
		{
            // Callers that do not pick a spline mode get SFlagSTANDARD, then go through the
            // index-0 and closing-derivation overloads in turn.
            vdHandle clGUID = CreatePolyline2D(clVdDocument, Pkt, 0, nCount, dZ, VdConstSplineFlag.SFlagSTANDARD, dBreite, csLayer, sFarbe, clXData);
			return clGUID;
		}
		#endregion //Farbe als SystemColor
		#endregion //Polyline2D
	}
}
