/*
 * Drives the interactive digitizing and editing of measured lines in a VectorDraw document,
 * keeping each CL_obmenoLine's vertex list and control points in step with a VectorDraw polyline
 * entity. A session starts with StartLine, StartArc or StartAppendToLine, which set the shared
 * fields for the current line, its symbol, the document and the working entity handle.
 * AddPointToLine or AddPointToArc then turn measured points into control points through the point
 * manager and into vertices of the line, and the End and Cancel methods finish or discard the
 * line. CloseLine and CloseLineAsArea look the entity up through the working handle, so they must
 * run before EndLine, which clears that handle. Layer and description overrides set through the
 * properties are applied to every line built from a symbol. Other methods work on existing lines
 * directly: adding a measured start or end point, building an offset line and joining two lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using aldenor.GEO;
using aldenor.GEO.aldenorTools;
using aldenor.VDRAW;
using VectorDraw.Geometry;
using obmeno.PaL.VDTools;

namespace obmeno.PaL
{
    /// <summary>
    /// Zeichnen und bearbeiten von OBMENO DigiPunkten und verbindungslinien im VectorDraw
    /// </summary>
    public partial class CL_obmenoLineManager
    {
        #region Attributes 
        /// <summary>
        /// Supplies new point objects through GetNew_obmenoPoint and holds m_UsedPointNo, which
        /// RemovePointNo trims. It is set by the constructor, and AddPointToLine, AddPointToArc and
        /// AddMeasuredStartOrEndPointToLine use it without a null check.
        /// </summary>
        public CL_obmenoPointManager obmenoPointManager { get; set; }
        /// <summary>
        /// Document of the current session. StartLine, StartArc and StartAppendToLine set it.
        /// CancelLine (once an entity exists), EndArc and CancelArc set it back to null, so methods
        /// that call FindFromHandle on it must run between a start and such an end.
        /// </summary>
        internal VectorDraw.Professional.vdObjects.vdDocument m_clVdDocument = null;
        /// <summary>
        /// Width, layer, colour and linetype of this symbol are used whenever the polyline entity
        /// for the current line or arc is created.
        /// </summary>
        internal CL_obmenoLineSymbol m_obmenoCurrentLineSymbol = null;
        /// <summary>
        /// The line being drawn or edited: its Polyline holds the vertices that the VectorDraw
        /// entity mirrors, and its ControlPoints hold the measured point objects.
        /// </summary>
        internal CL_obmenoLine m_obmenoCurrentLine = null;
        /// <summary>
        /// Handle of the entity that mirrors the current line. It stays null until AddPointToLine
        /// reaches two vertices. EndLine and EndAppendToLine copy it into the line's
        /// Attributes.m_VdHandle and then clear it here.
        /// </summary>
        internal VectorDraw.Professional.vdObjects.vdHandle m_vdHndlDigiPolyLine = null;

        /// <summary>
        /// Kept consistent with m_csDescriptionText by DoNoDescription and DescriptionText. A true
        /// flag empties the text, and blank text sets the flag, so ActualDescription yields either
        /// real text or an empty string.
        /// </summary>
        internal Boolean m_bNoDescription = true;
        internal string m_csDescriptionText = string.Empty;
        /// <summary>
        /// Kept consistent with m_csLayername by DoAutoLayer and Layername. When it is true,
        /// ActualLayername ignores the stored name and uses the symbol's layer.
        /// </summary>
        internal Boolean m_bLayer_Auto = true;
        internal string m_csLayername = string.Empty;

        /// <summary>
        /// Temporary arc shown while an arc is digitized. CreateArc_3D receives it by reference,
        /// EndArc turns it into a polyline, and both EndArc and CancelArc delete it and reset it to
        /// null.
        /// </summary>
        private vdFigure m_vdArc = null; 
        /// <summary>
        /// Raw points collected by AddPointToArc, kept apart from the current line's Polyline.
        /// EndArc and CancelArc empty the list, and StartArc does not.
        /// </summary>
        private List<Point3D> m_liPoints = new List<Point3D>();
   
        #endregion Attributes 



        #region constructur

        /// <summary>
        /// Only the point manager is stored here. The document and the current line stay null until
        /// one of the Start methods runs.
        /// </summary>
        public CL_obmenoLineManager(CL_obmenoPointManager clPointManager)
        {
            this.obmenoPointManager = clPointManager;
        }

        #endregion consructor

        #region neue linie
      
        /// <summary>
        /// Copies code, width and linetype from the symbol. Layer and description go through
        /// ActualLayername and ActualDescription, so a manual layer or description set on this
        /// manager wins over the symbol's values. The colour is a new CL_aldenorColor built from
        /// the symbol's SysColor, and both time stamps get the same local DateTime.Now.
        /// </summary>
        public CL_obmenoLine GetNew_obmenoLine(CL_obmenoLineSymbol _obmenoLineSymbol)
        {
            CL_obmenoLine _obmenoLine = new CL_obmenoLine();
            _obmenoLine.Attributes.Code = _obmenoLineSymbol.Code;
            _obmenoLine.Attributes.Width = _obmenoLineSymbol.Width;
            _obmenoLine.Attributes.Layername = this.ActualLayername(_obmenoLineSymbol.Layername);
            _obmenoLine.Attributes.aldenorColor = new CL_aldenorColor(_obmenoLineSymbol.aldenorColor.SysColor);
            _obmenoLine.Attributes.Description = this.ActualDescription();
            _obmenoLine.Attributes.CreatedAt = DateTime.Now;
            _obmenoLine.Attributes.LastChangedAt = DateTime.Now;
            _obmenoLine.Attributes.Symbol = _obmenoLineSymbol.Linetype;
            return _obmenoLine;
        }

        /// <summary>
        /// Setting true discards any manual layer name. Setting false keeps whatever name is
        /// stored, so with an empty name ActualLayername then returns an empty string.
        /// </summary>
        public Boolean DoAutoLayer
        {
            get { return m_bLayer_Auto; }
            set
            {
                m_bLayer_Auto = value;
                if (m_bLayer_Auto == true) m_csLayername = string.Empty;
            }
        }
        /// <summary>
        /// Any blank or whitespace name switches back to automatic layers; any other text turns
        /// automatic off. For example, "  " makes ActualLayername return the symbol's layer, while
        /// "Kanal" makes it return "Kanal".
        /// </summary>
        public string Layername
        {
            get { return m_csLayername; }
            set
            {
                m_csLayername = value;
                m_bLayer_Auto = (String.IsNullOrWhiteSpace(m_csLayername));
            }
        }
        /// <summary>
        /// Example: with m_bLayer_Auto false and m_csLayername "Kanal", a symbol layer of
        /// "Standard" is ignored and "Kanal" is returned.
        /// </summary>
        public string ActualLayername(string csStandardLayername)
        {
            return m_bLayer_Auto ? csStandardLayername : m_csLayername;
        }

        /// <summary>
        /// Setting true discards the stored text. Setting false keeps it, even when it is empty.
        /// </summary>
        public Boolean DoNoDescription
        {
            get { return m_bNoDescription;  }
            set
            {
                m_bNoDescription = value;
                if (m_bNoDescription == true) m_csDescriptionText = string.Empty;
            }
        }
        /// <summary>
        /// Blank or whitespace text sets m_bNoDescription to true, so ActualDescription returns an
        /// empty string for it.
        /// </summary>
        public string DescriptionText
        {
            get
            {
                return m_csDescriptionText;
            }
            set
            {
                m_csDescriptionText = value;
                this.m_bNoDescription = (String.IsNullOrWhiteSpace(m_csDescriptionText));
            }
        }
        /// <summary>
        /// Returns the stored text only while descriptions are enabled; GetNew_obmenoLine puts this
        /// value on each new line.
        /// </summary>
        public string ActualDescription()
        {
            return m_bNoDescription ? string.Empty: m_csDescriptionText;
        }

        /// <summary>
        /// löscht die alte punktnummer aus dem nummern-dictionary 
        /// </summary>
        /// <param name="clObmenoLine"></param>
        public void RemovePointNo(CL_obmenoLine clObmenoLine)
        {
            // Does nothing without a point manager or without its number collection.
            if (obmenoPointManager == null) return;
            if (obmenoPointManager.m_UsedPointNo == null) return;
                foreach (CL_obmenoPoint obmenoPoint in clObmenoLine.ControlPoints.PointEntries.Values)
                {
                    // Each control point's PointNo is removed, which frees those numbers in the
                    // point manager's collection.
                    obmenoPointManager.m_UsedPointNo.Remove(obmenoPoint.Attributes.PointNo);
                }
        }
        #endregion neue linie
        #region einzelnes linie zeichnen

        /// <summary>
        /// esrter Punkt einer Liniezeichnen
        /// </summary> 
        /// <param name="clVdDocument"></param>
        /// <param name="_obmenoLineSymbol"></param> 
        public CL_obmenoLine StartLine(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, CL_obmenoLineSymbol _obmenoLineSymbol)
        {
            // The handle is reset so that the next AddPointToLine that reaches two vertices
            // creates a new entity. Nothing is drawn yet, and m_liPoints and m_vdArc are left
            // untouched.
            m_obmenoCurrentLineSymbol = _obmenoLineSymbol;
            m_obmenoCurrentLine = GetNew_obmenoLine(_obmenoLineSymbol);
            m_vdHndlDigiPolyLine = null;
            m_clVdDocument = clVdDocument;
            return m_obmenoCurrentLine;
        }

      

        /// <summary>
        /// weitere punkte einer Linie zeichnen
        /// </summary>
        /// <param name="clAktNewPoint"></param>
        /// <returns></returns>
        public Point3D AddPointToLine(Point3D clAktNewPoint, Boolean bAppend, 
                              CL_obmenoPointSymbol _obmenoPointSymbol, string csPrecision,
                               string csDevice, string csApplicationName, string csTheme)
        {
            // Uses a default-constructed WGS84Point when the caller has no WGS84 position.
            return AddPointToLine(clAktNewPoint, bAppend,
                _obmenoPointSymbol, csPrecision,
                csDevice, csApplicationName, csTheme, new WGS84Point());
}
        /// <summary>
        /// Adds one measured point: a control point from the point manager, a rounded vertex at the
        /// end or the front of Polyline, and the matching change to the VectorDraw entity, which is
        /// created when the second vertex arrives. Requires StartLine or StartAppendToLine to have
        /// set the current line, symbol and document.
        /// </summary>
        public Point3D AddPointToLine(Point3D clAktNewPoint, Boolean bAppend, 
                                CL_obmenoPointSymbol _obmenoPointSymbol, string csPrecision,
                                string csDevice, string csApplicationName, string csTheme, WGS84Point clWGS84)
        {
            // Vertices stored in Polyline are rounded to three decimals; for example, X 12.34567
            // becomes 12.346. The control point gets an unrounded copy of the input.
            Point3D clTargetPoint = new Point3D(Math.Round(clAktNewPoint.X, 3),
                                                Math.Round(clAktNewPoint.Y, 3),
                                                Math.Round(clAktNewPoint.Z,3));
            CL_obmenoPoint point = obmenoPointManager.GetNew_obmenoPoint(
                new Point3D(clAktNewPoint),
                                  _obmenoPointSymbol,                                    
                                  csPrecision,
                                  csDevice, clWGS84);

            // The control point is added the same way whether the vertex goes to the end or to the
            // front.
            m_obmenoCurrentLine.ControlPoints.Add(point);
            // bAppend true appends at the end; false inserts at index 0, so the line grows
            // backwards from its first vertex.
            if (bAppend)
                m_obmenoCurrentLine.Polyline.Add(clTargetPoint);
            else
                m_obmenoCurrentLine.Polyline.Insert(0, clTargetPoint);

            // The entity is created only when the second vertex arrives, from the whole Polyline,
            // so both vertices are in it. A symbol with a linetype uses the overload that takes
            // the linetype name and the factor 1d; otherwise the overload without linetype is
            // used. The returned handle becomes the working handle.
            if (m_obmenoCurrentLine.Polyline.Count == 2)
            {
                if (m_obmenoCurrentLineSymbol.Linetype != null)
                    m_vdHndlDigiPolyLine = CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, m_obmenoCurrentLine.Polyline,
                                                                m_obmenoCurrentLineSymbol.Width,
                                                                m_obmenoCurrentLineSymbol.Layername,
                                                                m_obmenoCurrentLineSymbol.aldenorColor.SysColor, m_obmenoCurrentLineSymbol.Linetype, 1d, null);
                else
                    m_vdHndlDigiPolyLine = CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, m_obmenoCurrentLine.Polyline,
                                                                m_obmenoCurrentLineSymbol.Width,
                                                                m_obmenoCurrentLineSymbol.Layername,
                                                                m_obmenoCurrentLineSymbol.aldenorColor.SysColor, null);

            }
            else
            {
                // For any vertex count other than two, the existing entity is looked up by the
                // working handle and the vertex is added at the same end as in Polyline. If the
                // lookup gives null, only the in-memory Polyline has grown.
                vdPolyline clVdPolyline = (vdPolyline)m_clVdDocument.FindFromHandle(m_vdHndlDigiPolyLine, typeof(vdPolyline));
                // Built from the unrounded input coordinates, unlike the rounded vertex added to
                // Polyline.
                gPoint P = new gPoint(clAktNewPoint.X, clAktNewPoint.Y, clAktNewPoint.Z);
                if (clVdPolyline  != null)
                {
                    if (bAppend)
                        clVdPolyline.VertexList.Add(P);
                    else
                        clVdPolyline.VertexList.InsertAt(0, new VectorDraw.Geometry.Vertex(P));
                    // Refreshes the entity after the vertex change and requests a redraw.
                    clVdPolyline.Update();
                    clVdPolyline.Invalidate();
                }
            }
            // The measured point's marker is drawn on every call, including the first, when no
            // polyline entity exists yet.
            m_obmenoCurrentLine.DrawMeasuredPoint(m_clVdDocument, point, csApplicationName, csTheme);
            // Returns the input point itself, not the rounded vertex.
            return clAktNewPoint;
        }

        /// <summary>
        /// löscht den letzten Punkt einer neuen Linie, wenn der letzten Punkt eine Polylinie wird, wird die Polylinie gelöscht.
        /// Der körzerte Polylinie wird geliefert.
        /// </summary>
        /// <returns></returns>
        public Point3D RemoveLastPointOfLine()
        {
            // With fewer than two vertices, nothing is removed and the last vertex is returned as
            // it is.
            if (m_obmenoCurrentLine.Polyline.Count < 2)
                return     m_obmenoCurrentLine.Polyline[m_obmenoCurrentLine.Polyline.Count - 1];
            else 
            { 
                //z-Koordinate zürueck Liefert
                Point3D clLastPoint = m_obmenoCurrentLine.Polyline[m_obmenoCurrentLine.Polyline.Count - 1];
            // All removal below happens only when this lookup finds the entity. Otherwise nothing
            // changes, and a copy of the current last vertex is returned.
            vdPolyline clVdPolyline = (vdPolyline)m_clVdDocument.FindFromHandle(m_vdHndlDigiPolyLine, typeof(vdPolyline));

                if (clVdPolyline != null)
                {
                    // At two vertices the entity is deleted and the handle is cleared both here
                    // and in the line's attributes, so adding a point later creates a new entity
                    // when two vertices are reached again. Above two vertices only the entity's
                    // last vertex is removed.
                    if (m_obmenoCurrentLine.Polyline.Count == 2)
                    {
                        clVdPolyline.Deleted = true;
                        m_vdHndlDigiPolyLine = null;
                        m_obmenoCurrentLine.Attributes.m_VdHandle = null;
                    }
                    else
                    {
                        clVdPolyline.VertexList.RemoveAt(clVdPolyline.VertexList.Count - 1);
                    }

                    clVdPolyline.Update();
                    clVdPolyline.Invalidate();
                    // The vertex is always taken from the end of Polyline, even if earlier points
                    // were inserted at the front.
                    m_obmenoCurrentLine.Polyline.RemoveAt(m_obmenoCurrentLine.Polyline.Count - 1);

                    // Removes the control point that matches the removed vertex's coordinates,
                    // passing the document as well.
                    m_obmenoCurrentLine.ControlPoints.Remove(clLastPoint, m_clVdDocument);
                }

                 // Returns a copy of the new last vertex. For example, with vertices A, B, C,
                 // vertex C is removed and a copy of B is returned.
                 clLastPoint = new Point3D(m_obmenoCurrentLine.Polyline[m_obmenoCurrentLine.Polyline.Count - 1]);
                return clLastPoint;
        }
        }


        /// <summary>
        /// Works like EndLine but uses XData supplied by the caller. With XData and no working
        /// handle it returns null and changes nothing. With null XData it only moves the handle
        /// onto the line.
        /// </summary>
        public CL_obmenoLine EndLine_Obsolete(CL_aldenorXData clXData)
        {
            if (clXData != null )
            {
                 
                if (m_vdHndlDigiPolyLine == null) return null;
                vdPolyline clVdPolyline = (vdPolyline)m_clVdDocument.FindFromHandle(m_vdHndlDigiPolyLine, typeof(vdPolyline));
                if (clVdPolyline != null)
                {
                    m_obmenoCurrentLine.SetAttributesDescriptionLenghtOrSurface(clVdPolyline, m_clVdDocument);
                    clXData.AppendList_Or_DefaultsThemeAndKey(clVdPolyline);
                    clVdPolyline.Update();
                    clVdPolyline.Invalidate();
                }
            }
            m_obmenoCurrentLine.Attributes.m_VdHandle = m_vdHndlDigiPolyLine;
             
            m_vdHndlDigiPolyLine = null;
            return m_obmenoCurrentLine;
        }

        /// <summary>
        /// fügt dem VdPolylinie die XDATen mit LinienAttributen aus clObmenoLine and setzt die LinienAttribute in die XDATEN
        /// Zum Schließen einer gezeichnete Linie (nach Mouse-Down Ereignis)
        /// </summary>
        /// <param name="csApplicationName"></param>
        /// <returns></returns>
        public CL_obmenoLine EndLine(string csApplicationName, string csTheme, eOBMENO_XDataID eXDataID)
        {
            // With a blank application name, no XData is written and there is no handle check, so
            // the line is returned even with a null handle. With a name but no handle, which means
            // fewer than two vertices, it returns null and leaves all state as it was.
            if ( !String.IsNullOrWhiteSpace(csApplicationName)){
             
                if (m_vdHndlDigiPolyLine == null) return null;
                // XData is taken from the line for the given application, theme and id, and is
                // then attached to the entity found by the working handle after the line's
                // description, length or surface attributes are set from it.
                CL_aldenorXData _clXdata = m_obmenoCurrentLine.Get_XData(csApplicationName, csTheme, eXDataID);
                vdPolyline clVdPolyline = (vdPolyline)m_clVdDocument.FindFromHandle(m_vdHndlDigiPolyLine, typeof(vdPolyline));
                if (clVdPolyline != null)
                {
                    m_obmenoCurrentLine.SetAttributesDescriptionLenghtOrSurface(clVdPolyline, m_clVdDocument);
                    _clXdata.AppendList_Or_DefaultsThemeAndKey(clVdPolyline);
                    clVdPolyline.Update();
                    clVdPolyline.Invalidate();
                }
            }
            // The handle moves into the line's attributes and is cleared here. The current line
            // and document stay set, but CloseLine and other handle-based calls no longer find the
            // entity.
            m_obmenoCurrentLine.Attributes.m_VdHandle = m_vdHndlDigiPolyLine;

            m_vdHndlDigiPolyLine = null;
            return m_obmenoCurrentLine;
        }

        /// <summary>
        /// Before two vertices exist, only the point markers are removed and the current line,
        /// symbol and document stay set. Once an entity exists, it is marked deleted and the line,
        /// handle and document fields are all cleared.
        /// </summary>
        public  void CancelLine()
        {
            if (m_vdHndlDigiPolyLine == null)
            {
                if (m_clVdDocument != null) m_obmenoCurrentLine.ControlPoints.RemoveAll(m_clVdDocument);
            }
            else
            {
            vdPolyline clVdPolyline = (vdPolyline)m_clVdDocument.FindFromHandle(m_vdHndlDigiPolyLine, typeof(vdPolyline));
            if (clVdPolyline != null)
            {
                clVdPolyline.Deleted = true;
                clVdPolyline.Update();
                clVdPolyline.Invalidate();
            }
 
            m_obmenoCurrentLine.ControlPoints.RemoveAll(m_clVdDocument);
            m_obmenoCurrentLine.Polyline.Clear();
            m_obmenoCurrentLine.ControlPoints.PointEntries.Clear();
            m_obmenoCurrentLine = null;
            m_vdHndlDigiPolyLine = null;
            m_clVdDocument = null;
        }
        }

        /// <summary>
        /// setzt pline.Closed auf true
        /// </summary>
        public  void CloseLine()
        {
            // Needs the working handle, so it must run before EndLine. The close flag goes on the
            // entity, and Closed goes on both the Polyline and the attributes before the
            // description, length or surface attributes are recomputed. If the entity is not
            // found, nothing changes.
            vdPolyline clVdPolyline = (vdPolyline)m_clVdDocument.FindFromHandle(m_vdHndlDigiPolyLine, typeof(vdPolyline));
            if (clVdPolyline != null)
            {
                clVdPolyline.Flag = VdConstPlineFlag.PlFlagCLOSE;
                m_obmenoCurrentLine.Polyline.Closed = true;
                m_obmenoCurrentLine.Attributes.Closed = true;
                m_obmenoCurrentLine.SetAttributesDescriptionLenghtOrSurface(clVdPolyline, m_clVdDocument);
                clVdPolyline.Update();
                clVdPolyline.Invalidate();
            }
        }
        /// <summary>
        /// Closes the line like CloseLine, also sets IsArea, and gives the entity a solid fill. The
        /// fill colour is a clone of the pen colour with the area alpha from CL_PaL_LineAttributes,
        /// so the outline keeps its own alpha.
        /// </summary>
        public void CloseLineAsArea()
        {
            vdPolyline clVdPolyline = (vdPolyline)m_clVdDocument.FindFromHandle(m_vdHndlDigiPolyLine, typeof(vdPolyline));
            if (clVdPolyline != null)
            {
                clVdPolyline.Flag = VdConstPlineFlag.PlFlagCLOSE;
                m_obmenoCurrentLine.Polyline.Closed = true;
                m_obmenoCurrentLine.Attributes.Closed = true;
                m_obmenoCurrentLine.Attributes.IsArea = true;
                m_obmenoCurrentLine.SetAttributesDescriptionLenghtOrSurface(clVdPolyline, m_clVdDocument);
                clVdPolyline.HatchProperties = new vdHatchProperties();
                clVdPolyline.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                vdColor clFillColor = (vdColor) clVdPolyline.PenColor.Clone();
                clFillColor.AlphaBlending = CL_PaL_LineAttributes.DefaultAlphaBlendingOfArea;
                clVdPolyline.HatchProperties.FillColor = clFillColor;
                    clVdPolyline.Update();
                    clVdPolyline.Invalidate();
            }
        }

        #endregion einzelnes linie zeichnen
  
        /// <summary>
        /// liefert den aktuell gezeichneten polyline
        /// </summary>
        /// <returns></returns>
        public CL_obmenoLine GetCurrentLine( )
        {
            // Returns null after CancelLine once an entity existed, after CancelArc, or after an
            // EndArc with too few points.
            return m_obmenoCurrentLine;
        }
        
        #region bestehndes Linie verändern

        /// <summary>
        /// Sets up the same state as StartLine. The arc points and preview arc are not reset here;
        /// EndArc and CancelArc empty them.
        /// </summary>
        public CL_obmenoLine StartArc(VectorDraw.Professional.vdObjects.vdDocument clVdDocument ,
                                              CL_obmenoLineSymbol _obmenoLineSymbol) 
        {
            m_obmenoCurrentLineSymbol = _obmenoLineSymbol;
            m_obmenoCurrentLine = GetNew_obmenoLine(_obmenoLineSymbol);
            m_vdHndlDigiPolyLine = null;
            m_clVdDocument = clVdDocument;
            return m_obmenoCurrentLine;
        }
        /// <summary>
        /// Sets up exactly the same state as the two-argument overload.
        /// </summary>
        public CL_obmenoLine StartArc(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, 
                                                    CL_obmenoLineSymbol _obmenoLineSymbol,  string csPrecision, string csDevice )
        {
            m_obmenoCurrentLineSymbol = _obmenoLineSymbol;
            m_obmenoCurrentLine = GetNew_obmenoLine(_obmenoLineSymbol);
            m_vdHndlDigiPolyLine = null;
            m_clVdDocument = clVdDocument;
            return m_obmenoCurrentLine;
        }

        /// <summary>
        /// weitere punkte einer Linie zeichnen
        /// Ist der erste Bogen, der durch drei Punkte geht, wird erzeugt
        /// </summary>
        /// <param name="clAktNewPoint"></param>
        /// <returns></returns>
        public Point3D AddPointToArc(Point3D clAktNewPoint,  CL_obmenoPointSymbol _obmenoPointSymbol, string csPrecision, string csDevice   ) 
        {
            // Passes an explicit zero WGS84 position.
            return AddPointToArc(clAktNewPoint, _obmenoPointSymbol, csPrecision, csDevice, new WGS84Point(0d, 0d, 0d));
        }
        /// <summary>
        /// Unlike AddPointToLine, the point is neither rounded nor added to the line's Polyline. It
        /// goes into m_liPoints, and its control point goes into the current line.
        /// </summary>
        public Point3D AddPointToArc(Point3D clAktNewPoint, CL_obmenoPointSymbol _obmenoPointSymbol, string csPrecision, string csDevice, WGS84Point clWGS84)
        {  
             CL_obmenoPoint point = obmenoPointManager.GetNew_obmenoPoint(
                            new Point3D(clAktNewPoint), 
                            _obmenoPointSymbol, 
                            csPrecision, 
                            csDevice, clWGS84);

            m_obmenoCurrentLine.ControlPoints.Add(point);
            Point3D clTargetPoint = new Point3D(clAktNewPoint);
            m_liPoints.Add(clTargetPoint);
            // From the third point on, CreateArc_3D is called after each new point with every
            // collected point and m_vdArc by reference. A non-null result is highlighted as the
            // preview.
            if (m_liPoints.Count >= 3)
            {
                CreateArc_3D(m_liPoints, ref m_vdArc);
                if (m_vdArc != null) m_vdArc.HighLight  =true;
                 
            }
             return clAktNewPoint;
        }
        /// <summary>
        /// Succeeds only with at least three points and a preview arc. The arc is converted to a
        /// PolyLine3D, drawn as a new polyline carrying LineMeasured XData, and that polyline and
        /// handle replace the current line's Polyline and handle. The preview is then deleted.
        /// Otherwise CancelArc runs and null is returned.
        /// </summary>
        public CL_obmenoLine EndArc(string csApplicationName, string csTheme)
        {
            if (m_liPoints.Count >= 3 && m_vdArc != null)
            {
                m_vdArc.HighLight = false;
                // Converts the preview arc into a vertex list, passing false as the conversion
                // flag.
                PolyLine3D CL_ArcPlolyline = CL_aldenorVDRAW.GetPolyVekFromEntity(m_vdArc, false);
              
				CL_aldenorXData _clXData = m_obmenoCurrentLine.Get_XData(csApplicationName, csTheme, eOBMENO_XDataID.LineMeasured);
                vdHandle vdHandle = null; 
                // The same choice of CreatePolyline3D overload as in AddPointToLine, here also
                // passing the XData.
                if (m_obmenoCurrentLineSymbol.Linetype != null)
                    vdHandle = CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, CL_ArcPlolyline, m_obmenoCurrentLineSymbol.Width,
                                                                                    m_obmenoCurrentLineSymbol.Layername,
                                                                                    m_obmenoCurrentLineSymbol.aldenorColor.SysColor,
                                                                                    m_obmenoCurrentLineSymbol.Linetype, 1d, _clXData);
                 else
                vdHandle = CL_aldenorVDRAW.CreatePolyline3D(m_clVdDocument, CL_ArcPlolyline, m_obmenoCurrentLineSymbol.Width,
                                                                                    m_obmenoCurrentLineSymbol.Layername,
                                                                                    m_obmenoCurrentLineSymbol.aldenorColor.SysColor, _clXData);
                m_obmenoCurrentLine.Polyline = CL_ArcPlolyline;
                // The handle goes straight into the line's attributes; the working handle
                // m_vdHndlDigiPolyLine is not set for arcs.
                m_obmenoCurrentLine.Attributes.m_VdHandle = vdHandle;


                m_vdArc.Deleted = true;
                m_vdArc.Update();
                m_vdArc.Invalidate();
                m_vdArc = null;


            }
            else
            {
                this.CancelArc();
                m_obmenoCurrentLine = null;
            }

            // Cleared after success too, so later edits of this line through methods that use
            // m_clVdDocument need a new Start call first.
            m_clVdDocument = null;
            m_liPoints.Clear();
             return m_obmenoCurrentLine ;
        }

        /// <summary>
        /// Discards the collected points, the current line's vertices and control point entries,
        /// and the preview arc if one exists.
        /// </summary>
        public void CancelArc()
        {
            // m_obmenoCurrentLine must not be null when this runs.
            m_liPoints.Clear();
            m_obmenoCurrentLine.Polyline.Clear();
            m_obmenoCurrentLine.ControlPoints.PointEntries.Clear();
            m_obmenoCurrentLine = null;
            m_clVdDocument = null;


            if (m_vdArc != null)
            { 
                m_vdArc.Deleted = true;
                m_vdArc.Update();
                m_vdArc.Invalidate();
                m_vdArc = null;
            }
       
          
        }

        /// <summary>
        /// Makes an existing line the current line and takes its stored handle as the working
        /// handle, so AddPointToLine with bAppend true extends the existing entity. If the picked
        /// point is nearer in 2D to the first vertex, the line is reversed so that the picked end
        /// becomes the end. For example, with vertices (0,0),(10,0) and pick (1,0), the distances 1
        /// and 9 lead to a reversal, and (0,0) is returned.
        /// </summary>
        public Point3D StartAppendToLine(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, CL_obmenoLine clObmenoLine, CL_obmenoLineSymbol _obmenoLineSymbol,
                                            Point3D clPickedPoint)
{ 
         m_obmenoCurrentLine = clObmenoLine;
         m_vdHndlDigiPolyLine = clObmenoLine.Attributes.m_VdHandle;
        m_obmenoCurrentLineSymbol =_obmenoLineSymbol;
        m_clVdDocument = clVdDocument;

            // With a null picked point the line keeps its direction.
            if (clPickedPoint != null )
                if (clPickedPoint.Distance2D(m_obmenoCurrentLine.Polyline[0]) < clPickedPoint.Distance2D(m_obmenoCurrentLine.Polyline[m_obmenoCurrentLine.Polyline.Count - 1]))
            {
                 clObmenoLine.Reverse(clVdDocument);
            }
            // Returns a copy of the vertex that new points will follow.
            Point3D clLastPoint = new Point3D(m_obmenoCurrentLine.Polyline[m_obmenoCurrentLine.Polyline.Count - 1]);
            return clLastPoint;
        }

        /// <summary>
        /// Switches the end being extended. It returns the new last vertex, or null when there is
        /// no current line.
        /// </summary>
        public Point3D ReversePolylineToAppendToLine()
        {
            if (m_obmenoCurrentLine  == null) return null;
            m_obmenoCurrentLine.Reverse(this.m_clVdDocument);
            Point3D clLastPoint = new Point3D(m_obmenoCurrentLine.Polyline[m_obmenoCurrentLine.Polyline.Count - 1]);
            return clLastPoint;
        }
    
        /// <summary>
        /// Like EndAppendToLine with caller-supplied XData; null XData skips the entity update.
        /// </summary>
        public CL_obmenoLine EndAppendToLine_Obsolete(CL_aldenorXData clXData)
        {
            if (clXData != null)
            {
                vdPolyline clVdPolyline = (vdPolyline)m_clVdDocument.FindFromHandle(m_vdHndlDigiPolyLine, typeof(vdPolyline));
                if (clVdPolyline != null)
                {
                    clXData.AppendList_Or_DefaultsThemeAndKey(clVdPolyline);
                    clVdPolyline.Update();
                    clVdPolyline.Invalidate();
                }
            }
            if (m_obmenoCurrentLine != null)
                m_obmenoCurrentLine.Attributes.m_VdHandle = m_vdHndlDigiPolyLine;

            m_vdHndlDigiPolyLine = null;
            return m_obmenoCurrentLine;
        }
        /// <summary>
        /// Unlike EndLine, there is no null-handle return and no recomputing of the description,
        /// length or surface attributes. The handle is written back to the line and cleared here.
        /// </summary>
        public CL_obmenoLine EndAppendToLine(string csApplicationName, string csTheme, eOBMENO_XDataID eXDataID)
        {
            // Only with a non-blank application name is XData fetched from the current line and
            // attached to the entity.
            if (!String.IsNullOrWhiteSpace(csApplicationName)){
                CL_aldenorXData _clXdata = m_obmenoCurrentLine.Get_XData(csApplicationName, csTheme, eXDataID);
                vdPolyline clVdPolyline = (vdPolyline)m_clVdDocument.FindFromHandle(m_vdHndlDigiPolyLine, typeof(vdPolyline));
                if (clVdPolyline != null)
                {
                    _clXdata.AppendList_Or_DefaultsThemeAndKey(clVdPolyline);
                    clVdPolyline.Update();
                    clVdPolyline.Invalidate();
                }
            }
            if (m_obmenoCurrentLine != null)
                m_obmenoCurrentLine.Attributes.m_VdHandle = m_vdHndlDigiPolyLine;

            m_vdHndlDigiPolyLine = null;
            return m_obmenoCurrentLine;
        }
        /// <summary>
        /// Uses a default-constructed WGS84Point when the caller has no WGS84 position.
        /// </summary>
        public Point3D AddMeasuredStartOrEndPointToLine(VectorDraw.Professional.vdObjects.vdDocument clVdDocument,CL_obmenoLine clObmenoLine, Point3D clMeasuredPoint,  Boolean bAtStart,
                                                        CL_obmenoPointSymbol _obmenoPointSymbol, string csPrecision,
                                                        string csDevice, string csApplicationName, string csTheme)
        {
										
            return AddMeasuredStartOrEndPointToLine(clVdDocument, clObmenoLine, clMeasuredPoint, bAtStart, _obmenoPointSymbol, csPrecision,
                                                        csDevice, csApplicationName, csTheme, new WGS84Point());
}
        /// <summary>
        /// Works on the passed line, not on the current-line fields. For a closed line, the point
        /// object is created but the line is not changed, only redrawn.
        /// </summary>
        public Point3D AddMeasuredStartOrEndPointToLine(VectorDraw.Professional.vdObjects.vdDocument clVdDocument, CL_obmenoLine clObmenoLine, Point3D clMeasuredPoint, Boolean bAtStart,
                                                CL_obmenoPointSymbol _obmenoPointSymbol, string csPrecision,
                                                string csDevice, string csApplicationName, string csTheme, WGS84Point WGS84)
        {
            //Punkt erzeugen für Punktliste
            CL_obmenoPoint obmenoPoint = obmenoPointManager.GetNew_obmenoPoint(
                            new Point3D(clMeasuredPoint), _obmenoPointSymbol, csPrecision,
                            csDevice, WGS84);

                            if (!clObmenoLine.Attributes.Closed)
            {
                int PtIndex = -1;
                Boolean bJustAdd = true;
                Point3D clLotfusspunkt = new Point3D();
                // Besides the 2D distance, this gives the nearest position on the line, the index
                // of the nearest segment and whether the point is simply added at an end or
                // projected onto the line.
                double dDist = clObmenoLine.Polyline.Distance2D_EX ( clMeasuredPoint, ref clLotfusspunkt, out PtIndex, out bJustAdd);
                
                // The bAtStart argument is overwritten. A segment in the first half of the line
                // counts as the start; for example, with six vertices, PtIndex 2 means start and 3
                // means end.
                bAtStart = (PtIndex < clObmenoLine.Polyline.Count / 2);

                if (clObmenoLine.Polyline.Count == 2 )
                {
                    // With only two vertices, the end nearer to the foot point decides instead.
                    bAtStart = (clObmenoLine.Polyline[0].Distance2D(clLotfusspunkt) < clObmenoLine.Polyline[1].Distance2D(clLotfusspunkt));
                }
                // The chosen end is cut back to the nearest segment, and the measured point
                // overwrites the outermost remaining vertex. Its control point is then added.
                if (bJustAdd)
                {
                    if (bAtStart )
                    {
                        // Start side: the first PtIndex vertices are removed one at a time from
                        // the front. For example, with PtIndex 2 the old vertex 2 moves to index 0
                        // and is overwritten.
                        for (int i = 0; i < PtIndex; i++)
                            clObmenoLine.RemovePoint(0, clVdDocument);
                        PtIndex = 0;
                    }
                    else
                    {
                        // With two vertices the end vertex, index 1, is overwritten.
                        if (clObmenoLine.Polyline.Count == 2) PtIndex = 1;
                        else
                        { 
                        // Vertices after the segment's end vertex are removed from the back. With
                        // six vertices and PtIndex 3, one is removed and the new point replaces
                        // index 4, the segment's end vertex and now the last vertex.
                        int nRemoveCount = clObmenoLine.Polyline.Count - PtIndex - 2;
                        for (int i = 0; i < nRemoveCount; i++)
                          clObmenoLine.RemovePoint(clObmenoLine.Polyline.Count - 1, clVdDocument);
                        PtIndex++;
                        }
                    }

                    clObmenoLine.UpdatePoint(clMeasuredPoint, PtIndex);

                    clObmenoLine.ControlPoints.Add(obmenoPoint);  
                }
                else
                {
                    // Otherwise the point is inserted at the chosen end. A distance of 0 or
                    // double.MaxValue keeps the measured coordinates. Any other distance moves the
                    // point to the foot point, with Z interpolated between the segment's vertices
                    // when PtIndex names a valid segment.
                    if (dDist != 0 && (dDist != double.MaxValue))
                    {
                        if (PtIndex >= 0 && PtIndex < (clObmenoLine.Polyline.Count - 1))
                            clLotfusspunkt.Interpoliere_Z(clObmenoLine.Polyline[PtIndex], clObmenoLine.Polyline[PtIndex + 1]);
                        obmenoPoint.obmenoPoint.Set(clLotfusspunkt);
                    }
                    // Index 0 inserts before the first vertex; Polyline.Count appends after the
                    // last.
                    clObmenoLine.AddPoint(obmenoPoint, bAtStart ? 0 : clObmenoLine.Polyline.Count);
                }
            }
            // The whole line is redrawn in every case, including for closed lines.
            clObmenoLine.Draw(clVdDocument,csApplicationName,csTheme);
            return clMeasuredPoint;
        }
        
                #endregion bestehndes Linie verändern


        /// <summary>
        /// The symbol's width, layer, linetype and colour, which is converted from ARGB to a
        /// document colour index, overwrite those fields in the caller's offset parameters. On
        /// success the new offset polyline and its handle are wrapped in a new line from the same
        /// symbol, and its measured points are drawn. It returns null when no entity is created.
        /// </summary>
        public CL_obmenoLine CreatePoly3DOffset(VectorDraw.Professional.vdObjects.vdDocument clVdDocument,
                                                CL_obmenoLineSymbol clLineSymbol,
                                                    CL_aldenorPolyOffsetParameter clOffsetParameter,
                                                    string csApplicationName, string csTheme)
        {
            CL_obmenoLine obmenoLine = null;
            PolyLine3D CL_PolyLineOffset;

            int nOldColorIndex = CL_aldenorVDRAW.ColorArgbToIndex(clVdDocument, clLineSymbol.aldenorColor.Argb);
            clOffsetParameter.m_dPenWidth = clLineSymbol.Width;
            clOffsetParameter.m_csLayer = clLineSymbol.Layername;
            clOffsetParameter.m_nColorIndex = nOldColorIndex;
            clOffsetParameter.m_csLineStyle = clLineSymbol.Linetype;

            // The XData gets the application name, the theme and the value 220 as passed.
            CL_aldenorXData _clXData = new CL_aldenorXData(csApplicationName, csTheme, 220);
            vdHandle hndlNewPoly = CL_obmenoVDRAW.CreatePoly3DOffset(clVdDocument, clOffsetParameter, out CL_PolyLineOffset, _clXData);
            if (hndlNewPoly != null)
            {
                obmenoLine = GetNew_obmenoLine(clLineSymbol);
                obmenoLine.Polyline = CL_PolyLineOffset;
                obmenoLine.Attributes.m_VdHandle = hndlNewPoly;
                obmenoLine.DrawAllMeasuredPoints(clVdDocument, csApplicationName, csTheme);            
            }
            return obmenoLine;
        }

        /// <summary>
        /// Joins the two vertex lists so that the end of the first meets the start of the second.
        /// The new line takes both lines' control points, is drawn with LineCalculated XData and
        /// gets the first line's description. Invers and Append are called on the polylines passed
        /// in.
        /// </summary>
        public CL_obmenoLine JoinPolylines(VectorDraw.Professional.vdObjects.vdDocument clVdDocument,
                                                CL_obmenoLineSymbol clLineSymbol,
                                                PolyLine3D clPolyline1, PolyLine3D clPolyline2,
                                               CL_obmenoLine clObmenoLine1, CL_obmenoLine clObmenoLine2,
                                               string csApplicationName, string csTheme)
        {

            CL_obmenoLine clNewLine = null;
           
        //Get nearest Points 
             double dDistStartStart = clPolyline1[0].Distance3D(clPolyline2[0]);
             double dNearDist = dDistStartStart;
             double dDistStartEnd, dDistEndStart, dDistEndEnd;

        dDistStartEnd = clPolyline1[0].Distance3D(clPolyline2[clPolyline2.Count - 1]);
            dNearDist = Math.Min(dDistStartEnd, dNearDist);
             

        dDistEndStart = clPolyline1[clPolyline1.Count - 1].Distance3D(clPolyline2[0]);
            dNearDist = Math.Min(dDistEndStart, dNearDist);

         dDistEndEnd = clPolyline1[clPolyline1.Count - 1].Distance3D(clPolyline2[clPolyline2.Count - 1]);
            dNearDist = Math.Min(dDistEndEnd, dNearDist);

            // Checked in this order, so ties go to the earlier case. For example, p1 (0,0)->(10,0)
            // and p2 (20,0)->(11,0) have EndEnd 1 as the smallest, so p2 is reversed to
            // (11,0)->(20,0) and appended. When EndStart is the smallest, neither line is
            // reversed.
            if (dNearDist == dDistEndEnd)
                clPolyline2.Invers();
            else if (dNearDist == dDistStartStart)
                clPolyline1.Invers();
            else if (dNearDist == dDistStartEnd)
                {
                    clPolyline1.Invers();
                    clPolyline2.Invers();
                }
                   
            // clPolyline1 itself grows and becomes the new line's vertex list.
            clPolyline1.Append(clPolyline2);
            clNewLine = GetNew_obmenoLine(clLineSymbol);
            clNewLine.Polyline = clPolyline1;

        // Control points are added in key order of each line's PointEntries, first from the first
        // line and then from the second.
        if ( clObmenoLine1 != null )
            foreach (int key in clObmenoLine1.ControlPoints.PointEntries.Keys)
            {
                CL_obmenoPoint clPoint = clObmenoLine1.ControlPoints.GetValue(key);
                clNewLine.ControlPoints.Add(clPoint);
            }

            if ( clObmenoLine2 != null )
            foreach (int key in clObmenoLine2.ControlPoints.PointEntries.Keys)
            {
                CL_obmenoPoint clPoint = clObmenoLine2.ControlPoints.GetValue(key);
                clNewLine.ControlPoints.Add(clPoint);
            }
        clNewLine.Draw(clVdDocument, csApplicationName, csTheme, eOBMENO_XDataID.LineCalculated);
            // This runs after Draw, so the copied description is not part of the data written
            // while drawing. clObmenoLine1 must not be null here, even though the loops above
            // allow null.
            clNewLine.Attributes.Description = clObmenoLine1.Attributes.Description;
            return clNewLine;
        }


        public CL_obmenoLine JoinPolylines(VectorDraw.Professional.vdObjects.vdDocument clVdDocument,
                                                        CL_obmenoLineSymbol clLineSymbol,
                                                        CL_obmenoLine clObmenoLine1, CL_obmenoLine clObmenoLine2,
                                                        string csApplicationName, string csTheme)
        {
            
            // The joined result is built from new PolyLine3D objects made from each line's
            // Polyline rather than from those Polyline objects themselves.
            PolyLine3D clPolyline1 = new PolyLine3D  (clObmenoLine1.Polyline);
            PolyLine3D clPolyline2 = new PolyLine3D(clObmenoLine2.Polyline);
            //Änderung 2018-10-10: description würde auf die description von der 1te meßLinie gesetzt
            CL_obmenoLine clNewLine = JoinPolylines(clVdDocument, clLineSymbol, clPolyline1, clPolyline2, clObmenoLine1, clObmenoLine2, csApplicationName, csTheme);
            // Runs after the description is copied from the first line inside the call above.
            clNewLine.UpdateLineDescription(clVdDocument);
            return clNewLine;
        }

    }
}
