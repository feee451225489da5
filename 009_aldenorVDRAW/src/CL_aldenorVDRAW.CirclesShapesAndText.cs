/*
 * Creates VectorDraw entities (a hatched ring, circles from two or three points, polyface spheres
 * and boxes, rectangles, grid lines with labels, and text) and adds them either to a document's
 * active layout or to a block. Most document-level creators follow one sequence: ensure the layer
 * exists, create the entity, attach it with SetUnRegisterDocument and then setDocumentDefaults,
 * set geometry, pen color and layer, attach optional XData, and finally hand it to
 * AddToActiveLayoutEntities. The block variants AddRect and AddText skip layer creation and XData
 * and append straight to the block's Entities. The two-point and three-point circle creators only
 * compute a center and radius, then delegate to CreateCircle. DrawGrid walks a grid's index range
 * and calls CreateLine and CreateText for every line, tick and label.
 */
using System;

using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;

namespace aldenor.VDRAW
{
    public partial class CL_aldenorVDRAW
    {
        //**********************   CIRCLE   ****************************************
        public static vdHandle CreateCircleRing(vdDocument clVdDocument, GEO.Point3D clMidPkt, double dRadius1, double dRadius2,
            string csLayer, System.Drawing.Color clSysFillColor, VdConstFill eFillMode, bool bDrawBoundary,
            System.Drawing.Color clSysColorBoundary, CL_aldenorXData clXData)
        {
            // The one returned layer object is assigned to both boundary circles and to the hatch,
            // so all three share it; unlike the other creators here, no FindName lookup follows.
            vdLayer clLayer = GetOrCreateLayer(clVdDocument, csLayer);

            //** Outside Circle **//
            vdCircle clCircle1 = new vdCircle(clVdDocument);
            // Both circles get the same center built from clMidPkt, so the two boundaries are
            // always concentric and only the radii differ.
            clCircle1.Center.CopyFrom(New_gPoint(clMidPkt));
            clCircle1.Radius = dRadius1;
            clCircle1.Layer = clLayer;
            clCircle1.PenColor.SystemColor = System.Drawing.Color.Black;

            //** Inside Circle **//
            vdCircle clCircle2 = new vdCircle(clVdDocument);
            clCircle2.Center.CopyFrom(New_gPoint(clMidPkt));
            clCircle2.Radius = dRadius2;
            clCircle2.Layer = clLayer;
            clCircle2.PenColor.SystemColor = System.Drawing.Color.Black;

            // The circles themselves are never added to the layout; they serve only as boundary
            // curves of this hatch, which is the single entity that ends up in the drawing.
            vdPolyhatch vdHat = new vdPolyhatch(clVdDocument);
            vdCurves vdCurves = new vdCurves();
            // Both circles go into one vdCurves item, so together they form one boundary set with
            // an outer loop and a hole, as the inline comments note; dRadius1 is the curve added
            // first.
            vdCurves.AddItem(clCircle1); //the outside curve
            vdCurves.AddItem(clCircle2); //the inside curve(hole)
            // A fresh vdHatchProperties built from eFillMode replaces whatever the hatch had;
            // DrawBoundary then decides whether the boundary outline is drawn, and that outline
            // uses the hatch pen color clSysColorBoundary.
            vdHat.HatchProperties = new vdHatchProperties(eFillMode);
            vdHat.HatchProperties.DrawBoundary = bDrawBoundary;
            vdHat.PenColor.SystemColor = clSysColorBoundary;
            vdHat.HatchProperties.FillColor.SystemColor = clSysFillColor;
            vdHat.Layer = clLayer;
            vdHat.PolyCurves.AddItem(vdCurves);

            // XData is optional; a null clXData leaves the hatch without any.
            if (clXData != null)
              clXData.AppendList_Or_DefaultsThemeAndKey(vdHat);

            // Only the hatch is registered with the active layout, and the handle returned below
            // identifies that hatch, not either circle.
            AddToActiveLayoutEntities(clVdDocument, vdHat);

            return vdHat.Handle;
        }
        //******************************
        public static vdHandle CreateCircle_2Point(vdDocument clVdDocument, GEO.Point3D clPoint_1, GEO.Point3D clPoint_2,
            double dBreite, string csLayer, System.Drawing.Color clSysColor, string csLineType, CL_aldenorXData clXData)
        {
          // find center pkt
          GEO.Point3D clCenterPoint = clPoint_1.MidPoint(clPoint_2);
          // Radius
          double dRadius = clPoint_1.Distance3D(clPoint_2)/2;

          // The two points are treated as the ends of a diameter: for (0,0,0) and (4,0,0) the
          // center is (2,0,0) and the radius 4/2 = 2. Distance3D includes Z, so points with
          // different heights give a larger radius.
          return CreateCircle(clVdDocument, clCenterPoint, dRadius, dBreite, csLayer, clSysColor, csLineType, clXData);
        }
        //******************************
        public static vdHandle CreateCircle_3Point(vdDocument clVdDocument, GEO.Point3D clPoint_1, GEO.Point3D clPoint_2, GEO.Point3D clPoint_3,
            double dBreite, string csLayer, System.Drawing.Color clSysColor, string csLineType, CL_aldenorXData clXData)
        {
            // find center pkt
            GEO.Point3D clCenterPoint = New_Point3D(VectorDraw.Geometry.Globals.getCircleCenFrom3Pts(New_gPoint(clPoint_1), New_gPoint(clPoint_2), New_gPoint(clPoint_3)));
            // Radius
            double dRadius = clCenterPoint.Distance3D(clPoint_1);

            // The center comes from VectorDraw's three-point circle routine and the radius is
            // measured to the first point. Example: (0,0), (2,0) and (0,2) give center (1,1) and
            // radius √2 ≈ 1.414.
            return CreateCircle(clVdDocument, clCenterPoint, dRadius, dBreite, csLayer, clSysColor, csLineType, clXData);
        }
        //**********************   SPHERE   ****************************************
        public static vdHandle CreateSphere(vdDocument clVdDocument, GEO.Point3D clMidPkt, double dRadius,
            string csLayer, System.Drawing.Color clSysColor, CL_aldenorXData clXData)
        {
            // A layer is created only for a non-empty name, but the FindName lookup below runs
            // either way.
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument); //zugehörigen Layer anlegen:


            vdPolyface Sphere = new vdPolyface();
            // Here the geometry is built before the document is attached, whereas the box and
            // rectangle creators attach first and build afterwards.
            Sphere.CreateSphere(New_gPoint(clMidPkt), dRadius, 10, 10);

            Sphere.SetUnRegisterDocument(clVdDocument);				//Nur einmal nach dem Create aufrufen
            Sphere.setDocumentDefaults();
            // The system color is set after setDocumentDefaults, so it takes precedence over any
            // pen color those defaults assigned.
            Sphere.PenColor.FromSystemColor(clSysColor);
            Sphere.Layer = clVdDocument.Layers.FindName(csLayer);     //Farb-Layer

            if (clXData != null)
                clXData.AppendList_Or_DefaultsThemeAndKey(Sphere);

            AddToActiveLayoutEntities(clVdDocument, Sphere);

            return Sphere.Handle;
        }
        //************
        public static vdHandle CreateSphere(vdDocument clVdDocument, GEO.Point3D clMidPkt, double dRadius,
            string csLayer, int nColorIndex, CL_aldenorXData clXData)
        {
            // The color-index overload converts the index to a system color and then delegates, so
            // layer, XData and layout handling are identical to the overload above.
            System.Drawing.Color color = ColorIndexToSysColor(clVdDocument, nColorIndex);

            return CreateSphere(clVdDocument, clMidPkt, dRadius, csLayer, color, clXData);
        }
        //**********************   BOX   *******************************************
        public static void CreateBox3D(vdDocument clVdDocument, GEO.Point3D clRefPkt,
            double dLength, double dWidth, double dHeight, double dRotation, string csLayer, Int16 sFarbe, CL_aldenorXData clXData)
        {
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);                                     //zugehoerigen Layer anlegen:

            // The document is attached and its defaults applied before CreateBox, so the pen color
            // and layer set afterwards take precedence over those defaults.
            vdPolyface clBox3D = new vdPolyface();
            clBox3D.SetUnRegisterDocument(clVdDocument);                               //Nur einmal nach dem Create aufrufen
            clBox3D.setDocumentDefaults();
            // dRotation is passed to CreateBox unchanged, whereas CreateRect converts its rotation
            // from degrees to radians.
            clBox3D.CreateBox(New_gPoint(clRefPkt), dLength, dWidth, dHeight, dRotation);

            // This overload replaces PenColor with a vdColor built from the Int16 index; the Color
            // overload below instead sets SystemColor on the existing pen color object.
            clBox3D.PenColor = ColorIndexToVdColor(clVdDocument, sFarbe);

            clBox3D.Layer = clVdDocument.Layers.FindName(csLayer);    	//Farb-Layer

            if (clXData != null)
                clXData.AppendList_Or_DefaultsThemeAndKey(clBox3D);

            // Both box creators return void, so callers get no handle to the new polyface.
            AddToActiveLayoutEntities(clVdDocument, clBox3D);
        }
        //**********
        public static void CreateBox3D(vdDocument clVdDocument, GEO.Point3D clRefPkt,
            double dLength, double dWidth, double dHeight, double dRotation, string csLayer, System.Drawing.Color clSysColor, CL_aldenorXData clXData)
        {
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);                                     //zugehoerigen Layer anlegen:

            vdPolyface clBox3D = new vdPolyface();
            clBox3D.SetUnRegisterDocument(clVdDocument);				//Nur einmal nach dem Create aufrufen
            clBox3D.setDocumentDefaults();
            clBox3D.CreateBox(New_gPoint(clRefPkt), dLength, dWidth, dHeight, dRotation);

            clBox3D.PenColor.SystemColor = clSysColor;
            clBox3D.Layer = clVdDocument.Layers.FindName(csLayer);    	//Farb-Layer

            if (clXData != null)
                clXData.AppendList_Or_DefaultsThemeAndKey(clBox3D);

            AddToActiveLayoutEntities(clVdDocument, clBox3D);
        }
        //**********************   RECTANGLE   *************************************
        public static void CreateRect(vdDocument clVdDocument, GEO.Point3D clRefPkt,
            double dWidth, double dHeight, double dRotation, string csLayer, Int16 sFarbe, CL_aldenorXData clXData)
        {
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);                                     //zugehoirigen Layer anlegen:

            vdRect clRect = new vdRect();
            clRect.SetUnRegisterDocument(clVdDocument);				//Nur einmal nach dem Create aufrufen
            clRect.setDocumentDefaults();
            clRect.InsertionPoint = New_gPoint(clRefPkt);
            clRect.Height = dHeight;
            clRect.Width = dWidth;
            // Rotation is given in degrees and stored in radians: 90 becomes π/2 ≈ 1.5708, and 180
            // becomes π.
            clRect.Rotation = dRotation * Math.PI / 180;           //Rad

            // sFarbe is a color index; the block variants below note that 0 means ByBlock and 256
            // means ByLayer.
            clRect.PenColor = ColorIndexToVdColor(clVdDocument, sFarbe);

            clRect.Layer = clVdDocument.Layers.FindName(csLayer);     //Farb-Layer

            if (clXData != null)
              clXData.AppendList_Or_DefaultsThemeAndKey(clRect);

            AddToActiveLayoutEntities(clVdDocument, clRect);
        }
        //**********
        public static void CreateRect(vdDocument clVdDocument, GEO.Point3D clRefPkt,
            double dWidth, double dHeight, double dRotation, string csLayer, Int16 sFarbe, VdConstFill vdFillMode, CL_aldenorXData clXData)
        {
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);                                     //zugehoirigen Layer anlegen:

            vdRect clRect = new vdRect();
            clRect.SetUnRegisterDocument(clVdDocument);				//Nur einmal nach dem Create aufrufen
            clRect.setDocumentDefaults();
            clRect.InsertionPoint = New_gPoint(clRefPkt);
            clRect.Height = dHeight;
            clRect.Width = dWidth;
            clRect.Rotation = dRotation * Math.PI / 180;           //Rad

            clRect.PenColor = ColorIndexToVdColor(clVdDocument, sFarbe);

            clRect.Layer = clVdDocument.Layers.FindName(csLayer);     //Farb-Layer

            // The filled overload attaches new hatch properties and uses the same index for the
            // fill as for the pen, so fill and outline share one color, including the ByBlock and
            // ByLayer cases.
            clRect.HatchProperties = new vdHatchProperties();
            clRect.HatchProperties.FillMode = vdFillMode;
            clRect.HatchProperties.FillColor.ColorIndex = sFarbe;

            if (clXData != null)
              clXData.AppendList_Or_DefaultsThemeAndKey(clRect);

            AddToActiveLayoutEntities(clVdDocument, clRect);
        }
        //**********
        public static void AddRect(vdBlock VdAktBlock, GEO.Point3D clRefPkt,
            double dWidth, double dHeight, double dRotation, string csLayer, Int16 sFarbe)
        {
            // The block variant uses the block's document for registration, color conversion and
            // layer lookup. It never creates the layer, so the FindName result is assigned whether
            // or not csLayer exists. No XData is attached, and the rectangle goes into the block's
            // Entities instead of the layout.
            vdRect clRect = new vdRect();
            clRect.SetUnRegisterDocument(VdAktBlock.Document);                	//Nur einmal nach dem Create aufrufen
            clRect.setDocumentDefaults();
            clRect.InsertionPoint = New_gPoint(clRefPkt);
            clRect.Height = dHeight;
            clRect.Width = dWidth;
            clRect.Rotation = dRotation * Math.PI / 180;						//Rad

            clRect.PenColor = ColorIndexToVdColor(VdAktBlock.Document, sFarbe);	// 0=ByBlock, 256=ByLayer

            clRect.Layer = VdAktBlock.Document.Layers.FindName(csLayer);

            VdAktBlock.Entities.AddItem(clRect);
        }
        //**********
        public static void AddRect(vdBlock VdAktBlock, GEO.Point3D clRefPkt,
            double dWidth, double dHeight, double dRotation, string csLayer, Int16 sFarbe, VdConstFill vdFillMode)
        {
            // The same steps as the block AddRect above, plus the fill set-up used by the filled
            // CreateRect.
            vdRect clRect = new vdRect();
            clRect.SetUnRegisterDocument(VdAktBlock.Document);                	//Nur einmal nach dem Create aufrufen
            clRect.setDocumentDefaults();
            clRect.InsertionPoint = New_gPoint(clRefPkt);
            clRect.Height = dHeight;
            clRect.Width = dWidth;
            clRect.Rotation = dRotation * Math.PI / 180;						//Rad

            clRect.PenColor = ColorIndexToVdColor(VdAktBlock.Document, sFarbe);	// 0=ByBlock, 256=ByLayer

            clRect.Layer = VdAktBlock.Document.Layers.FindName(csLayer);

            // The fill color uses the same index as the pen, so a filled block rectangle is drawn
            // in a single color.
            clRect.HatchProperties = new vdHatchProperties();
            clRect.HatchProperties.FillMode = vdFillMode;
            clRect.HatchProperties.FillColor.ColorIndex = sFarbe;

            VdAktBlock.Entities.AddItem(clRect);
        }
        //**********************   grid   ******************************************
        public static void DrawGrid(vdDocument clVdDocument,
          GEO.aldenorGridNet clGrid, double dTxtGrid, Int16 sColGrid, bool bOnlyTicks, double dTickLength,
          string strLayer, string strLayerText, bool bRedraw, CL_aldenorXData clXData)
        {
            // These three points are reused across every iteration. clPt is scratch space that
            // PunktKoordinaten overwrites on each call, so its value is copied into clNewPt1 or
            // clNewPt2 with Set before the next call.
            GEO.Point3D clPt     = new GEO.Point3D();
            GEO.Point3D clNewPt1 = new GEO.Point3D();
            GEO.Point3D clNewPt2 = new GEO.Point3D();
            string      strTxtGrid;

            // Both layers are created unconditionally, unlike the other creators, which skip empty
            // names.
            AddNewLayer(strLayer,     clVdDocument);
            AddNewLayer(strLayerText, clVdDocument);

            //** Netzlinien in X-Richtung **//
            for (int iX = 0; iX <= clGrid.Count_RX; iX++)
            {
                // iX runs from 0 to Count_RX inclusive, so Count_RX intervals give Count_RX + 1
                // lines. Each line runs from row 0 to row Count_HY at column iX.
                clGrid.PunktKoordinaten(clPt, iX, 0);
                clNewPt1.Set(clPt);
                clGrid.PunktKoordinaten(clPt, iX, clGrid.Count_HY);
                clNewPt2.Set(clPt);

                // With YReversed the grid is mirrored by negating Y on both endpoints after their
                // coordinates have been computed.
                if (clGrid.YReversed == true)
                {
                    clNewPt1.Y = -clNewPt1.Y;
                    clNewPt2.Y = -clNewPt2.Y;
                }

                // In tick mode only the first and last lines are drawn in full. Every inner line
                // becomes two inward ticks of length dTickLength, one at each end.
                if (bOnlyTicks == true)
                {
                    if ((iX == 0) || (iX == clGrid.Count_RX))
                    {
                        CreateLine(clVdDocument, clNewPt1, clNewPt2, strLayer, sColGrid, clXData);
                    }
                    else
                    {
                        // The tick direction flips with YReversed because Y was negated. Example:
                        // not reversed, with end Y values 0 and 10 and a tick length of 0.5, the
                        // ticks run 0→0.5 and 10→9.5. Reversed, with end Y values 0 and -10, they
                        // run 0→-0.5 and -10→-9.5. Ticks shift only Y, along the drawing axis
                        // rather than the grid rotation.
                        clPt.Set(clNewPt1);
                        if (clGrid.YReversed == true) clPt.Y = clNewPt1.Y - dTickLength;
                        else clPt.Y = clNewPt1.Y + dTickLength;
                        CreateLine(clVdDocument, clNewPt1, clPt, strLayer, sColGrid, clXData);
                        clPt.Set(clNewPt2);
                        if (clGrid.YReversed == true) clPt.Y = clNewPt2.Y + dTickLength;
                        else clPt.Y = clNewPt2.Y - dTickLength;
                        CreateLine(clVdDocument, clNewPt2, clPt, strLayer, sColGrid, clXData);
                    }
                }
                else CreateLine(clVdDocument, clNewPt1, clNewPt2, strLayer, sColGrid, clXData);

                // Labels are drawn only for a positive text height; 0 or less suppresses every
                // grid label.
                if (dTxtGrid > 0)
                {
                    // The label sits half a row before row 0 and shows the X coordinate with one
                    // decimal, so 12.345 becomes "12.3", using the current culture's decimal
                    // separator.
                    clGrid.PunktKoordinaten(clPt, iX, -0.5);
                    // Only the position is mirrored here; the text comes from X, which YReversed
                    // never changes.
                    if (clGrid.YReversed == true) clPt.Y = -clPt.Y;
                    strTxtGrid = clPt.X.ToString("F1");
                    CreateText(clVdDocument, clPt, strTxtGrid, VdConstVerJust.JustMiddle, VdConstHorJust.JustCenter, dTxtGrid,
                        clGrid.RadMathRotation100, strLayerText, sColGrid, clXData);
                }
            }

            //** Netzlinien in Y-Richtung **//
            for (int iY = 0; iY <= clGrid.Count_HY; iY++)
            {
                // The second loop draws rows iY from 0 to Count_HY inclusive, each running from
                // column 0 to column Count_RX.
                clGrid.PunktKoordinaten(clPt, 0, iY);
                clNewPt1.Set(clPt);
                clGrid.PunktKoordinaten(clPt, clGrid.Count_RX, iY);
                clNewPt2.Set(clPt);

                if (clGrid.YReversed == true)
                {
                    clNewPt1.Y = -clNewPt1.Y;
                    clNewPt2.Y = -clNewPt2.Y;
                }

                if (bOnlyTicks == true)
                {
                    if ((iY == 0) || (iY == clGrid.Count_HY))
                    {
                        CreateLine(clVdDocument, clNewPt1, clNewPt2, strLayer, sColGrid, clXData);
                    }
                    else
                    {
                        // Row ticks shift only X: plus dTickLength at the first end and minus at
                        // the last. No YReversed case is needed because X is never mirrored.
                        clPt.Set(clNewPt1);
                        clPt.X = clNewPt1.X + dTickLength;
                        CreateLine(clVdDocument, clNewPt1, clPt, strLayer, sColGrid, clXData);
                        clPt.Set(clNewPt2);
                        clPt.X = clNewPt2.X - dTickLength;
                        CreateLine(clVdDocument, clNewPt2, clPt, strLayer, sColGrid, clXData);
                    }
                }
                else CreateLine(clVdDocument, clNewPt1, clNewPt2, strLayer, sColGrid, clXData);

                if (dTxtGrid > 0)
                {
                    // The label sits half a column before column 0 and is right-justified, so the
                    // text ends at that point.
                    clGrid.PunktKoordinaten(clPt, -0.5, iY);
                    // The text is read before mirroring, so with YReversed a row at Y 5.0 is
                    // labelled "5.0" but placed at Y -5.0.
                    strTxtGrid = clPt.Y.ToString("F1");
                    if (clGrid.YReversed == true) clPt.Y = -clPt.Y;
                    CreateText(clVdDocument, clPt, strTxtGrid, VdConstVerJust.JustMiddle, VdConstHorJust.JustRight, dTxtGrid,
                        clGrid.RadMathRotation100, strLayerText, sColGrid, clXData);
                }
            }

            // Callers can pass false to skip the redraw, for example to redraw once after several
            // batched calls.
            if (bRedraw)
                clVdDocument.Redraw(true);
        }
        //**********************   TEXT   ******************************************
        public static bool IsTextObject(vdObject vdObj)
        {
            // Both overloads delegate to IsTypeOf with vdText; the handle overload resolves the
            // object through the document.
            return IsTypeOf(vdObj, typeof(vdText));
        }
        //**********
        public static bool IsTextObject(vdDocument clVdDocument, vdHandle vdHndl)
        {
            return IsTypeOf(clVdDocument, vdHndl, typeof(vdText));
        }
        //**********
        public static string GetText(vdObject vdObj)
        {
            // A non-text object yields an empty string, so callers cannot tell it apart from a
            // text entity whose string is empty.
            if (!IsTypeOf(vdObj, typeof(vdText))) return String.Empty;

            vdText clText = (vdText)vdObj;

            return clText.TextString;
        }
        //**********
        public static vdHandle CreateText(vdDocument clVdDocument, GEO.Point3D PktInsert, string csText,
            VdConstVerJust VertMode, VdConstHorJust HorzMode, double dCharHoehe, double dRadRichtung,
            string csLayer, Int16 sColor, int nXDataKennung, String csApplicationName, String csBaseName)
        {
            // The layer is created and assigned only for a non-empty name; with an empty name,
            // Layer is not set here at all.
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);		//zugehoirigen Layer anlegen:

            vdText clText = new vdText();
            clText.SetUnRegisterDocument(clVdDocument);				//Nur einmal nach dem Create aufrufen
            clText.setDocumentDefaults();

            clText.InsertionPoint = New_gPoint(PktInsert);
            clText.TextString = csText;
            clText.Height = dCharHoehe;
            clText.PenColor = ColorIndexToVdColor(clVdDocument, sColor);
            clText.HorJustify = HorzMode;
            clText.VerJustify = VertMode;
            // Rotation is stored exactly as given, with no degree conversion, unlike CreateRect;
            // DrawGrid passes the grid's RadMathRotation100 here.
            clText.Rotation = dRadRichtung;
            if (!string.IsNullOrEmpty(csLayer))
                clText.Layer = clVdDocument.Layers.FindName(csLayer);     //Farb-Layer

            // Standard XData is attached only for a positive nXDataKennung; 0 or a negative value
            // skips it, and the application and base names are then unused.
            if (nXDataKennung > 0)
                Add_XData_Standard(clText, csApplicationName, csBaseName, nXDataKennung);

            AddToActiveLayoutEntities(clVdDocument, clText);

            return clText.Handle;
        }
        //******************************
        public static vdHandle CreateText(vdDocument clVdDocument, GEO.Point3D PktInsert, string csText,
            VdConstVerJust VertMode, VdConstHorJust HorzMode, double dCharHoehe, double dRadRichtung,
            string csLayer, System.Drawing.Color clSysColor, int nXDataKennung, String csApplicationName, String csBaseName)
        {
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);  	//zugehoirigen Layer anlegen:

            vdText clText = new vdText();
            clText.SetUnRegisterDocument(clVdDocument);     	//Nur einmal nach dem Create aufrufen
            clText.setDocumentDefaults();

            clText.InsertionPoint = New_gPoint(PktInsert);
            clText.TextString = csText;
            clText.Height = dCharHoehe;
            // This overload differs from the one above only in setting the pen from a system color
            // instead of a color index.
            clText.PenColor.FromSystemColor(clSysColor);
            clText.HorJustify = HorzMode;
            clText.VerJustify = VertMode;
            clText.Rotation = dRadRichtung;
            if (!string.IsNullOrEmpty(csLayer))
                clText.Layer = clVdDocument.Layers.FindName(csLayer);     //Farb-Layer

            if (nXDataKennung > 0)
                Add_XData_Standard(clText, csApplicationName, csBaseName, nXDataKennung);

            AddToActiveLayoutEntities(clVdDocument, clText);

            return clText.Handle;
        }
        //*********
        public static double GetStringLength(vdDocument clVdDocument, string csText, double dCharHoehe)
        {
            // create Text to get info about width
            vdText clText = new vdText();
            // The text is attached to the document and given its defaults but is never added to
            // the layout, so it serves only for measurement and leaves the drawing untouched.
            clText.SetUnRegisterDocument(clVdDocument);	//Nur einmal nach dem Create aufrufen
            clText.setDocumentDefaults();
            clText.TextString = csText;
            clText.Height = dCharHoehe;

            // Update computes the geometry that BoundingBox reports. The width reflects the
            // document defaults, default justification and zero rotation, not the settings a later
            // CreateText call might use.
            clText.Update();

            return clText.BoundingBox.Width;
        }
        //******************************
        public static vdHandle CreateText(vdDocument clVdDocument, GEO.Point3D PktInsert, string csText,
            VdConstVerJust VertMode, VdConstHorJust HorzMode, double dCharHoehe, double dRadRichtung,
            string csLayer, Int16 sColor, CL_aldenorXData clXData)
        {
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);		//zugehoirigen Layer anlegen:

            vdText clText = new vdText();
            clText.SetUnRegisterDocument(clVdDocument);				//Nur einmal nach dem Create aufrufen
            clText.setDocumentDefaults();

            clText.InsertionPoint = New_gPoint(PktInsert);
            clText.TextString = csText;
            clText.Height = dCharHoehe;
            clText.PenColor = ColorIndexToVdColor(clVdDocument, sColor);
            clText.HorJustify = HorzMode;
            clText.VerJustify = VertMode;
            clText.Rotation = dRadRichtung;
            if (!string.IsNullOrEmpty(csLayer))
                clText.Layer = clVdDocument.Layers.FindName(csLayer);     //Farb-Layer

            // These overloads attach XData with AppendList, whereas the shape creators use
            // AppendList_Or_DefaultsThemeAndKey; a null clXData skips it.
            if (clXData != null) clXData.AppendList(clText);

            AddToActiveLayoutEntities(clVdDocument, clText);

            return clText.Handle;
        }
        //**********
        public static vdHandle CreateText(vdDocument clVdDocument, GEO.Point3D PktInsert, string csText,
            VdConstVerJust VertMode, VdConstHorJust HorzMode, double dCharHoehe, double dRadRichtung,
            string csLayer, System.Drawing.Color clSysColor, CL_aldenorXData clXData)
        {
            if (!string.IsNullOrEmpty(csLayer))
                AddNewLayer(csLayer, clVdDocument);  	//zugehoirigen Layer anlegen:

            vdText clText = new vdText();
            clText.SetUnRegisterDocument(clVdDocument);     	//Nur einmal nach dem Create aufrufen
            clText.setDocumentDefaults();

            clText.InsertionPoint = New_gPoint(PktInsert);
            clText.TextString = csText;
            clText.Height = dCharHoehe;
            clText.PenColor.FromSystemColor(clSysColor);
            clText.HorJustify = HorzMode;
            clText.VerJustify = VertMode;
            clText.Rotation = dRadRichtung;
            if (!string.IsNullOrEmpty(csLayer))
                clText.Layer = clVdDocument.Layers.FindName(csLayer);     //Farb-Layer

            // The same AppendList step as in the index overload; the two overloads differ only in
            // how the pen color is set.
            if (clXData != null) clXData.AppendList(clText);

            AddToActiveLayoutEntities(clVdDocument, clText);

            return clText.Handle;
        }
        //**********
        public static bool AddText(vdBlock VdAktBlock, GEO.Point3D PktInsert, string csText,
            VdConstVerJust VertMode, VdConstHorJust HorzMode, double dCharHoehe, double dRadRichtung,
            string csLayer, Int16 sColor)
        {
            // The block variant never creates the layer and attaches no XData. It only assigns the
            // layer when csLayer is non-empty, then appends the text to the block.
            vdText clText = new vdText();
            clText.SetUnRegisterDocument(VdAktBlock.Document); 	//Nur einmal nach dem Create aufrufen
            clText.setDocumentDefaults();

            clText.InsertionPoint = New_gPoint(PktInsert);
            clText.TextString = csText;
            clText.Height = dCharHoehe;
            clText.PenColor = ColorIndexToVdColor(VdAktBlock.Document, sColor);
            clText.HorJustify = HorzMode;
            clText.VerJustify = VertMode;
            clText.Rotation = dRadRichtung;
            if (!string.IsNullOrEmpty(csLayer))
                clText.Layer = VdAktBlock.Document.Layers.FindName(csLayer);     //Farb-Layer

            VdAktBlock.Entities.AddItem(clText);

            // Every path returns true, so the result carries no success information.
            return true;
        }
        //********************* Common *******************************
        public static void MTEXT_POS_To_VdJustHorVer(aldenorVDraw_MTEXT_POS eAusrichtung,
            out VdConstHorJust eVdConstHorJust, out VdConstVerJust eVdConstVerJust)
        {
            // The out parameters must be assigned before the switch. These Left/Bottom values are
            // also what any position not listed below falls back to, and they match ULINKS.
            eVdConstHorJust = VdConstHorJust.JustLeft;
            eVdConstVerJust = VdConstVerJust.JustBottom;

            switch (eAusrichtung)
            {
                // Positions without a prefix map to JustMiddle, the U-prefixed ones to JustBottom,
                // and the O-prefixed ones to JustTop; within each group LINKS, RECHTS and
                // ZENTRIERT give JustLeft, JustRight and JustCenter.
                case aldenorVDraw_MTEXT_POS.LINKS:
                    eVdConstHorJust = VdConstHorJust.JustLeft;
                    eVdConstVerJust = VdConstVerJust.JustMiddle;
                    break;
                case aldenorVDraw_MTEXT_POS.RECHTS:
                    eVdConstHorJust = VdConstHorJust.JustRight;
                    eVdConstVerJust = VdConstVerJust.JustMiddle;
                    break;
                case aldenorVDraw_MTEXT_POS.ZENTRIERT:
                    eVdConstHorJust = VdConstHorJust.JustCenter;
                    eVdConstVerJust = VdConstVerJust.JustMiddle;
                    break;

                case aldenorVDraw_MTEXT_POS.ULINKS:
                    eVdConstHorJust = VdConstHorJust.JustLeft;
                    eVdConstVerJust = VdConstVerJust.JustBottom;
                    break;
                case aldenorVDraw_MTEXT_POS.URECHTS:
                    eVdConstHorJust = VdConstHorJust.JustRight;
                    eVdConstVerJust = VdConstVerJust.JustBottom;
                    break;
                case aldenorVDraw_MTEXT_POS.UZENTRIERT:
                    eVdConstHorJust = VdConstHorJust.JustCenter;
                    eVdConstVerJust = VdConstVerJust.JustBottom;
                    break;

                case aldenorVDraw_MTEXT_POS.OLINKS:
                    eVdConstHorJust = VdConstHorJust.JustLeft;
                    eVdConstVerJust = VdConstVerJust.JustTop;
                    break;
                case aldenorVDraw_MTEXT_POS.ORECHTS:
                    eVdConstHorJust = VdConstHorJust.JustRight;
                    eVdConstVerJust = VdConstVerJust.JustTop;
                    break;
                case aldenorVDraw_MTEXT_POS.OZENTRIERT:
                    eVdConstHorJust = VdConstHorJust.JustCenter;
                    eVdConstVerJust = VdConstVerJust.JustTop;
                    break;
            }
        }
    }
}
