/*
 * Keeps surveyed 3D points with their attributes, draws them as block inserts into a VectorDraw
 * document, and issues unique point numbers. CL_obmenoPoint holds one coordinate together with its
 * attributes, nested control points and DGM keys; drawing stores the insert's handle in its
 * attributes, and later lookups and deletions in the document use that handle.
 * CL_obmenoPointContainer's Add methods store points under integer keys from a counter that only
 * grows, and the container can find points by handle, key or coordinate, remove them together with
 * their drawn figures, and draw them all. CL_obmenoPointManager tracks every point number in use,
 * builds new points from a symbol, and resolves layer and description. The container's Draw that
 * takes a manager writes each drawn point's number into that list, so NewPointNo skips it
 * afterwards. The two CSV row classes fix column order by field index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using aldenor.GEO;
using aldenor.VDRAW;
using obmeno.Util;
using VectorDraw.Geometry;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;

namespace obmeno.PaL
{
    // ********************************************************************************************
    [Serializable()]
    public class CL_obmenoPoint
    {
        /// <summary>
        /// Created once with the object and never replaced, because the setter writes into it. Code
        /// that writes X, Y or Z through the getter's reference, as Update and the container's
        /// rounding Add do, therefore skips the setter's 3-place rounding.
        /// </summary>
        private aldenor.GEO.Point3D m_obmenoPoint = new Point3D();
        public aldenor.GEO.Point3D obmenoPoint
        {
            // Returns the live instance and not a copy, so changes made through it show up in this
            // point at once.
            get { return this.m_obmenoPoint; }
            set
            {
                // The setter copies rounded values into the existing Point3D instead of replacing
                // the reference, so m_obmenoPoint stays the same object for its whole life.
                // Rounding is to 3 places, so 1.23456 becomes 1.235.
                this.m_obmenoPoint.X = Math.Round(value.X, 3);// 3 Stellen nach dem Komma
                this.m_obmenoPoint.Y = Math.Round(value.Y, 3);// 3 Stellen nach dem Komma
                this.m_obmenoPoint.Z = Math.Round(value.Z, 3);// 3 Stellen nach dem Komma
            }
        }
        /// <summary>
        /// Every constructor gives each of these three members a fresh, empty instance, so they are
        /// never null right after construction.
        /// </summary>
        public CL_PaL_PointAttributes Attributes { get; set; }
        public CL_obmenoPointContainer ControlPoints { get; set; }
        /// <summary>
        /// Keys of the DGMs this point belongs to; CountDgmPoints in the container counts points by
        /// membership in this list.
        /// </summary>
        public List<int> KeysOfDedicatedDgms { get; set; }

        /// <summary>
        /// Formats with the current thread culture, so 12.5 gives "12.50" or "12,50" depending on
        /// the machine settings.
        /// </summary>
        public string X2String { get { return this.obmenoPoint.X.ToString("F2"); } }
        public string Y2String { get { return this.obmenoPoint.Y.ToString("F2"); } }
        public string Z2String { get { return this.obmenoPoint.Z.ToString("F2"); } }
        /// <summary>
        /// Always uses '.' as the separator, so 12.5 gives "12.50" on every machine.
        /// </summary>
        public string X2String_CultureInfo_InvariantCulture { get { return ConvertDoubleToString_CultureInfo_InvariantCulture(this.obmenoPoint.X); } }
        public string Y2String_CultureInfo_InvariantCulture { get { return ConvertDoubleToString_CultureInfo_InvariantCulture(this.obmenoPoint.Y); } }
        public string Z2String_CultureInfo_InvariantCulture { get { return ConvertDoubleToString_CultureInfo_InvariantCulture(this.obmenoPoint.Z); } }

        // ****************************************
        public CL_obmenoPoint()
        {
            // Assigning through the property copies the coordinates into the existing field
            // instance and rounds them, so the field is never replaced by the passed object.
            this.obmenoPoint = new Point3D();
            this.Attributes = new CL_PaL_PointAttributes();
            this.ControlPoints = new CL_obmenoPointContainer();
            this.KeysOfDedicatedDgms = new List<int>();
        }
        public CL_obmenoPoint(Point3D clNewPoint)
        {
            // The caller's point is copied twice here, once by the copy and again by the setter,
            // so later changes to clNewPoint do not move this point.
            this.obmenoPoint = new Point3D(clNewPoint);
            this.Attributes = new CL_PaL_PointAttributes();
            this.ControlPoints = new CL_obmenoPointContainer();
            this.KeysOfDedicatedDgms = new List<int>();
        }
        /// <summary>
        /// Takes code, layer, scale and the symbol's relative path from the symbol; PointNo keeps
        /// whatever default the attributes class gives it.
        /// </summary>
        internal CL_obmenoPoint(Point3D clNewPoint, CL_obmenoPointSymbol clPointSymbol)
        {
            this.obmenoPoint = new Point3D(clNewPoint);
            this.Attributes = new CL_PaL_PointAttributes();
            this.ControlPoints = new CL_obmenoPointContainer();
            this.KeysOfDedicatedDgms = new List<int>();

            // The full relative symbol path is stored here, while the manager's factory methods
            // keep only its file name.
            this.Attributes.Code = clPointSymbol.Code;
            this.Attributes.Layername = clPointSymbol.Layername;
            this.Attributes.Scale = clPointSymbol.Scale;
            this.Attributes.Symbol = clPointSymbol.PathRelative_Symbol;
        }
        /// <summary>
        /// Same body as the public constructor below; the two differ only in parameter order and
        /// access.
        /// </summary>
        internal CL_obmenoPoint(Point3D clNewPoint, CL_obmenoPointSymbol clPointSymbol, string csPointNo)
        {
            this.obmenoPoint = new Point3D(clNewPoint);
            this.Attributes = new CL_PaL_PointAttributes();
            this.ControlPoints = new CL_obmenoPointContainer();
            this.KeysOfDedicatedDgms = new List<int>();

            this.Attributes.PointNo = csPointNo;
            this.Attributes.Code = clPointSymbol.Code;
            this.Attributes.Layername = clPointSymbol.Layername;
            this.Attributes.Scale = clPointSymbol.Scale;
            this.Attributes.Symbol = clPointSymbol.PathRelative_Symbol;

        }
        public CL_obmenoPoint(Point3D clNewPoint, string csPointNo, CL_obmenoPointSymbol clPointSymbol)
        {
            this.obmenoPoint = new Point3D(clNewPoint);
            this.Attributes = new CL_PaL_PointAttributes();
            this.ControlPoints = new CL_obmenoPointContainer();
            this.KeysOfDedicatedDgms = new List<int>();

            this.Attributes.PointNo = csPointNo;
            this.Attributes.Code = clPointSymbol.Code;
            this.Attributes.Layername = clPointSymbol.Layername;
            this.Attributes.Scale = clPointSymbol.Scale;
            this.Attributes.Symbol = clPointSymbol.PathRelative_Symbol;
        }
        private string ConvertDoubleToString_CultureInfo_InvariantCulture(double doWert)
        {
            // Invariant culture with two decimals, so the separator does not change with the
            // user's regional settings.
            string csWert = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F2}", doWert);
            return csWert;
        }
        /// <summary>
        /// Stores the given object itself, not a copy, under the next free key of the nested
        /// container.
        /// </summary>
        public void AddControlPoint(CL_obmenoPoint clNewObmenoPoint)
        {
            this.ControlPoints.Add(clNewObmenoPoint);
        }
        /// <summary>
        /// Each list entry gets its own new key in list order; a null list throws on the Count
        /// access.
        /// </summary>
        public void AddControlPoints(List<CL_obmenoPoint> clNewObmenoPoints)
        {
            for (int i = 0; i < clNewObmenoPoints.Count; i++)
                this.ControlPoints.Add(clNewObmenoPoints[i]);
        }
        public void Update(Point3D clNewPoint, vdDocument clVdDocument)
        {
            // Writes through Point3D.Set rather than the obmenoPoint setter, so the 3-place
            // rounding of the setter is not applied here.
            this.obmenoPoint.Set(clNewPoint);
            this.Attributes.LastChangedAt = DateTime.Now;
            // The explicit cast throws InvalidCastException if the handle resolves to a figure
            // that is not a vdInsert; a null result simply skips the drawing update.
            vdInsert vdInsert = (vdInsert)this.Attributes.VdrawFigure(clVdDocument);
            if (vdInsert != null)
            {
                // Moves the existing insert in place, keeping its handle, instead of deleting and
                // drawing it again; Invalidate before Update makes the old and new positions
                // repaint.
                vdInsert.InsertionPoint.SetValue(clNewPoint.X, clNewPoint.Y, clNewPoint.Z);
                vdInsert.Invalidate();
                vdInsert.Update();
            }
        }

        public CL_aldenorXData Get_XData(string csApplicationName, string csTheme, eOBMENO_XDataID eXDataID)
        {
            // The values below are added in a fixed order: code, description, creation time,
            // precision, device info. Anything that reads this XData back depends on that order,
            // so insert new values at the end.
            CL_aldenorXData clXData = new CL_aldenorXData(csApplicationName, csTheme, (int)eXDataID);

            clXData.Add(this.Attributes.Code);
            clXData.Add(this.Attributes.Description);
            // The creation time is written as text with day first, e.g. day 5, month 3 gives
            // "05.03.…".
            clXData.Add(this.Attributes.CreatedAt.ToString("dd.MM.yyyy HH:mm:ss"));
            clXData.Add(this.Attributes.Precision);
            clXData.Add(this.Attributes.DeviceInfo);

            return clXData;
        }
        public void Draw(vdDocument clVdDocument, string csBlockPktSymbol, string csApplicationName, string csTheme)
        {
            vdHandle _vdHandle = null;
            // Always built with the Point XData ID, whatever obmenoXDataID is stored in the
            // attributes.
            CL_aldenorXData clXData = this.Get_XData(csApplicationName, csTheme, eOBMENO_XDataID.Point);

            // A point with any NaN coordinate is not drawn at all, and m_VdHandle keeps its
            // earlier value, which may be null.
            if ((!double.IsNaN(obmenoPoint.X) && !double.IsNaN(obmenoPoint.Y) && !double.IsNaN(obmenoPoint.Z)))
            {
                // A blank point number selects the overload without a label argument; rotation is
                // always passed as 0.
                if (!String.IsNullOrWhiteSpace(this.Attributes.PointNo))
                    _vdHandle = CL_aldenorVDRAW.BlockInsert_HDL(clVdDocument, csBlockPktSymbol, this.obmenoPoint,
                      this.Attributes.Scale, 0, this.Attributes.Layername, this.Attributes.PointNo, clXData);
                else
                    _vdHandle = CL_aldenorVDRAW.BlockInsert_HDL(clVdDocument, csBlockPktSymbol, this.obmenoPoint,
                      this.Attributes.Scale, 0, this.Attributes.Layername, clXData);
                // This handle links the point to its figure; GetValue(vdHandle), Update and Remove
                // rely on it.
                this.Attributes.m_VdHandle = _vdHandle;
            }
        }//Draw
        /// <summary>
        /// Unlike Draw, this method has no NaN check and draws whatever coordinates the point
        /// holds.
        /// </summary>
        public void DrawWithSymbolColor(vdDocument clVdDocument, string csBlockPktSymbol, string csApplicationName, string csTheme)
        {
            vdHandle _vdHandle = null;
            CL_aldenorXData clXData = this.Get_XData(csApplicationName, csTheme, eOBMENO_XDataID.Point);

            if (!String.IsNullOrWhiteSpace(this.Attributes.PointNo))
            {
                // FromArgb with three components gives a fully opaque color, which fits the
                // factory methods storing only R, G and B.
                _vdHandle = CL_aldenorVDRAW.BlockInsert_HDL(clVdDocument, csBlockPktSymbol, this.obmenoPoint,
                    this.Attributes.Scale, 0, this.Attributes.Layername, this.Attributes.PointNo, clXData,
                    System.Drawing.Color.FromArgb(this.Attributes.SymbolColorValueR, this.Attributes.SymbolColorValueG, this.Attributes.SymbolColorValueB));
            }
            else
            {
                _vdHandle = CL_aldenorVDRAW.BlockInsert_HDL(clVdDocument, csBlockPktSymbol, this.obmenoPoint,
                    this.Attributes.Scale, 0, this.Attributes.Layername, clXData,
                    System.Drawing.Color.FromArgb(this.Attributes.SymbolColorValueR, this.Attributes.SymbolColorValueG, this.Attributes.SymbolColorValueB));
            }
            this.Attributes.m_VdHandle = _vdHandle;
        }//DrawWithSymbolColor
        /// <summary>
        /// Places the insert at the given point's coordinates but takes scale, layer, number and
        /// XData from this point.
        /// </summary>
        private void DrawControlPoint(vdDocument clVdDocument, string csBlockPktSymbol, string csApplicationName, string csTheme, CL_obmenoPoint Point, eOBMENO_XDataID xData)
        {
            CL_aldenorXData clXData = this.Get_XData(csApplicationName, csTheme, eOBMENO_XDataID.Point);

            vdHandle _vdHandle = null;
            if (!String.IsNullOrWhiteSpace(this.Attributes.PointNo))
                _vdHandle = CL_aldenorVDRAW.BlockInsert_HDL(clVdDocument, csBlockPktSymbol, Point.obmenoPoint,
                  this.Attributes.Scale, 0, this.Attributes.Layername, this.Attributes.PointNo, clXData);
            else
                _vdHandle = CL_aldenorVDRAW.BlockInsert_HDL(clVdDocument, csBlockPktSymbol, Point.obmenoPoint,
                  this.Attributes.Scale, 0, this.Attributes.Layername, clXData);
            // The handle of the inserted figure is stored in this point's attributes and replaces
            // any handle set by Draw.
            this.Attributes.m_VdHandle = _vdHandle;
        }// DrawControlPoint
        public CL_obmenoPoint Clone()
        {
            // Starts from a fresh point and then swaps every member, so nothing of the source is
            // shared by reference except what the attribute clone itself shares.
            CL_obmenoPoint clKopierterKontrollPoint = new CL_obmenoPoint();
            clKopierterKontrollPoint.Attributes = this.Attributes.Clone();
            // The nested container's Clone gives the copies new keys numbered from 1 in
            // enumeration order, not the source keys.
            clKopierterKontrollPoint.ControlPoints = this.ControlPoints.Clone();
            // The list is copied, so the clone and the source each have their own
            // KeysOfDedicatedDgms list. Adding a DGM key to one does not change the other.
            clKopierterKontrollPoint.KeysOfDedicatedDgms = new List<int>(this.KeysOfDedicatedDgms);
            // Goes through the setter, so the clone's coordinates are rounded to 3 places even if
            // the source held more after a Set call.
            clKopierterKontrollPoint.obmenoPoint = new Point3D(this.obmenoPoint.X, this.obmenoPoint.Y, this.obmenoPoint.Z);
            return clKopierterKontrollPoint;
        }
    }
    // ********************************************************************************************
    [Serializable()]
    public class CL_obmenoPointContainer
    {
        /// <summary>
        /// Last key handed out. NewKey raises it before returning, so the first key is 1; removals
        /// never lower it, so keys are not reused.
        /// </summary>
        private int m_nMaxKey = 0;
        /// <summary>
        /// Maps each key to its point; a key's value is only ever written by Add or SetValue.
        /// </summary>
        private SerializableDictionary<int, CL_obmenoPoint> m_PointsContainer = new SerializableDictionary<int, CL_obmenoPoint>();

        public CL_obmenoPointContainer()
        {
        }

        // ......................................................
        public SerializableDictionary<int, CL_obmenoPoint> PointEntries
        {
            get { return this.m_PointsContainer; }
            set { this.m_PointsContainer = value; }
        }
        /// <summary>
        /// Has a public setter alongside PointEntries; whoever replaces the dictionary must keep
        /// MaxKey at least as large as its biggest key, or NewKey will produce a key that is
        /// already taken.
        /// </summary>
        public int MaxKey
        {
            get { return this.m_nMaxKey; }
            set { this.m_nMaxKey = value; }
        }

        public int NewKey
        {
            get
            {
                // Reading this property consumes a key: with MaxKey 3 it returns 4 and leaves
                // MaxKey at 4, even when the value is only inspected.
                int key = ++m_nMaxKey;
                return key;
            }
        }

        // ........................................... Add ............
        public void Add(CL_obmenoPoint clPointEntry)
        {
            // Stores the caller's object itself; changes made to it later also change the stored
            // entry.
            this.m_PointsContainer.Add(this.NewKey, clPointEntry);
        }
        /// <summary>
        /// Digit is passed to Math.Round, which throws ArgumentOutOfRangeException outside 0 to 15.
        /// </summary>
        public void Add(CL_obmenoPoint cl_obmenoPoint, int Digit)
        {
            CL_obmenoPoint clPointEntryTemp = new CL_obmenoPoint();
            // The new CL_obmenoPoint created one line up is thrown away here, and the clone is
            // stored in its place. The caller's object never goes into the container.
            clPointEntryTemp = cl_obmenoPoint.Clone();
            // Rounds the source's coordinates, not the clone's, and writes through the getter, so
            // this rounding replaces the setter's 3-place value. AwayFromZero sends halves
            // outward: with Digit 0, 2.5 gives 3 and -2.5 gives -3.
            clPointEntryTemp.obmenoPoint.X = Math.Round(cl_obmenoPoint.obmenoPoint.X, Digit, MidpointRounding.AwayFromZero);
            clPointEntryTemp.obmenoPoint.Y = Math.Round(cl_obmenoPoint.obmenoPoint.Y, Digit, MidpointRounding.AwayFromZero);
            clPointEntryTemp.obmenoPoint.Z = Math.Round(cl_obmenoPoint.obmenoPoint.Z, Digit, MidpointRounding.AwayFromZero);

            this.m_PointsContainer.Add(this.NewKey, clPointEntryTemp);
        }

        // .........................................  Remove .........
        private void Remove(KeyValuePair<int, CL_obmenoPoint> clPointEntry, vdDocument VdDocument)
        {
            // A point that was never drawn has a null handle, so only its dictionary entry is
            // removed.
            if (clPointEntry.Value.Attributes.m_VdHandle != null)
            {
                vdFigure _vdFigure = VdDocument.FindFromHandle(clPointEntry.Value.Attributes.m_VdHandle, typeof(vdFigure)) as vdFigure;
                if (_vdFigure != null)
                {
                    // The figure is marked deleted and not taken out of the document; the whole
                    // document is redrawn once per removed point, so RemoveAll redraws once for
                    // each entry.
                    _vdFigure.Deleted = true;
                    _vdFigure.Invalidate();
                    _vdFigure.Update();
                    VdDocument.Redraw(true);
                }
            }
            // Only the nested dictionary is emptied; the figures of those control points are not
            // looked up or deleted here.
            clPointEntry.Value.ControlPoints.PointEntries.Clear();
            this.m_PointsContainer.Remove(clPointEntry.Key);
        }
        /// <summary>
        /// Matches by Point3D.Equals and removes the first hit only.
        /// </summary>
        public void Remove(Point3D clPoint, vdDocument VdDocument)
        {
            foreach (var kvp in this.m_PointsContainer)
            {
                if (kvp.Value.obmenoPoint.Equals(clPoint))
                {
                    this.Remove(kvp, VdDocument);
                    // Returning right after the removal also ends the foreach, so the dictionary
                    // is never enumerated again after it has changed.
                    return;
                }
            }
        }
        /// <summary>
        /// Matches by object identity, so an equal-looking clone is not found.
        /// </summary>
        public void Remove(CL_obmenoPoint clObmenoPoint, vdDocument VdDocument)
        {
            foreach (var kvp in this.m_PointsContainer)
            {
                if (kvp.Value == clObmenoPoint)
                {
                    this.Remove(kvp, VdDocument);
                    return;
                }
            }
        }
        public void RemoveAll(vdDocument VdDocument)
        {
            // Always removes the entry at position 0 instead of using foreach, because the
            // dictionary shrinks on each pass; the loop ends once the count reaches 0. MaxKey is
            // not reset.
            while (this.m_PointsContainer.Count > 0)
            {
                Remove(this.m_PointsContainer.ElementAt(0), VdDocument);
            }
        }
        // .............................Zaehlen
        public int CountDgmPoints(int nDgmKey)
        {
            // Only top-level points are counted; control points nested inside them are not
            // searched. With three points whose key lists are {1}, {1,2} and {2}, nDgmKey 1 gives
            // 2.
            int nZaehler = 0;

            foreach (var kvp in this.m_PointsContainer)
            {
                if (kvp.Value.KeysOfDedicatedDgms.Contains(nDgmKey))
                {
                    nZaehler++;
                }
            }
            return nZaehler;
        }
        // ............................. Get Value ..................
        public CL_obmenoPoint GetValue(vdHandle _VdHandle)
        {
            // Returns the first point whose stored handle matches, or null if none does.
            foreach (var kvp in this.m_PointsContainer)
            {
                if (kvp.Value.Attributes.m_VdHandle == _VdHandle)
                    return kvp.Value;
            }
            return null;
        }
        public CL_obmenoPoint GetValue(int nKey)
        {
            // Scans instead of using the indexer, so a missing key returns null instead of
            // throwing.
            foreach (var kvp in this.m_PointsContainer)
            {
                if (kvp.Key.Equals(nKey))
                    return kvp.Value;
            }
            return null;
        }

        public CL_obmenoPoint GetValue(Point3D clPoint)
        {
            foreach (var kvp in this.m_PointsContainer)
            {
                // Returns the first match by Point3D.Equals; with duplicate coordinates the other
                // points are not reached.
                if (kvp.Value.obmenoPoint.Equals(clPoint))
                    return kvp.Value;
            }
            return null;
        }

        public void SetValue(int nKey, CL_obmenoPoint clPointEntry)
        {
            // The indexer adds or replaces without touching MaxKey. With MaxKey 2, SetValue(3, p)
            // puts p under key 3, and the next Add asks for key 3 again.
            this.m_PointsContainer[nKey] = clPointEntry;
        }
        public void Update_Z_Value(double dNewZ)
        {
            // Sets Z directly through the getter, so the value is not rounded; neither the drawn
            // figures nor nested control points are changed.
            foreach (var kvp in this.m_PointsContainer.Values)
            {
                kvp.obmenoPoint.Z = dNewZ;
                kvp.Attributes.LastChangedAt = DateTime.Now;
            }
        }
        public void Update(Point3D clOldPoint, Point3D clNewPoint)
        {
            foreach (var kvp in this.m_PointsContainer)
            {
                if (kvp.Value.obmenoPoint.Equals(clOldPoint))
                {
                    // Changes only the stored coordinates and time; unlike CL_obmenoPoint.Update,
                    // the drawn insert is not moved.
                    kvp.Value.obmenoPoint.Set(clNewPoint);
                    kvp.Value.Attributes.LastChangedAt = DateTime.Now;
                    return;
                }
            }
        }
        public CL_obmenoPointContainer Clone()
        {
            // The copy's points are new keys 1 to n and its MaxKey ends at n, whatever keys and
            // MaxKey the source had.
            CL_obmenoPointContainer clPtContainerKopie = new CL_obmenoPointContainer();
            foreach (var kvp in this.m_PointsContainer)
            {
                clPtContainerKopie.Add(kvp.Value.Clone());
            }
            return clPtContainerKopie;
        }
        public void Draw(vdDocument clVdDocument, CL_obmenoPointSymbolCollection clPointSymbolCollection,
          string csApplicationName, string csTheme)
        {
            // Enumerates the live key collection; this works as long as item.Draw does not add or
            // remove entries. A null entry throws on the Attributes access.
            foreach (int key in this.m_PointsContainer.Keys)
            {
                var item = this.GetValue(key);

                // Picks the symbol file by code only; the Symbol attribute is ignored in this
                // overload.
                string csPktSymbol = clPointSymbolCollection.FullFilenameByCode(item.Attributes.Code);

                item.Draw(clVdDocument, csPktSymbol, csApplicationName, csTheme);
            }
        }

        public void Draw(vdDocument clVdDocument, CL_obmenoPointManager clPointManager,
          CL_obmenoPointSymbolCollection clPointSymbolCollection, string csApplicationName, string csTheme)
        {
            // ToList takes a snapshot of the keys, because entries may be removed inside the loop.
            foreach (int key in this.m_PointsContainer.Keys.ToList())
            {
                var item = this.GetValue(key);

                // korrupter Eintrag, wenn null
                if (item == null)
                {
                    // Removes every entry whose value is null in one pass, so later snapshot keys
                    // of those entries just hit GetValue's null and are skipped again.
                    foreach (var entry in this.m_PointsContainer.ToList())
                    {
                        if (entry.Value == item)
                            this.m_PointsContainer.Remove(entry.Key);
                    }
                    continue;
                }

                string csPktSymbol = string.Empty;

                // Prefers the point's own symbol file when it is named and exists on disk;
                // otherwise the file is chosen by code.
                if (!string.IsNullOrEmpty(item.Attributes.Symbol) && File.Exists(clPointSymbolCollection.FullFilenameBySymbol(item.Attributes.Symbol)))
                    csPktSymbol = clPointSymbolCollection.FullFilenameBySymbol(item.Attributes.Symbol);
                else
                    csPktSymbol = clPointSymbolCollection.FullFilenameByCode(item.Attributes.Code);

                item.Draw(clVdDocument, csPktSymbol, csApplicationName, csTheme);
                // The number is registered even when Draw skipped the point for NaN coordinates,
                // and an empty PointNo from a control point is registered as well, only once.
                if (clPointManager != null && !clPointManager.m_UsedPointNo.Contains(item.Attributes.PointNo))
                    clPointManager.m_UsedPointNo.Add(item.Attributes.PointNo);
            }
        }//Draw

    } //CL_obmenoPointContainer
    // ********************************************************************************************
    public class CL_obmenoPointManager
    {
        /// <summary>
        /// Prefix used by NewPointNo when auto numbering is off, giving numbers like "name_5".
        /// </summary>
        internal string m_csPointName = String.Empty;
        /// <summary>
        /// Counter for prefixed numbers, while m_nDefaultPointNo counts plain ones; both start at 1
        /// and are only ever raised by NewPointNo or set through PunktNo.
        /// </summary>
        internal int m_nPointNo = 1;

        internal int m_nDefaultPointNo = 1;
        /// <summary>
        /// When true, NewPointNo issues plain numbers; switching it keeps both counters as they
        /// are.
        /// </summary>
        internal bool m_bPunktNo_Auto = true;

        internal bool m_bNoDescription = true;
        internal string m_csDescriptionText = String.Empty;

        internal bool m_bLayer_Auto = true;
        internal string m_csLayername = string.Empty;

        /// <summary>
        /// Every point number issued or registered. NewPointNo and the Draw method skip anything in
        /// it, and AddPointNo keeps entries unique.
        /// </summary>
        internal List<string> m_UsedPointNo = new List<string>();

        public CL_obmenoPointManager()
        {
        }

        public bool PunktNo_Auto
        {
            get { return this.m_bPunktNo_Auto; }
            set { this.m_bPunktNo_Auto = value; }
        }
        /// <summary>
        /// Sets the prefixed counter without checking the used list; NewPointNo skips taken numbers
        /// anyway.
        /// </summary>
        public int PunktNo
        {
            get { return this.m_nPointNo; }
            set { this.m_nPointNo = value; }
        }

        public string PointName
        {
            get { return this.m_csPointName; }
            set { this.m_csPointName = value; }
        }
        public string NewPointNo
        {
            get
            {
                string csNo = string.Empty;
                do
                {
                    // Each try raises the counter, even for taken numbers. Auto mode, counter 1,
                    // used {"1","2"}: tries "1" and "2", returns "3" and leaves the counter at 4.
                    // With prefix "P", counter 5 and used {"P_5"}: returns "P_6", counter 7.
                    if (this.m_bPunktNo_Auto)
                        csNo = String.Format("{0}", m_nDefaultPointNo++);
                    else
                        csNo = String.Format("{0}_{1}", this.m_csPointName, m_nPointNo++);
                } while (this.m_UsedPointNo.Contains(csNo));
                // Registering before returning keeps the next call from issuing the same number.
                this.m_UsedPointNo.Add(csNo);
                return csNo;
            }
        }
        public string PreviewOfNextPointNo
        {
            get
            {
                string csPreviewNextNo = string.Empty;
                // Works on local copies of both counters and adds nothing to the used list, so it
                // shows the same value NewPointNo would return next, as long as nothing changes in
                // between.
                int nPreviewDefaultPointNo = m_nDefaultPointNo;
                int nPreviewPointNo = m_nPointNo;
                do
                {
                    if (this.m_bPunktNo_Auto)
                        csPreviewNextNo = String.Format("{0}", nPreviewDefaultPointNo++);
                    else
                        csPreviewNextNo = String.Format("{0}_{1}", this.m_csPointName, nPreviewPointNo++);
                } while (this.m_UsedPointNo.Contains(csPreviewNextNo));

                return csPreviewNextNo;
            }
        }

        public bool DoAutoLayer
        {
            get { return this.m_bLayer_Auto; }
            set
            {
                // Turning auto on clears the stored name; turning it off leaves the name as it is,
                // possibly empty, so ActualLayername returns that empty name until Layername is
                // set.
                this.m_bLayer_Auto = value;
                if (this.m_bLayer_Auto)
                    this.m_csLayername = String.Empty;
            }
        }
        public string Layername
        {
            get { return this.m_csLayername; }
            set
            {
                this.m_csLayername = value;
                // Setting a non-blank name switches auto off, and a blank one switches it on, so
                // the flag and the name stay in step.
                this.m_bLayer_Auto = String.IsNullOrWhiteSpace(this.m_csLayername);
            }
        }
        public string ActualLayername(string csStandardLayername)
        {
            // In auto mode the caller's default is returned, e.g. the symbol's layer in the
            // factory methods.
            return this.m_bLayer_Auto == true ? csStandardLayername : this.m_csLayername;
        }

        public bool DoNoDescription
        {
            get { return this.m_bNoDescription; }
            set
            {
                this.m_bNoDescription = value;
                // Mirrors DoAutoLayer: switching to no description clears the text.
                if (this.m_bNoDescription)
                    this.m_csDescriptionText = String.Empty;
            }
        }
        public string DescriptionText
        {
            get { return this.m_csDescriptionText; }
            set
            {
                this.m_csDescriptionText = value;
                // A blank text also sets the no-description flag, so ActualDescription then
                // returns an empty string.
                this.m_bNoDescription = String.IsNullOrWhiteSpace(this.m_csDescriptionText);
            }
        }
        public string ActualDescription()
        {
            return this.m_bNoDescription == true ? String.Empty : this.m_csDescriptionText;
        }

        /// <summary>
        /// Prüft, ob zukünftige Punktnummer bereits vorhandene Punktnummern überschreibt.
        /// Außerdem wird der Startindex auf die erste freie Punktnummer gesetzt.
        /// </summary>
        public bool VerifyPointNo(string _csPointName, ref int _nStartIndex)
        {
            // Always tests "name_index" numbers, whatever the auto mode. Name "A", start 3, used
            // {"A_3","A_4"}: tries A_3, A_4, A_5; the loop leaves 6, the decrement gives 5, so it
            // returns false and sets the start to 5. If A_3 is free, it returns true and the start
            // stays 3. Nothing is reserved.
            string csPointName = _csPointName;
            int nStartIndex = _nStartIndex;
            string csPointNo = string.Empty;
            do
            {
                csPointNo = String.Format("{0}_{1}", csPointName, nStartIndex++);
            }
            while (m_UsedPointNo.Contains(csPointNo));
            nStartIndex--;
            // True means the requested start index was already free.
            bool bRetVal = nStartIndex == _nStartIndex ? true : false;
            _nStartIndex = nStartIndex;
            return bRetVal;
        }
        public CL_obmenoPoint GetNew_obmenoPoint(Point3D clPoint, CL_obmenoPointSymbol cl_obmenoPointSymbol, string csPrecision, string csDevice, WGS84Point clWGS84)
        {
            // Reading NewPointNo below consumes a number and registers it, even if the caller
            // drops the point.
            CL_obmenoPoint cl_obmenoPoint = new CL_obmenoPoint(clPoint);
            cl_obmenoPoint.Attributes.PointNo = this.NewPointNo;
            cl_obmenoPoint.Attributes.Code = cl_obmenoPointSymbol.Code;
            cl_obmenoPoint.Attributes.Scale = cl_obmenoPointSymbol.Scale;
            cl_obmenoPoint.Attributes.Layername = ActualLayername(cl_obmenoPointSymbol.Layername);
            // Only the file name of the relative symbol path is kept, e.g. "sub/x" becomes "x";
            // the constructors that take a symbol keep the whole path.
            cl_obmenoPoint.Attributes.Symbol = Path.GetFileName(cl_obmenoPointSymbol.PathRelative_Symbol);
            cl_obmenoPoint.Attributes.Description = ActualDescription();
            cl_obmenoPoint.Attributes.Precision = csPrecision;
            cl_obmenoPoint.Attributes.DeviceInfo = csDevice;
            cl_obmenoPoint.Attributes.WGS84 = clWGS84;
            // Each DateTime.Now is a separate call, so CreatedAt and LastChangedAt can differ
            // slightly.
            cl_obmenoPoint.Attributes.CreatedAt = DateTime.Now;
            cl_obmenoPoint.Attributes.LastChangedAt = DateTime.Now;

            return cl_obmenoPoint;
        }

      public CL_obmenoPoint GetNew_obmenoPoint_WithSymbolColor(Point3D clPoint, CL_obmenoPointSymbol cl_obmenoPointSymbol, 
        string csPrecision, string csDevice, WGS84Point clWGS84, System.Drawing.Color symbolColor)
      {
        CL_obmenoPoint cl_obmenoPoint = new CL_obmenoPoint(clPoint);
        cl_obmenoPoint.Attributes.PointNo = this.NewPointNo;
        cl_obmenoPoint.Attributes.Code = cl_obmenoPointSymbol.Code;
        cl_obmenoPoint.Attributes.Scale = cl_obmenoPointSymbol.Scale;
        cl_obmenoPoint.Attributes.Layername = ActualLayername(cl_obmenoPointSymbol.Layername);
        cl_obmenoPoint.Attributes.Symbol = Path.GetFileName(cl_obmenoPointSymbol.PathRelative_Symbol);
        // Alpha is not kept; DrawWithSymbolColor rebuilds an opaque color from these three values.
        cl_obmenoPoint.Attributes.SymbolColorValueR = symbolColor.R;
        cl_obmenoPoint.Attributes.SymbolColorValueG = symbolColor.G;
        cl_obmenoPoint.Attributes.SymbolColorValueB = symbolColor.B;
        cl_obmenoPoint.Attributes.Description = ActualDescription();
        cl_obmenoPoint.Attributes.Precision = csPrecision;
        cl_obmenoPoint.Attributes.DeviceInfo = csDevice;
        cl_obmenoPoint.Attributes.WGS84 = clWGS84;
        cl_obmenoPoint.Attributes.CreatedAt = DateTime.Now;
        cl_obmenoPoint.Attributes.LastChangedAt = DateTime.Now;

        return cl_obmenoPoint;
      }

        public CL_obmenoPoint GetNew_ControlPoint(Point3D clPoint, CL_obmenoPointSymbol cl_obmenoPointSymbol, string csPrecision, 
          string csDevice, WGS84Point clWGS84)
        {
            CL_obmenoPoint cl_obmenoPoint = new CL_obmenoPoint(clPoint);
            // Control points get an empty number and consume none, so Draw uses the insert
            // overload without a label.
            cl_obmenoPoint.Attributes.PointNo = String.Empty;
            cl_obmenoPoint.Attributes.Code = cl_obmenoPointSymbol.Code;
            cl_obmenoPoint.Attributes.Scale = cl_obmenoPointSymbol.Scale;
            cl_obmenoPoint.Attributes.Layername = ActualLayername(cl_obmenoPointSymbol.Layername);
            cl_obmenoPoint.Attributes.Symbol = Path.GetFileName(cl_obmenoPointSymbol.PathRelative_Symbol);
            cl_obmenoPoint.Attributes.Description = ActualDescription();
            cl_obmenoPoint.Attributes.Precision = csPrecision;
            cl_obmenoPoint.Attributes.DeviceInfo = csDevice;
            cl_obmenoPoint.Attributes.WGS84 = clWGS84;
            cl_obmenoPoint.Attributes.CreatedAt = DateTime.Now;
            cl_obmenoPoint.Attributes.LastChangedAt = DateTime.Now;

            return cl_obmenoPoint;
        }
        public CL_obmenoPoint GetNew_obmenoPoint(Point3D clPoint, CL_obmenoPointSymbol cl_obmenoPointSymbol, string csPrecision,
          string csDevice, WGS84Point clWGS84, eOBMENO_XDataID eOBMENO_XData)
        {
            CL_obmenoPoint cl_obmenoPoint = new CL_obmenoPoint(clPoint);
            cl_obmenoPoint.Attributes.PointNo = this.NewPointNo;
            cl_obmenoPoint.Attributes.Code = cl_obmenoPointSymbol.Code;
            cl_obmenoPoint.Attributes.Scale = cl_obmenoPointSymbol.Scale;
            // Stores the ID in the attributes; Draw still builds its XData with the Point ID.
            cl_obmenoPoint.Attributes.obmenoXDataID = eOBMENO_XData;
            cl_obmenoPoint.Attributes.Layername = ActualLayername(cl_obmenoPointSymbol.Layername);
            cl_obmenoPoint.Attributes.Symbol = Path.GetFileName(cl_obmenoPointSymbol.PathRelative_Symbol);
            cl_obmenoPoint.Attributes.Description = ActualDescription();
            cl_obmenoPoint.Attributes.Precision = csPrecision;
            cl_obmenoPoint.Attributes.DeviceInfo = csDevice;
            cl_obmenoPoint.Attributes.WGS84 = clWGS84;
            cl_obmenoPoint.Attributes.CreatedAt = DateTime.Now;
            cl_obmenoPoint.Attributes.LastChangedAt = DateTime.Now;

            return cl_obmenoPoint;
        }

      public CL_obmenoPoint GetNew_obmenoPoint_WithSymbolColor(Point3D clPoint,CL_obmenoPointSymbol cl_obmenoPointSymbol,
        string csPrecision, string csDevice, WGS84Point clWGS84, eOBMENO_XDataID eOBMENO_XData, System.Drawing.Color symbolColor)
      {
        CL_obmenoPoint cl_obmenoPoint = new CL_obmenoPoint(clPoint);
        cl_obmenoPoint.Attributes.PointNo = this.NewPointNo;
        cl_obmenoPoint.Attributes.Code = cl_obmenoPointSymbol.Code;
        cl_obmenoPoint.Attributes.Scale = cl_obmenoPointSymbol.Scale;
        cl_obmenoPoint.Attributes.obmenoXDataID = eOBMENO_XData;
        cl_obmenoPoint.Attributes.Layername = ActualLayername(cl_obmenoPointSymbol.Layername);
        cl_obmenoPoint.Attributes.Symbol = Path.GetFileName(cl_obmenoPointSymbol.PathRelative_Symbol);
        cl_obmenoPoint.Attributes.SymbolColorValueR = symbolColor.R;
        cl_obmenoPoint.Attributes.SymbolColorValueG = symbolColor.G;
        cl_obmenoPoint.Attributes.SymbolColorValueB = symbolColor.B;
        cl_obmenoPoint.Attributes.Description = ActualDescription();
        cl_obmenoPoint.Attributes.Precision = csPrecision;
        cl_obmenoPoint.Attributes.DeviceInfo = csDevice;
        cl_obmenoPoint.Attributes.WGS84 = clWGS84;
        cl_obmenoPoint.Attributes.CreatedAt = DateTime.Now;
        cl_obmenoPoint.Attributes.LastChangedAt = DateTime.Now;
        return cl_obmenoPoint;
      }

      private CL_obmenoPoint GetNew_obmenoPoint(Point3D clPoint, CL_obmenoPointSymbol cl_obmenoPointSymbol, string csPrecision, 
        string csDevice, eOBMENO_XDataID eOBMENO_XData)
        {
            CL_obmenoPoint cl_obmenoPoint = new CL_obmenoPoint(clPoint);
            cl_obmenoPoint.Attributes.PointNo = this.NewPointNo;
            cl_obmenoPoint.Attributes.Code = cl_obmenoPointSymbol.Code;
            cl_obmenoPoint.Attributes.Scale = cl_obmenoPointSymbol.Scale;
            cl_obmenoPoint.Attributes.obmenoXDataID = eOBMENO_XData;
            cl_obmenoPoint.Attributes.Layername = ActualLayername(cl_obmenoPointSymbol.Layername);
            cl_obmenoPoint.Attributes.Symbol = Path.GetFileName(cl_obmenoPointSymbol.PathRelative_Symbol);
            cl_obmenoPoint.Attributes.Description = ActualDescription();
            cl_obmenoPoint.Attributes.Precision = csPrecision;
            cl_obmenoPoint.Attributes.DeviceInfo = csDevice;
            // This overload has no WGS84 parameter and stores a new default WGS84Point.
            cl_obmenoPoint.Attributes.WGS84 = new WGS84Point();//no WGS84 available
            cl_obmenoPoint.Attributes.CreatedAt = DateTime.Now;
            cl_obmenoPoint.Attributes.LastChangedAt = DateTime.Now;
            return cl_obmenoPoint;
        }

        #region =========================================
        public bool Contains(string csNewPointNo)
        {
            // True if the number was issued by NewPointNo, registered by AddPointNo or written by
            // the container's Draw.
            return this.m_UsedPointNo.Contains(csNewPointNo);
        }
        public void AddPointNo(string csNewPointNo)
        {
            if (!this.m_UsedPointNo.Contains(csNewPointNo))
                this.m_UsedPointNo.Add(csNewPointNo);
        }
        public void RemovePointNo(string csPointNo)
        {
            // Removes only the first matching entry. The counters never go back, so NewPointNo
            // does not issue a freed lower number again.
            this.m_UsedPointNo.Remove(csPointNo);
        }
        public void RemovePointNo(CL_obmenoPoint clObmenoPoint)
        {
            // Uses the point's current PointNo; if it was changed after registration, the old
            // number stays in the list.
            this.m_UsedPointNo.Remove(clObmenoPoint.Attributes.PointNo);
        }
        #endregion
    }//CL_obmenoPointManager
    // ********************************************************************************************

    class CL_CSV_PointKooShort
    {
        /// <summary>
        /// LINQtoCSV maps columns by FieldIndex: code, then X, Y and Z.
        /// </summary>
        [LINQtoCSV.CsvColumn(FieldIndex = 1)]
        public string code { get; set; }
        [LINQtoCSV.CsvColumn(FieldIndex = 2)]
        public double pX { get; set; }
        [LINQtoCSV.CsvColumn(FieldIndex = 3)]
        public double pY { get; set; }
        [LINQtoCSV.CsvColumn(FieldIndex = 4)]
        public double pZ { get; set; }
    }
    class CL_CSV_PointKooLong
    {
        [LINQtoCSV.CsvColumn(FieldIndex = 1)]
        public string code { get; set; }
        [LINQtoCSV.CsvColumn(FieldIndex = 2)]
        public double pX { get; set; }
        [LINQtoCSV.CsvColumn(FieldIndex = 3)]
        public double pY { get; set; }
        [LINQtoCSV.CsvColumn(FieldIndex = 4)]
        public double pZ { get; set; }
        /// <summary>
        /// The long form adds the layer as a fifth column after the same four as the short form.
        /// </summary>
        [LINQtoCSV.CsvColumn(FieldIndex = 5)]
        public string layer { get; set; }
    }
}//obmeno.PaL
