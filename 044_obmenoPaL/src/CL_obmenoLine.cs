/*
 * Holds one drawn line: a 3D polyline, its attributes, its control points and a list of keys.
 * Point edits change both the polyline and the control points, and stamp Attributes.LastChangedAt.
 * Methods that change how the line looks find the drawn vdPolyline through Attributes.VdrawHandle,
 * set its flag or hatch, and then call Update and Invalidate. Draw instead rebuilds the entity and
 * stores its handle in Attributes.m_VdHandle. It also redraws a sphere for each control point.
 * Whenever the length or the area changes, the Description text gets a new trailing length or
 * area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using aldenor.GEO;
using aldenor.DGM;
using aldenor.VDRAW;
using obmeno.Util;

namespace obmeno.PaL
{
    /// <summary>
    /// Serializable so that a whole line, with its attributes and control points, can be stored
    /// with its container.
    /// </summary>
    [Serializable()]
    public class CL_obmenoLine
    {
        public PolyLine3D Polyline { get; set; }
        public CL_PaL_LineAttributes Attributes { get; set; }
        public CL_obmenoPointContainer ControlPoints { get; set; }
        /// <summary>
        /// CL_obmenoLineContainer.CountDgmPoints and CountDgmLines count this line for a key only
        /// when the key is in this list.
        /// </summary>
        public List<int> KeysOfDedicatedDgms { get; set; }

        public CL_obmenoLine()
        {
            Polyline = new PolyLine3D();
            Attributes = new CL_PaL_LineAttributes();
            ControlPoints = new CL_obmenoPointContainer();
            KeysOfDedicatedDgms = new List<int>();
        }

        /// <summary>
        /// The control point is only appended to ControlPoints, but its vertex goes to position
        /// nIndexPoint in the polyline. UpdatePoint and RemovePoint therefore find control points
        /// by the polyline vertex, not by index.
        /// </summary>
        public void AddPoint(CL_obmenoPoint clNewObmenoPoint ,int nIndexPoint)
        {
            ControlPoints.Add(clNewObmenoPoint);
            Polyline.Insert(nIndexPoint, new Point3D(clNewObmenoPoint.obmenoPoint));
            Attributes.LastChangedAt = DateTime.Now;
        }

        /// <summary>
        /// The stored polyline is always reversed. The drawn polyline is reversed only when a
        /// handle is set and the entity is found, so a line that was never drawn still changes
        /// direction.
        /// </summary>
        public void Reverse(vdDocument clVdDocument)
        {
            Polyline.Invers();
            if (Attributes.VdrawHandle != null)
            {
                vdPolyline clVdPolyline = (vdPolyline)clVdDocument.FindFromHandle(Attributes.VdrawHandle,
                                                                                  typeof (vdPolyline));
                if (clVdPolyline != null)
                {
                    clVdPolyline.Reverse();
                    clVdPolyline.Update();
                    clVdPolyline.Invalidate();
                }
            }
            Attributes.LastChangedAt = DateTime.Now;
        }

        /// <summary>
        /// Gives every vertex and every control point the same height, which flattens the line onto
        /// one plane.
        /// </summary>
        public void Update_Z_Value(double dNewZ)
        {
            for (int i = 0; i < Polyline.Count; i++)
            {
                Polyline[i].Z = dNewZ;
            }
            ControlPoints.Update_Z_Value(dNewZ);
            Attributes.LastChangedAt = DateTime.Now;
        }

        public void UpdatePoint(Point3D clNewPoint ,int nIndexPoint)
        {
            // The old vertex goes to ControlPoints.Update before the next line overwrites it, so
            // the container still gets the old coordinates to match against.
            ControlPoints.Update(Polyline[nIndexPoint], clNewPoint);
            Polyline[nIndexPoint].Set(clNewPoint);
            Attributes.LastChangedAt = DateTime.Now;
        }

        /// <summary>
        /// Indices outside 0..Count-1 are ignored without any error.
        /// </summary>
        public void RemovePoint(int nIndexPoint, vdDocument clVdDocument)
        {
            if (nIndexPoint < 0 || nIndexPoint >= Polyline.Count)
                return;

            // The control point is matched through the vertex, so this must run before RemovePoint
            // drops the vertex.
            ControlPoints.Remove(Polyline[nIndexPoint], clVdDocument);
            Polyline.RemoveAt(nIndexPoint);
            Attributes.LastChangedAt = DateTime.Now;
            // The description is rewritten because removing a vertex changes the length, and for
            // areas also the area.
            UpdateLineDescription(clVdDocument);
        }

        /// <summary>
        /// Does nothing when there is no handle, when the entity is not found, or when the line is
        /// an area. Areas are closed by ChangeToArea and stay closed.
        /// </summary>
        public void LineClose(vdDocument clVdDocument, bool Close)
        {
            if (Attributes.VdrawHandle == null)
                return;

            vdPolyline clVdPolyline = (vdPolyline)clVdDocument.FindFromHandle(Attributes.VdrawHandle,
                                                                                typeof(vdPolyline));
            if (clVdPolyline != null)
            {
                if (Attributes.IsArea == true)
                    return;
                if (Close == true)
                    clVdPolyline.Flag = VdConstPlineFlag.PlFlagCLOSE;
                else
                    clVdPolyline.Flag = VdConstPlineFlag.PlFlagOPEN;
                // The drawn flag, Polyline.Closed and Attributes.Closed are kept equal. Draw later
                // rebuilds the polyline from Attributes.Closed.
                Polyline.Closed = Close;
                Attributes.Closed = Close;
                // Closing adds the segment back to the start, so the length part of the
                // description changes.
                SetAttributesDescriptionLenghtOrSurface(clVdPolyline, clVdDocument);
                clVdPolyline.Update();
                clVdPolyline.Invalidate();
            }
        }

        /// <summary>
        /// Forces the line closed and marks it as an area, then gives the drawn polyline a solid
        /// fill. The fill starts from the pen color, with the alpha set to
        /// DefaultAlphaBlendingOfArea.
        /// </summary>
        public void ChangeToArea(vdDocument clVdDocument)
        {
            if (Attributes.VdrawHandle == null)
                return;

            vdPolyline clVdPolyline = (vdPolyline)clVdDocument.FindFromHandle(Attributes.VdrawHandle,
                                                                                typeof(vdPolyline));
            if (clVdPolyline != null)
            {
                clVdPolyline.Flag = VdConstPlineFlag.PlFlagCLOSE;
                Polyline.Closed = true;
                Attributes.Closed = true;
                // IsArea must be set before the description is rewritten. Otherwise Area3D returns
                // 0 and no area suffix is added.
                Attributes.IsArea = true;
                SetAttributesDescriptionLenghtOrSurface(clVdPolyline, clVdDocument);
                clVdPolyline.HatchProperties = new vdHatchProperties();
                clVdPolyline.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                vdColor clVdColor = (vdColor)clVdPolyline.PenColor.Clone();
                clVdColor.AlphaBlending = CL_PaL_LineAttributes.DefaultAlphaBlendingOfArea;
                clVdPolyline.HatchProperties.FillColor = clVdColor;

                clVdPolyline.Update();
                clVdPolyline.Invalidate();
            }
        }

        /// <summary>
        /// Clears IsArea and removes the hatch but leaves the line closed. The description is
        /// rewritten after IsArea is cleared, so the old area suffix is cut off and only a length
        /// is added.
        /// </summary>
        public void TurnOffArea(vdDocument clVdDocument)
        {
            if (Attributes.VdrawHandle == null)
                return;

            vdPolyline clVdPolyline = (vdPolyline)clVdDocument.FindFromHandle(Attributes.VdrawHandle,
                                                                                typeof(vdPolyline));
            if (clVdPolyline != null)
            {
                Attributes.IsArea = false;
                SetAttributesDescriptionLenghtOrSurface(clVdPolyline, clVdDocument);
                clVdPolyline.HatchProperties = null;

                clVdPolyline.Update();
                clVdPolyline.Invalidate();
            }
        }
        
        /// <summary>
        /// Acts only on areas that have a handle. An existing hatch is forced to solid and its fill
        /// alpha is changed. Without a hatch, a new solid fill is built from the pen color with the
        /// given alpha.
        /// </summary>
        public void ChangeAphaBlendingOfArea(vdDocument clVdDocument, byte byteNewAlphaBlending)
        {
            if (Attributes.VdrawHandle == null)
                return; 
            if (Attributes.IsArea == false)
                return;
            
            vdPolyline clVdPolyline = (vdPolyline)clVdDocument.FindFromHandle(Attributes.VdrawHandle,
                                                                                typeof(vdPolyline));
            if (clVdPolyline != null)
            {
                if (clVdPolyline.HatchProperties != null)
                {
                    if (clVdPolyline.HatchProperties.FillMode != VdConstFill.VdFillModeSolid)
                        clVdPolyline.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                    clVdPolyline.HatchProperties.FillColor.AlphaBlending = byteNewAlphaBlending;
                }
                else
                {
                    clVdPolyline.HatchProperties = new vdHatchProperties();
                    clVdPolyline.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                    vdColor clVdColor = (vdColor)clVdPolyline.PenColor.Clone();
                    clVdColor.AlphaBlending = byteNewAlphaBlending;
                    clVdPolyline.HatchProperties.FillColor = clVdColor;
                }

                clVdPolyline.Update();
                clVdPolyline.Invalidate();
            }
        }

        /// <summary>
        /// Works the same way as ChangeAphaBlendingOfArea, but always sets
        /// DefaultAlphaBlendingOfArea.
        /// </summary>
        public void ResetAphaBlendingOfArea(vdDocument clVdDocument)
        {
            if (Attributes.VdrawHandle == null)
                return;
            if (Attributes.IsArea == false)
                return;

            vdPolyline clVdPolyline = (vdPolyline)clVdDocument.FindFromHandle(Attributes.VdrawHandle,
                                                                                typeof(vdPolyline));
            if (clVdPolyline != null)
            {
                if (clVdPolyline.HatchProperties != null)
                {
                    if (clVdPolyline.HatchProperties.FillMode != VdConstFill.VdFillModeSolid)
                        clVdPolyline.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                    clVdPolyline.HatchProperties.FillColor.AlphaBlending = CL_PaL_LineAttributes.DefaultAlphaBlendingOfArea;
                }
                else
                {
                    clVdPolyline.HatchProperties = new vdHatchProperties();
                    clVdPolyline.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                    vdColor clVdColor = (vdColor)clVdPolyline.PenColor.Clone();
                    clVdColor.AlphaBlending = CL_PaL_LineAttributes.DefaultAlphaBlendingOfArea;
                    clVdPolyline.HatchProperties.FillColor = clVdColor;
                }

                clVdPolyline.Update();
                clVdPolyline.Invalidate();
            }
        }

        /// <summary>
        /// Returns 0 for lines that are not areas, when DoTriangulationVektor reports failure, and
        /// on any exception. Otherwise the area comes from the second out value of Flaechen, and
        /// the first (cut volume) is dropped.
        /// </summary>
        public double Area3D(CL_melbeVik_App clDgmApp)
        {
            double dArea = 0.0;

            if (Attributes.IsArea == false)
                return dArea;

            CL_melbeVik clDGM = new CL_melbeVik(clDgmApp);
            List<aldenorPointAttr> lstAldenorPoints = new List<aldenorPointAttr>();
            List<string> lstIndices = new List<string>();
            string sIndex = string.Empty;
            // When the signed plan area is positive, the vertices are read in reverse order; the
            // stored vertex order stays as drawn.
            bool bInvers = Polyline.Area > 0.0;
            for (int i = 0; i < Polyline.Count; i++)
            {
                // The labels follow reading order, not stored order. For vertices A,B,C with a
                // positive plan area, C gets "#1", B "#2" and A "#3".
                aldenorPointAttr gA = new aldenorPointAttr(Polyline[bInvers ? Polyline.Count - 1 - i : i]);
                sIndex = String.Format("#{0}", i + 1);
                gA.m_csPunktnr = sIndex;
                lstAldenorPoints.Add(gA);
                lstIndices.Add(sIndex);
            }
            // Repeating "#1" closes the boundary ring. Four vertices give the indices
            // "#1","#2","#3","#4","#1".
            lstIndices.Add("#1");
            try
            {
                if (clDGM.DoTriangulationVektor(lstAldenorPoints, null, lstIndices, null, false))
                {
                    double dVolume_cut = 0.0;
                    clDGM.Flaechen(out dVolume_cut, out dArea);
                }
            }
            catch { dArea = 0.0; }

            return dArea;
        }

        /// <summary>
        /// The description ends in " &lt;length&gt;m", or for areas in " &lt;length&gt;m
        /// &lt;area&gt;m²". A trailing area word and then a trailing length word (a number and "m")
        /// are cut off, then the current values are added.
        /// </summary>
        public void SetAttributesDescriptionLenghtOrSurface(vdPolyline VdPolyline, vdDocument clVdDocument)
        {
            if (string.IsNullOrEmpty(Attributes.Description) == false)
            {
                // The first cut removes an old area, the second an old length; the words of the
                // text itself stay.
                int nLastBlank = Attributes.Description.LastIndexOf(" ");
                // Any last word that ends in "m²" is cut, whether or not it is a number.
                if (nLastBlank >= 0 && Attributes.Description.EndsWith("m²"))
                    Attributes.Description = Attributes.Description.Substring(0,
                                                                               Attributes.Description.
                                                                                    LastIndexOf(" "));
                nLastBlank = Attributes.Description.LastIndexOf(" ");
                // A last word is cut only if it ends in "m" and parses as a number once the m is
                // trimmed. "Fence 12.50m" becomes "Fence", but in "Farm" the rest "Far" does not
                // parse, so the word stays.
                if (nLastBlank >= 0 && Attributes.Description.EndsWith("m")
                    && double.TryParse(Attributes.Description.Substring(nLastBlank + 1).TrimEnd('m'), out _))
                    Attributes.Description = Attributes.Description.Substring(0,
                                                                               Attributes.Description.
                                                                                    LastIndexOf(" "));
            }
            // Example: "Fence 12.50m 9.75m²" is cut to "Fence" and then gets " 12.50m 9.75m²" with
            // the new values. An empty description gets the suffix with its leading blank, for
            // example " 12.50m".
            if (Attributes.IsArea == true)
            {
                double dFlaeche = Area3D(new CL_melbeVik_App());           
                Attributes.Description += " " + Polyline.Length3D().ToString("F2") + "m" + " " + dFlaeche.ToString("F2") + "m²";
            }
            else
                Attributes.Description += " " + Polyline.Length3D().ToString("F2") + "m";
        }

        /// <summary>
        /// Rewrites the description exactly like SetAttributesDescriptionLenghtOrSurface: it cuts
        /// the old area and length words, then adds the current length and, for areas, the Area3D
        /// value. RemovePoint calls it.
        /// </summary>
        public void UpdateLineDescription(vdDocument clVdDocument)
        {
            vdPolyline clVdPolyline = (vdPolyline)clVdDocument.FindFromHandle(Attributes.VdrawHandle,
                                                                                typeof(vdPolyline));

            if (string.IsNullOrEmpty(Attributes.Description) == false)
            {
                int nLastBlank = Attributes.Description.LastIndexOf(" ");
                if (nLastBlank >= 0 && Attributes.Description.EndsWith("m²"))
                    Attributes.Description = Attributes.Description.Substring(0,
                                                                               Attributes.Description.
                                                                                    LastIndexOf(" "));
                nLastBlank = Attributes.Description.LastIndexOf(" ");
                if (nLastBlank >= 0 && Attributes.Description.EndsWith("m")
                    && double.TryParse(Attributes.Description.Substring(nLastBlank + 1).TrimEnd('m'), out _))
                    Attributes.Description = Attributes.Description.Substring(0,
                                                                               Attributes.Description.
                                                                                    LastIndexOf(" "));
            }
            if (Attributes.IsArea == true)
            {
                double dFlaeche = Area3D(new CL_melbeVik_App());
                Attributes.Description += " " + Polyline.Length3D().ToString("F2") + "m" + " " + dFlaeche.ToString("F2") + "m²";
            }
            else
                Attributes.Description += " " + Polyline.Length3D().ToString("F2") + "m";
        }

        /// <summary>
        /// Deletes any earlier sphere for this point, then creates a sphere with radius 0.1 on the
        /// line's layer and in the line's color. The new handle is stored, so drawing the point
        /// again replaces the sphere instead of adding a second one.
        /// </summary>
        public void DrawMeasuredPoint(vdDocument VdDocument, CL_obmenoPoint clPointEntry, string csApplicationName, string csTheme)
        {
            if (clPointEntry.Attributes.m_VdHandle != null)
                CL_aldenorVDRAW.DeleteEntitiy(VdDocument, clPointEntry.Attributes.m_VdHandle);

            CL_aldenorXData clXData = clPointEntry.Get_XData(csApplicationName, csTheme, eOBMENO_XDataID.PointOfLineMeasured);
            clPointEntry.Attributes.m_VdHandle = CL_aldenorVDRAW.CreateSphere(VdDocument, clPointEntry.obmenoPoint, 0.1, Attributes.Layername,
                                                                          Attributes.aldenorColor.SysColor, clXData);
        }

        /// <summary>
        /// Entries whose value is null are skipped.
        /// </summary>
        public void DrawAllMeasuredPoints(vdDocument VdDocument, string csApplicationName, string csTheme)
        {
            foreach (int nKey in ControlPoints.PointEntries.Keys)
            {
                CL_obmenoPoint clObmenoPoint = ControlPoints.GetValue(nKey);
                if (clObmenoPoint == null)
                    continue;
                DrawMeasuredPoint(VdDocument, clObmenoPoint, csApplicationName, csTheme);
            }
        }

        /// <summary>
        /// Marks each found sphere as deleted and clears its handle, so the next DrawMeasuredPoint
        /// does not try to delete it again. If the figure is not found, the handle stays.
        /// </summary>
        public void DropAllMeasuredPoints(vdDocument VdDocument)
        {
            foreach (int nKey in ControlPoints.PointEntries.Keys)
            {
                CL_obmenoPoint clObmenoPoint = ControlPoints.GetValue(nKey);
                if (clObmenoPoint == null || clObmenoPoint.Attributes.m_VdHandle == null)
                    continue;
                
                vdFigure clVdFigure = (vdFigure)VdDocument.FindFromHandle(clObmenoPoint.Attributes.m_VdHandle,
                                                                  typeof(vdFigure));
                if (clVdFigure != null)
                {
                    clVdFigure.Deleted = true;
                    clObmenoPoint.Attributes.m_VdHandle = null;
                    clVdFigure.Update();
                }
            }
        }

        /// <summary>
        /// Gives a solid fill with the default alpha to any line whose polyline is found, whether
        /// IsArea is set or not. Update and Invalidate are not called here.
        /// </summary>
        public void DrawAreas(vdDocument VdDocument)
        {
            vdPolyline clVdPolyline = (vdPolyline)VdDocument.FindFromHandle(Attributes.VdrawHandle,
                                                              typeof(vdPolyline));
            if (clVdPolyline != null)
            {
                clVdPolyline.HatchProperties = new vdHatchProperties();
                clVdPolyline.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                vdColor clVdColor = (vdColor)clVdPolyline.PenColor.Clone();
                clVdColor.AlphaBlending = CL_PaL_LineAttributes.DefaultAlphaBlendingOfArea;
                clVdPolyline.HatchProperties.FillColor = clVdColor;
            }
        }

        /// <summary>
        /// Keeps a hatch object but sets its fill mode to none, while TurnOffArea sets the hatch to
        /// null. IsArea does not change, so the alpha methods still act on the line and set the
        /// fill back to solid.
        /// </summary>
        public void DropAreas(vdDocument VdDocument)
        {
            if (Attributes.VdrawHandle == null)
                return;
            
            vdPolyline clVdPolyline = (vdPolyline)VdDocument.FindFromHandle(Attributes.VdrawHandle,
                                                              typeof(vdPolyline));
            if (clVdPolyline != null)
            {
                clVdPolyline.HatchProperties = new vdHatchProperties();
                clVdPolyline.HatchProperties.FillMode = VdConstFill.VdFillModeNone;
                vdColor clVdColor = (vdColor)clVdPolyline.PenColor.Clone();
                clVdColor.AlphaBlending = CL_PaL_LineAttributes.DefaultAlphaBlendingOfArea;
                clVdPolyline.HatchProperties.FillColor = clVdColor;
            }
        }

        /// <summary>
        /// The entries are added in this order: code, description, then the creation time as
        /// "dd.MM.yyyy HH:mm:ss". Readers of the XData rely on these positions.
        /// </summary>
        internal CL_aldenorXData Get_XData(String csApplicationName, String csTheme, eOBMENO_XDataID eXDataID)
        {
            CL_aldenorXData clXData = new CL_aldenorXData(csApplicationName, csTheme, (int)eXDataID);
            clXData.Add(Attributes.Code);
            clXData.Add(Attributes.Description);
            clXData.Add(Attributes.CreatedAt.ToString("dd.MM.yyyy HH:mm:ss"));
            return clXData;
        }

        internal void Draw(vdDocument VdDocument, string csApplicationName, string csTheme, eOBMENO_XDataID eXDataID)
        {
            vdHandle hLine = null;
            CL_aldenorXData clXData = Get_XData(csApplicationName, csTheme, eXDataID);
            
            // The old entity is deleted first, so drawing again does not leave a copy behind.
            if (Attributes.m_VdHandle != null)
                CL_aldenorVDRAW.DeleteEntitiy(VdDocument, Attributes.m_VdHandle);

            // The closed state is taken from Attributes before building the entity, so LineClose
            // and ChangeToArea decide how the line is drawn.
            Polyline.Closed = Attributes.Closed;
            if (string.IsNullOrEmpty(Attributes.Symbol))
            {
                if (Attributes.IsArea == true)
                {
                    // Sets the alpha of the stored attribute color to 155. The change stays in
                    // Attributes after drawing.
                    Attributes.aldenorColor.Alpha = 155;
                    hLine = CL_aldenorVDRAW.CreatePolyline3D(VdDocument, Polyline, VdConstFill.VdFillModeSolid,
                                                     Attributes.Width, Attributes.Layername, Attributes.aldenorColor.SysColor, clXData);
                }
                else
                    hLine = CL_aldenorVDRAW.CreatePolyline3D(VdDocument, Polyline, Attributes.Width, Attributes.Layername,
                                                     Attributes.aldenorColor.SysColor, clXData);
            }
            else
            {
                if (Attributes.IsArea == true)
                {
                    Attributes.aldenorColor.Alpha = 155;
                    hLine = CL_aldenorVDRAW.CreatePolyline3D(VdDocument, Polyline, VdConstFill.VdFillModeSolid, Attributes.Width,
                                          Attributes.Layername, Attributes.aldenorColor.SysColor, Attributes.Symbol, 1.0, clXData);
                }
                else
                    hLine = CL_aldenorVDRAW.CreatePolyline3D(VdDocument, Polyline, Attributes.Width, Attributes.Layername,
                                                         Attributes.aldenorColor.SysColor, Attributes.Symbol, 1.0, clXData);
            }
            // Measured points are drawn after the line, and they use its layer and color.
            Attributes.m_VdHandle = hLine;
            DrawAllMeasuredPoints(VdDocument, csApplicationName, csTheme);
        }

        /// <summary>
        /// Draws with eOBMENO_XDataID.Line as the XData id.
        /// </summary>
        public void Draw(vdDocument VdDocument, string csApplicationName, string csTheme)
        {
            Draw(VdDocument, csApplicationName, csTheme, eOBMENO_XDataID.Line);
        }

    }//class CL_obmenoLine
}//namespace obmeno.PaL
