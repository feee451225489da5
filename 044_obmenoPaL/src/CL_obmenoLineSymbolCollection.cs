/*
 * Holds a table of line symbols, each filed under a button-style key and giving width, layer,
 * linetype and colour, and draws VectorDraw polylines in a chosen symbol's style. DefineStandard
 * or DefineStandard_Navi fills the built-in table and sets DefaultSymbol; a call to one of them
 * must come before any drawing or lookup that can fall back to the default.
 * LoadUserSymbolTableFromFile can add a second table, UserSymbolTable, read from a
 * semicolon-separated file, and every GetItem lookup searches that user table first and this one
 * second. Draw and DrawStandard resolve a symbol and pass its values, plus XData for the
 * application and theme, to CL_aldenorVDRAW.CreatePolyline3D. SaveLineTableToFile writes this
 * table's own entries back out as semicolon-separated rows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Color = System.Drawing.Color;

using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Constants;

using aldenor.VDRAW;
using LINQtoCSV;
using aldenor.GEO;
using aldenor.GEO.aldenorTools;
using System.IO;
using obmeno.Util;


namespace obmeno.PaL
{
    /// <summary>
    /// A built-in symbol table, with an optional user table that takes precedence over it in the
    /// lookups.
    /// </summary>
    public class CL_obmenoLineSymbolCollection
    {
        /// <summary> Standard Symbol </summary>
        public CL_obmenoLineSymbol DefaultSymbol { get; set; }
        /// <summary> Root Path to Symbol - Library </summary>
        public string RootPath { get; set; }
        /// <summary>
        /// Maps a button-style key to its symbol; LoadUserSymbolTableFromFile fills the user table
        /// through this field directly, which is why it is internal.
        /// </summary>
        internal Dictionary<string, CL_obmenoLineSymbol> m_Items = new Dictionary<string, CL_obmenoLineSymbol>();
        /// <summary> In der Regel existiert eine Software-eigene LineSymbol Tabelle. User haben die Möglichkeit, diese zu ändern bzw. eigene hinzuzufügen </summary>
        public CL_obmenoLineSymbolCollection UserSymbolTable = null;

        /// <summary> Konstruktor für obmeno.PaL.CL_obmenoLineSymbolCollection </summary>
        public CL_obmenoLineSymbolCollection()
        {

        }

        /// <summary>
        /// Clears the table first, so each call replaces the entries instead of adding to them.
        /// </summary>
        public void DefineStandard()
        {
            m_Items.Clear();
            // The entries built from colour names get their colour from Color.FromName; their
            // linetype "Solid" is stored as "SOLID" by the constructor.
            m_Items.Add("button_Line01", new CL_obmenoLineSymbol("SolidGreen", 0.05, "Solid", "OBMENO_LinesGreen", "Green", this));
            m_Items.Add("button_Line02", new CL_obmenoLineSymbol("SolidBlue", 0.05, "Solid", "OBMENO_LinesBlue", "Blue", this));
            m_Items.Add("button_Line03", new CL_obmenoLineSymbol("SolidMagenta", 0.05, "Solid", "OBMENO_LinesMagenta", "Magenta", this));
            m_Items.Add("button_Line04", new CL_obmenoLineSymbol("SolidRed", 0.05, "Solid", "OBMENO_LinesRed", "Red", this));

            // These entries pass an int, so the ARGB constructor is used and Colorname becomes the
            // resulting Color.Name. The codes "SolidRed", "SolidBlue" and others occur under both
            // key families, so a code lookup returns whichever of them the enumeration reaches
            // first.
            m_Items.Add("button_Line_01", new CL_obmenoLineSymbol("SolidBlack", 0.05, "Solid", "OBMENO_LinesBlack", -16777216, this));
            m_Items.Add("button_Line_02", new CL_obmenoLineSymbol("SolidRed", 0.05, "Solid", "OBMENO_LinesRed", -65536, this));
            m_Items.Add("button_Line_03", new CL_obmenoLineSymbol("SolidBlue", 0.05, "Solid", "OBMENO_LinesBlue", -16776961, this));
            m_Items.Add("button_Line_04", new CL_obmenoLineSymbol("SolidGreen", 0.05, "Solid", "OBMENO_LinesGreen", -16711936, this));
            m_Items.Add("button_Line_05", new CL_obmenoLineSymbol("SolidMagenta", 0.05, "Solid", "OBMENO_LinesMagenta", -65281, this));
            m_Items.Add("button_Line_06", new CL_obmenoLineSymbol("SolidOrange", 0.05, "Solid", "OBMENO_LinesOrange", -32768, this));
            m_Items.Add("button_Line_07", new CL_obmenoLineSymbol("SolidTürkis", 0.05, "Solid", "OBMENO_LinesTürkis", -16711681, this));
            m_Items.Add("button_Line_08", new CL_obmenoLineSymbol("SolidYellow", 0.05, "Solid", "OBMENO_LinesYellow", -256, this));
            m_Items.Add("button_Line_09", new CL_obmenoLineSymbol("SolidLightGreen", 0.05, "Solid", "OBMENO_LinesLightGreen", -16711808, this));

            // The fallback returned by GetItem and used by DrawStandard; it is not stored in
            // m_Items, so a search by its code does not find it.
            DefaultSymbol = new CL_obmenoLineSymbol("LineDefault", 0.05, "Solid", "OBMENO_LinesDefault", "Black", this);
        }

        /// <summary>
        /// Replaces the whole table with a smaller set of four keys, clearing the entries made by
        /// DefineStandard.
        /// </summary>
        public void DefineStandard_Navi()
        {
            m_Items.Clear();
            m_Items.Add("BUT_RingGruen", new CL_obmenoLineSymbol("SolidGreen", 0.05, "Solid", "OBMENO_LinesGreen", "Green", this));
            m_Items.Add("BUT_RingOrange", new CL_obmenoLineSymbol("SolidBlue", 0.05, "Solid", "OBMENO_LinesBlue", "Blue", this));
            m_Items.Add("BUT_RingMagenta", new CL_obmenoLineSymbol("SolidMagenta", 0.05, "Solid", "OBMENO_LinesMagenta", "Magenta", this));
            m_Items.Add("BUT_Gulli", new CL_obmenoLineSymbol("SolidRed", 0.05, "Solid", "OBMENO_LinesRed", "Red", this));

            DefaultSymbol = new CL_obmenoLineSymbol("LineDefault", 0.05, "Solid", "OBMENO_LinesDefault", "Black", this);
        }

        /// <summary>
        /// Exposes the live dictionary, not a copy, so callers can add or remove entries directly.
        /// </summary>
        public Dictionary<string, obmeno.PaL.CL_obmenoLineSymbol> Entries { get { return m_Items; } }

        /// <summary>
        /// True only when a user table has been assigned and holds at least one entry. A loaded
        /// file with no usable rows therefore counts as absent, and lookups use this table and its
        /// own DefaultSymbol.
        /// </summary>
        public bool UserSymbolTableExists
        {
            get
            {
                if (UserSymbolTable != null)
                {
                    if (UserSymbolTable.Entries.Count > 0)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Holt ein Symbol aus der Tabelle bzw. null, wenn diese nicht vorhanden ist.
        /// </summary>
        /// <param name="csCode">Name des Codes</param>
        /// <returns>Linien-Symbol oder Nothing, wenn es ein solches Eintrag nicht gibt.</returns>
        private CL_obmenoLineSymbol GetItemOrNull(string csCode)
        {
            // Walks the entries in enumeration order and returns the first one whose Code or whose
            // key equals csCode, compared case-sensitively; returns null if none matches.
            CL_obmenoLineSymbol clLineReturn = null;

            foreach (var mydic in m_Items)
            {
                // Both tests run for each entry before moving to the next, so an earlier entry
                // matched by key wins over a later entry matched by Code.
                if (mydic.Value.Code.Equals(csCode))
                {
                    clLineReturn = mydic.Value;
                    break;
                }
                else if (mydic.Key.Equals(csCode))
                {
                    clLineReturn = mydic.Value;
                    break;
                }
            }
            return clLineReturn;
        }

        /// <summary>
        /// Holt ein Symbol aus der Tabelle. Wenn es nicht vorhanden ist, wird das Standardsymbol zurückgeliefert.
        /// </summary>
        /// <param name="csCode">Code id für ein Symbol</param>
        /// <param name="clLineSymbol">die Methode beschreibt das eventuell existierende Symbol</param>
        /// <returns>true, wenn das Symbol vorhanden ist</returns>
        public bool GetItem(string csCode, out CL_obmenoLineSymbol clLineSymbol)
        {
            // Two passes: the user table is searched first, so a user row with the same code
            // overrides the built-in entry.
            clLineSymbol = null;
            if (UserSymbolTableExists)
            {
                clLineSymbol = UserSymbolTable.GetItemOrNull(csCode);
            }
            // Reached when there is no user table or it has no match.
            if (clLineSymbol == null)
                clLineSymbol = GetItemOrNull(csCode);

            // On a miss the out value is set to the default anyway, so callers get a usable symbol
            // along with false.
            if (clLineSymbol != null)
                return true;
            else
            {
                // The fallback default comes from the user table whenever it exists; that default
                // is taken from this table by LoadUserSymbolTableFromFile.
                if (UserSymbolTableExists)
                    clLineSymbol = UserSymbolTable.DefaultSymbol;
                else
                    clLineSymbol = DefaultSymbol;
                return false;
            }
        }
        /// <summary>
        /// Holt ein Symbol aus der Tabelle. Wenn es nicht vorhanden ist, wird das Standardsymbol zurückgeliefert.
        /// </summary>
        /// <param name="csCode">Code id für ein Symbol</param>
        /// <returns>das Symbol bzw. das Standardsymbol</returns>
        public CL_obmenoLineSymbol GetItem(string csCode)
        {
            // Same search order and fallback as the out overload, but it gives no sign of whether
            // the default was substituted. It returns null only when DefaultSymbol is unset.
            CL_obmenoLineSymbol clLineSymbol = null;
            if (UserSymbolTableExists)
            {
                clLineSymbol = UserSymbolTable.GetItemOrNull(csCode);
            }
            if (clLineSymbol == null)
                clLineSymbol = GetItemOrNull(csCode);

            if (clLineSymbol != null)
                return clLineSymbol;
            else
            {
                if (UserSymbolTableExists)
                    clLineSymbol = UserSymbolTable.DefaultSymbol;
                else
                    clLineSymbol = DefaultSymbol;
                return clLineSymbol;
            }
        }
        /// <summary>
        /// Holt ein Symbol aus der Tabelle bzw. null, wenn diese nicht vorhanden ist.
        /// </summary>
        /// <param name="csSysmbol">Name des Symbols</param>
        /// <returns>Linien-Symbol oder Nothing, wenn es ein solches Eintrag nicht gibt.</returns>
        private CL_obmenoLineSymbol GetItemOrNull_Symbol(string csSysmbol)
        {
            // Matches on the Symbol property only, case-sensitively. Entries from DefineStandard
            // have an empty Symbol, while rows loaded from a file have Symbol equal to their code,
            // so in practice only user rows match a non-empty name.
            CL_obmenoLineSymbol symbol = null;

            foreach (var mydic in m_Items)
            {
                if (mydic.Value.Symbol.Equals(csSysmbol))
                {
                    symbol = mydic.Value;
                    break;
                }
            }
            return symbol;
        }
        /// <summary>
        /// Holt ein Symbol aus der Tabelle. Wenn es nicht vorhanden ist, wird das Standardsymbol zurückgeliefert.
        /// </summary>
        /// <param name="csSymbol">Symbol id</param>
        /// <param name="clLineSymbol">die Methode beschreibt das eventuell existierende Symbol</param>
        /// <returns>true, wenn das Symbol vorhanden ist</returns>
        public bool GetItem_Symbol(string csSymbol, out CL_obmenoLineSymbol clLineSymbol)
        {
            // Same user-first search and default fallback as GetItem, but by Symbol instead of
            // Code or key.
            clLineSymbol = null;
            if (UserSymbolTableExists)
            {
                clLineSymbol = UserSymbolTable.GetItemOrNull_Symbol(csSymbol);
            }
            if (clLineSymbol == null)
                clLineSymbol = GetItemOrNull_Symbol(csSymbol);

            if (clLineSymbol != null)
                return true;
            else
            {
                if (UserSymbolTableExists)
                    clLineSymbol = UserSymbolTable.DefaultSymbol;
                else
                    clLineSymbol = DefaultSymbol;
                return false;
            }
        }
        /// <summary>
        /// Holt ein Symbol aus der Tabelle. Wenn es nicht vorhanden ist, wird das Standardsymbol zurückgeliefert.
        /// </summary>
        /// <param name="csSymbol">Symbol id</param>
        /// <returns>das Symbol bzw. das Standardsymbol</returns>
        [System.Obsolete]
        public CL_obmenoLineSymbol GetItem_Symbol(string csSymbol)
        {
            // Same result as the out overload without the found flag.
            CL_obmenoLineSymbol clLineSymbol = null;
            if (UserSymbolTableExists)
            {
                clLineSymbol = UserSymbolTable.GetItemOrNull_Symbol(csSymbol);
            }
            if (clLineSymbol == null)
                clLineSymbol = GetItemOrNull_Symbol(csSymbol);

            if (clLineSymbol != null)
                return clLineSymbol;
            else
            {
                if (UserSymbolTableExists)
                    clLineSymbol = UserSymbolTable.DefaultSymbol;
                else
                    clLineSymbol = DefaultSymbol;
                return clLineSymbol;
            }
        }
        /// <summary>
        /// Does no lookup at all: it builds a new symbol from the arguments with an ARGB colour and
        /// no owning collection.
        /// </summary>
        public CL_obmenoLineSymbol GetItem_Symbol(string csCode, double dWidth, string csLineType, string csLayer, int nColor)
        {
            return new CL_obmenoLineSymbol(csCode, dWidth, csLineType, csLayer, nColor, null);
        }
        /// <summary> Sucht in der kompletten Symboltable nach einem Namen </summary>
        /// <param name="csButton"></param>
        /// <returns></returns>
        public CL_obmenoLineSymbol GetSymbolByButton(string csButton)
        {
            // Searches by key only, with the opposite precedence to GetItem: this table first,
            // then the user table. It returns null on a miss instead of the default.
            bool bIsFound = false;
            CL_obmenoLineSymbol clLineSymbol = null;
            foreach (KeyValuePair<string, CL_obmenoLineSymbol> symbol in m_Items)
            { 
                if (symbol.Key.Equals(csButton))
                {
                    clLineSymbol = symbol.Value;
                    bIsFound = true;
                    break;
                }
            }
            // The user table is only consulted when it has entries and this table has no such key.
            if (UserSymbolTableExists && !bIsFound)
            {
                foreach (KeyValuePair<string, CL_obmenoLineSymbol> symbol in UserSymbolTable.m_Items)
                {
                    if (symbol.Key.Equals(csButton))
                    {
                        clLineSymbol = symbol.Value;
                        bIsFound = true;
                        break;
                    }
                }
            }
            return clLineSymbol;
        }
        /// <summary>
        /// Builds the XData attached to each drawn polyline from the application name, theme and
        /// the enum value as an int.
        /// </summary>
        internal CL_aldenorXData Get_XData(string csApplicationName, string csTheme, eOBMENO_XDataID eXDataID)
        {
            return new CL_aldenorXData(csApplicationName, csTheme, (int)eXDataID);
        }

        /// <summary>
        /// Resolves the symbol through GetItem, so an unknown code is drawn with the default
        /// symbol's width, layer and colour.
        /// </summary>
        public vdHandle Draw(vdDocument m_vdDocument, PolyLine3D clPolyLine, string csCode, bool bIsArea, string csApplicationName, string csTheme)
        {
            vdHandle vdLine = null;
            CL_obmenoLineSymbol clLineSymbol = this.GetItem(csCode);
            CL_aldenorXData XData = Get_XData(csApplicationName, csTheme, eOBMENO_XDataID.Line);
            // An area is drawn with solid fill; otherwise the overload without a fill mode is
            // used. Both take the symbol's width, layer and colour.
            if (bIsArea == true)
                vdLine = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, clPolyLine, VdConstFill.VdFillModeSolid, clLineSymbol.Width, clLineSymbol.Layername, clLineSymbol.aldenorColor.SysColor, XData);
            else
                vdLine = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, clPolyLine, clLineSymbol.Width, clLineSymbol.Layername, clLineSymbol.aldenorColor.SysColor, XData);

            return vdLine;
        }
        /// <summary>
        /// Like the previous Draw, but a non-blank csLayername replaces the symbol's layer.
        /// </summary>
        public vdHandle Draw(vdDocument m_vdDocument, PolyLine3D clPolyLine, string csCode, bool bIsArea, string csLayername, string csApplicationName, string csTheme)
        {
            vdHandle vdLine = null;
            CL_obmenoLineSymbol clLineSymbol = this.GetItem(csCode);
            // Null, empty or whitespace-only layer names fall back to the symbol's layer.
            string csLaynerName = string.IsNullOrWhiteSpace(csLayername) ? clLineSymbol.Layername : csLayername;
            CL_aldenorXData XData = Get_XData(csApplicationName, csTheme, eOBMENO_XDataID.Line);
            if (bIsArea == true)
                vdLine = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, clPolyLine, VdConstFill.VdFillModeSolid, clLineSymbol.Width, csLaynerName, clLineSymbol.aldenorColor.SysColor, XData);
            else
                vdLine = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, clPolyLine, clLineSymbol.Width, csLaynerName, clLineSymbol.aldenorColor.SysColor, XData);

            return vdLine;
        }
        /// <summary>
        /// Takes the linetype and its scale from the caller instead of the symbol's Linetype, and
        /// passes both on to CreatePolyline3D.
        /// </summary>
        public vdHandle Draw(vdDocument m_vdDocument, PolyLine3D clPolyLine, string csCode, bool bIsArea, string csLayername, string csLineTyp, double doTypeScale, string csApplicationName, string csTheme)
        {
            vdHandle vdLine = null;
            CL_obmenoLineSymbol clLineSymbol = this.GetItem(csCode);
            string csLaynerName = string.IsNullOrWhiteSpace(csLayername) ? clLineSymbol.Layername : csLayername;
            CL_aldenorXData XData = Get_XData(csApplicationName, csTheme, eOBMENO_XDataID.Line);
            if (bIsArea == true)
                vdLine = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, clPolyLine, VdConstFill.VdFillModeSolid, clLineSymbol.Width, csLaynerName, clLineSymbol.aldenorColor.SysColor, csLineTyp, doTypeScale, XData);
            else
                vdLine = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, clPolyLine, clLineSymbol.Width, csLaynerName, clLineSymbol.aldenorColor.SysColor, csLineTyp, doTypeScale, XData);

            return vdLine;
        }
        /// <summary>
        /// Uses this table's own DefaultSymbol directly, without consulting the user table or a
        /// code.
        /// </summary>
        public vdHandle DrawStandard(vdDocument m_vdDocument, PolyLine3D clPolyLine, bool bIsArea, string csApplicationName, string csTheme)
        {
            vdHandle vdLine = null;
            CL_aldenorXData XData = Get_XData(csApplicationName, csTheme, eOBMENO_XDataID.Line);
            if (bIsArea == true)
                vdLine = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, clPolyLine, VdConstFill.VdFillModeSolid, DefaultSymbol.Width, DefaultSymbol.Layername, DefaultSymbol.aldenorColor.SysColor, XData);
            else
                vdLine = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, clPolyLine, DefaultSymbol.Width, DefaultSymbol.Layername, DefaultSymbol.aldenorColor.SysColor, XData);

            return vdLine;
        }
        /// <summary>
        /// Same as the other DrawStandard, except that a non-blank csLayername overrides the
        /// default layer.
        /// </summary>
        public vdHandle DrawStandard(vdDocument m_vdDocument, PolyLine3D clPolyLine, bool bIsArea, string csLayername, string csApplicationName, string csTheme)
        {
            string csLaynerName = string.IsNullOrWhiteSpace(csLayername) ? DefaultSymbol.Layername : csLayername;
            vdHandle vdLine = null;
            CL_aldenorXData XData = Get_XData(csApplicationName, csTheme, eOBMENO_XDataID.Line);
            if (bIsArea == true)
                vdLine = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, clPolyLine, VdConstFill.VdFillModeSolid, DefaultSymbol.Width, csLaynerName, DefaultSymbol.aldenorColor.SysColor, XData);
            else
                vdLine = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, clPolyLine, DefaultSymbol.Width, csLaynerName, DefaultSymbol.aldenorColor.SysColor, XData);

            return vdLine;
        }
        #region Benutzerdefinierte Points		

        /// <summary>
        /// Liest die Symboltabelle ein. Das Format wird in dem Pfad und Namen angegeben.
        /// </summary>
        /// <param name="csLineSymbolFile">Die Datei mit dem vollen Pfad und Namen</param>
        public void LoadUserSymbolTableFromFile(string csLineSymbolFile, string _RootPath)
        {
            string csLine = string.Empty;
            string[] values = null;
            // The en-US culture makes the width column parse with a dot as the decimal separator,
            // so "0.25" reads as 0.25.
            IFormatProvider provider = CultureInfo.GetCultureInfo("en-US"); // decimal = .
            int nIndex = 1;
            bool bIsRootDefined = false;
            // The user table is replaced before the file is opened. If the file cannot be opened
            // or reading fails, the new table stays empty or holds only the rows read so far.
            UserSymbolTable = new CL_obmenoLineSymbolCollection();
            // The user table shares this table's default object, so GetItem falls back to the same
            // symbol whichever table is used.
            UserSymbolTable.DefaultSymbol = DefaultSymbol;
            UserSymbolTable.Entries.Clear();
            using (StreamReader sr = new StreamReader(csLineSymbolFile))
            {
                while ((csLine = sr.ReadLine()) != null)
                {
                    // Lines beginning with "/" are treated as comments: they set no root path and
                    // use up no index.
                    if (csLine.StartsWith("/"))
                    {
                        continue;
                    }

                    // Runs only once, on the first non-comment line.
                    if (!bIsRootDefined)
                    {
                        // With no root path given, the first non-comment line, trimmed and
                        // stripped of quotes, becomes RootPath. Since nIndex starts at 1, that
                        // test always holds on this first pass. The same line is still split below
                        // and becomes a row if it has 5 or 6 fields.
                        if (_RootPath == null && nIndex == 1)
                            UserSymbolTable.RootPath = csLine.Trim().Trim(new char[] { '"' });
                        else
                            UserSymbolTable.RootPath = _RootPath;

                        bIsRootDefined = true;
                    }

                    // Splitting on ";" keeps quotes as part of each field, so each value is
                    // trimmed and stripped of surrounding double quotes. A line with any other
                    // field count is skipped without using up an index.
                    values = csLine.Split(new char[] { ';' });
                    string csSymbol = string.Empty;
                    double dWidth = 0.0;
                    string csLineType = string.Empty;
                    string csLayer = string.Empty;
                    string csColor = string.Empty;
                    string csPath = string.Empty;
                    // Five fields are code, linetype, width, layer and colour. For example,
                    // "Name;Dashed;0.25;L1;Blue" gives Width 0.25, Linetype "DASHED" and an empty
                    // picture path.
                    if (values.Length == 5)
                    {
                        csSymbol = values[0].Trim().Trim(new char[] { '"' });
                        dWidth = 0.0;
                        csLineType = values[1].Trim().Trim(new char[] { '"' });
                        // A width that does not parse becomes 0 instead of aborting the load.
                        if (!Double.TryParse(values[2].Trim(), NumberStyles.Float, provider, out dWidth))
                            dWidth = 0.0;
                        csLayer = values[3].Trim().Trim(new char[] { '"' });
                        csColor = values[4].Trim().Trim(new char[] { '"' });
                    }
                    else if (values.Length == 6)
                    {
                        csSymbol = values[0].Trim().Trim(new char[] { '"' });
                        dWidth = 0.0;
                        csLineType = values[1].Trim().Trim(new char[] { '"' });
                        if (!Double.TryParse(values[2].Trim(), NumberStyles.Float, provider, out dWidth))
                            dWidth = 0.0;
                        csLayer = values[3].Trim().Trim(new char[] { '"' });
                        csColor = values[4].Trim().Trim(new char[] { '"' });
                        // The sixth field is the picture path relative to RootPath, used by
                        // FullFileName_Pic.
                        csPath = values[5].Trim().Trim(new char[] { '"' });
                    }
                    else
                        continue;

                    // The code also serves as Symbol, which lets GetItem_Symbol find user rows. A
                    // colour containing "#" is parsed as HTML notation, otherwise as a colour
                    // name.
                    var item = new CL_obmenoLineSymbol(csSymbol, dWidth, csLineType, csLayer, csColor, UserSymbolTable, csSymbol, csPath);

                    // Builds the key from nIndex / 9 and the remainder. Index 1 gives
                    // "button_Line_User01", index 9 gives quotient 1 and remainder 0, so
                    // "button_Line_User10", and index 10 gives "button_Line_User11".
                    int nPerline = (nIndex / 9);
                    string csButton = string.Empty;
                    if (nPerline > 0)
                        csButton = "button_Line_User" + nPerline + (nIndex - 9 * nPerline);
                    else
                        csButton = "button_Line_User" + nPerline + nIndex;

                    // Dictionary.Add throws on a duplicate key, which would end the load partway.
                    UserSymbolTable.m_Items.Add(csButton, item);
                    nIndex++;
                }
                sr.Close();
            }
        }
        /// <summary>
        /// Liest die Symboltabelle ein. Das Format wird in dem Pfad und Namen angegeben.
        /// </summary>
        /// <param name="csUserLineSymbolFile">Die Datei mit dem vollen Pfad und Namen</param>
        public void LoadUserSymbolTableFromFile(string csUserLineSymbolFile)
        {
            LoadUserSymbolTableFromFile(csUserLineSymbolFile, null);
        }
        /// <summary>
        /// Writes only this table's own entries, not the user table's, and returns false for a
        /// blank path or when writing fails.
        /// </summary>
        public bool SaveLineTableToFile(string FilePath)
        {
            if (string.IsNullOrWhiteSpace(FilePath))
                return false;

            var outList = new List<CL_CSV_LineSymbolTableOut>();
            string CSVString = string.Empty;

            // No header, ";" as separator, and only properties marked with CsvColumn, ordered by
            // FieldIndex. This gives the same six-field layout that LoadUserSymbolTableFromFile
            // reads. No root path line is written, so reading the file back without a root path
            // takes the first row as the root path as well.
            var FD = new CsvFileDescription
            {
                SeparatorChar = ';',
                FirstLineHasColumnNames = false,
                EnforceCsvColumnAttribute = true,
                FileCultureInfo = new CultureInfo("en-US")
            };

            // Color is written as the stored Colorname; for entries built from an ARGB value, that
            // is the name System.Drawing gave the colour.
            foreach (var line in m_Items)
            {
                outList.Add(new CL_CSV_LineSymbolTableOut
                {
                    Code = line.Value.Code, 
                    LineTyp = line.Value.Linetype, 
                    Width = line.Value.Width, 
                    Layer = line.Value.Layername,
                    Color = line.Value.Colorname, 
                    Path = line.Value.PathRelative_Pic
                });
            }

            // Any exception from the CSV write is caught here, logged and reported as false, so
            // callers must check the return value.
            try
            {
                var cc = new CsvContext();
                cc.Write(outList, FilePath, FD);

            }
            catch
            {
                Logger.writeToLogFile("Codes to CSV Konvertierung fehlgeschlagen");
                return false;
            }

            return true;

        }
        #endregion


    }
}
