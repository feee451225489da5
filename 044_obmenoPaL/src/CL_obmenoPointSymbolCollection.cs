/*
 * Keeps a table of point symbols, each a drawing-block file with a code, scale and layer, keyed by
 * a button name, and inserts them as blocks into a VectorDraw document. DefineStandard or
 * DefineStandard_Navi fills the table and sets RootPath and DefaultSymbol; one of them has to run
 * before the path and Draw members are used, because both values start out null. An optional
 * UserSymbolTable is a second instance read from a semicolon-separated file. It is searched before
 * this table for lookups by code or by symbol file name, but after it for lookups by button key.
 * Code and file-name lookups fall back to a default symbol instead of returning null, and the Draw
 * overloads turn a code into a symbol, then into a file under RootPath, and insert it with
 * extended data attached.
 */
using aldenor.GEO;
using aldenor.VDRAW;
using LINQtoCSV;
using obmeno.Util;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using VectorDraw.Professional.vdObjects;


namespace obmeno.PaL
{
    public class CL_obmenoPointSymbolCollection
    {

        /// <summary>
        /// Base directory that relative symbol paths are combined with; it stays null until
        /// DefineStandard, DefineStandard_Navi or the loader sets it, and Path.Combine throws on a
        /// null root.
        /// </summary>
        public  string RootPath
        { get; set; }
        /// <summary>
        /// Symbol handed out when a lookup fails; only the two DefineStandard methods set it, so a
        /// table built by LoadUserSymbolTableFromFile keeps it null.
        /// </summary>
        public CL_obmenoPointSymbol DefaultSymbol { get; set; }
        /// <summary>
        /// Keyed by button name, not by symbol code; codes repeat across keys, which is why code
        /// lookups scan the values instead of indexing.
        /// </summary>
        internal Dictionary<string, CL_obmenoPointSymbol> m_Items = new Dictionary<string, CL_obmenoPointSymbol>();

        /// <summary>
        /// Filled by LoadUserSymbolTableFromFile; it only takes part in lookups while
        /// UserSymbolTableExists is true.
        /// </summary>
        public CL_obmenoPointSymbolCollection UserSymbolTable = null;
        #region main

        public CL_obmenoPointSymbolCollection()
        { }
        /// <summary>
        /// Replaces the whole table with 69 built-in entries plus the default symbol, each symbol
        /// getting this collection as its owner. Keys must stay unique because Dictionary.Add
        /// throws on a repeated key, but codes may repeat: 'RingGreen' sits under button_pkt01 and
        /// BUT_RingGruen with PS_greenRing.vdcl and under button_pkt_Ring04 with
        /// PS_Ring_Green.vdcl, so a code lookup returns whichever the scan meets first.
        /// </summary>
        public void DefineStandard(string csRootPath)
        {
            RootPath = csRootPath;

            m_Items.Clear();
            m_Items.Add("button_pkt01", new CL_obmenoPointSymbol("RingGreen", "SystemDrawings\\PS_greenRing.vdcl", 0.25, "OBMENO_PointsRingGreen",this));
            m_Items.Add("button_pkt02", new CL_obmenoPointSymbol("RingOrange", "SystemDrawings\\PS_orangeRing.vdcl", 0.25, "OBMENO_PointsRingOrange",this));
            m_Items.Add("button_pkt03", new CL_obmenoPointSymbol("RingMagenta", "SystemDrawings\\PS_magentaRing.vdcl", 0.25, "OBMENO_PointsRingMagenta",this));
            m_Items.Add("button_pkt04", new CL_obmenoPointSymbol("Gully", "SystemDrawings\\PS_gulli.vdcl", 0.5, "OBMENO_PointsGully",this));
            m_Items.Add("button_pkt05", new CL_obmenoPointSymbol("CrossBlue", "SystemDrawings\\PS_blueKreisKreuz100_0.3.vdcl", 0.5, "OBMENO_PointsCrossBlue",this));
            m_Items.Add("button_pkt06", new CL_obmenoPointSymbol("CrossGreen", "SystemDrawings\\PS_greenKreisKreuz100_0.3.vdcl", 0.5, "OBMENO_PointsCrossGreen",this));
            m_Items.Add("button_pkt07", new CL_obmenoPointSymbol("CrossMagenta", "SystemDrawings\\PS_magentaKreisKreuz100_0.3.vdcl", 0.5, "OBMENO_PointsCrossMagenta",this));
            m_Items.Add("button_pktDGM", new CL_obmenoPointSymbol("DGM", "SystemDrawings\\PS_DGM.vdcl", 0.5, "OBMENO_PointsDGM",this));

            m_Items.Add("button_pkt_Ring01", new CL_obmenoPointSymbol("RingBlack", "SystemDrawings\\PS_Ring_Black.vdcl", 0.25, "OBMENO_PointsRingBlack", this));
            m_Items.Add("button_pkt_Ring02", new CL_obmenoPointSymbol("RingRed", "SystemDrawings\\PS_Ring_Red.vdcl", 0.25, "OBMENO_PointsRingRed", this));
            m_Items.Add("button_pkt_Ring03", new CL_obmenoPointSymbol("RingBlue", "SystemDrawings\\PS_Ring_Blue.vdcl", 0.25, "OBMENO_PointsRingBlue", this));
            // Shares code 'RingGreen' with button_pkt01 but points to another file, so
            // GetItem("RingGreen") can reach only one of the two.
            m_Items.Add("button_pkt_Ring04", new CL_obmenoPointSymbol("RingGreen", "SystemDrawings\\PS_Ring_Green.vdcl", 0.25, "OBMENO_PointsRingGreen", this));
            m_Items.Add("button_pkt_Ring05", new CL_obmenoPointSymbol("RingMagenta", "SystemDrawings\\PS_Ring_Magenta.vdcl", 0.25, "OBMENO_PointsRingMagenta", this));
            m_Items.Add("button_pkt_Ring06", new CL_obmenoPointSymbol("RingOrange", "SystemDrawings\\PS_Ring_Orange.vdcl", 0.25, "OBMENO_PointsRingOrange", this));
            m_Items.Add("button_pkt_Ring07", new CL_obmenoPointSymbol("RingTürkis", "SystemDrawings\\PS_Ring_Türkis.vdcl", 0.25, "OBMENO_PointsRingTürkis", this));
            m_Items.Add("button_pkt_Ring08", new CL_obmenoPointSymbol("RingYellow", "SystemDrawings\\PS_Ring_Yellow.vdcl", 0.25, "OBMENO_PointsRingYellow", this));
            m_Items.Add("button_pkt_Ring09", new CL_obmenoPointSymbol("RingLightGreen", "SystemDrawings\\PS_Ring_LightGreen.vdcl", 0.25, "OBMENO_PointsRingLightGreen", this));

            m_Items.Add("button_pkt_RingCross01", new CL_obmenoPointSymbol("RingCrossBlack", "SystemDrawings\\PS_RingCross_Black.vdcl", 0.5, "OBMENO_PointsRingCrossBlack", this));
            m_Items.Add("button_pkt_RingCross02", new CL_obmenoPointSymbol("RingCrossRed", "SystemDrawings\\PS_RingCross_Red.vdcl", 0.5, "OBMENO_PointsRingCrossRed", this));
            m_Items.Add("button_pkt_RingCross03", new CL_obmenoPointSymbol("RingCrossBlue", "SystemDrawings\\PS_RingCross_Blue.vdcl", 0.5, "OBMENO_PointsRingCrossBlue", this));
            m_Items.Add("button_pkt_RingCross04", new CL_obmenoPointSymbol("RingCrossGreen", "SystemDrawings\\PS_RingCross_Green.vdcl", 0.5, "OBMENO_PointsRingCrossGreen", this));
            m_Items.Add("button_pkt_RingCross05", new CL_obmenoPointSymbol("RingCrossMagenta", "SystemDrawings\\PS_RingCross_Magenta.vdcl", 0.5, "OBMENO_PointsRingCrossMagenta", this));
            m_Items.Add("button_pkt_RingCross06", new CL_obmenoPointSymbol("RingCrossOrange", "SystemDrawings\\PS_RingCross_Orange.vdcl", 0.5, "OBMENO_PointsRingCrossOrange", this));
            m_Items.Add("button_pkt_RingCross07", new CL_obmenoPointSymbol("RingCrossTürkis", "SystemDrawings\\PS_RingCross_Türkis.vdcl", 0.5, "OBMENO_PointsRingCrossTürkis", this));
            m_Items.Add("button_pkt_RingCross08", new CL_obmenoPointSymbol("RingCrossYellow", "SystemDrawings\\PS_RingCross_Yellow.vdcl", 0.5, "OBMENO_PointsRingCrossYellow", this));
            m_Items.Add("button_pkt_RingCross09", new CL_obmenoPointSymbol("RingCrossLightGreen", "SystemDrawings\\PS_RingCross_LightGreen.vdcl", 0.5, "OBMENO_PointsRingCrossLightGreen", this));

            m_Items.Add("button_pkt_Cross01", new CL_obmenoPointSymbol("CrossBlack", "SystemDrawings\\PS_Cross_Black.vdcl", 0.25, "OBMENO_PointsCrossBlack", this));
            m_Items.Add("button_pkt_Cross02", new CL_obmenoPointSymbol("CrossRed", "SystemDrawings\\PS_Cross_Red.vdcl", 0.25, "OBMENO_PointsCrossRed", this));
            m_Items.Add("button_pkt_Cross03", new CL_obmenoPointSymbol("CrossBlue", "SystemDrawings\\PS_Cross_Blue.vdcl", 0.25, "OBMENO_PointsCrossBlue", this));
            m_Items.Add("button_pkt_Cross04", new CL_obmenoPointSymbol("CrossGreen", "SystemDrawings\\PS_Cross_Green.vdcl", 0.25, "OBMENO_PointsCrossGreen", this));
            m_Items.Add("button_pkt_Cross05", new CL_obmenoPointSymbol("CrossMagenta", "SystemDrawings\\PS_Cross_Magenta.vdcl", 0.25, "OBMENO_PointsCrossMagenta", this));
            m_Items.Add("button_pkt_Cross06", new CL_obmenoPointSymbol("CrossOrange", "SystemDrawings\\PS_Cross_Orange.vdcl", 0.25, "OBMENO_PointsCrossOrange", this));
            m_Items.Add("button_pkt_Cross07", new CL_obmenoPointSymbol("CrossTürkis", "SystemDrawings\\PS_Cross_Türkis.vdcl", 0.25, "OBMENO_PointsCrossTürkis", this));
            m_Items.Add("button_pkt_Cross08", new CL_obmenoPointSymbol("CrossYellow", "SystemDrawings\\PS_Cross_Yellow.vdcl", 0.25, "OBMENO_PointsCrossYellow", this));
            m_Items.Add("button_pkt_Cross09", new CL_obmenoPointSymbol("CrossLightGreen", "SystemDrawings\\PS_Cross_LightGreen.vdcl", 0.25, "OBMENO_PointsCrossLightGreen", this));

            m_Items.Add("button_pkt_Square01", new CL_obmenoPointSymbol("SquareBlack", "SystemDrawings\\PS_Square_Black.vdcl", 0.25, "OBMENO_PointsSquareBlack", this));
            m_Items.Add("button_pkt_Square02", new CL_obmenoPointSymbol("SquareRed", "SystemDrawings\\PS_Square_Red.vdcl", 0.25, "OBMENO_PointsSquareRed", this));
            m_Items.Add("button_pkt_Square03", new CL_obmenoPointSymbol("SquareBlue", "SystemDrawings\\PS_Square_Blue.vdcl", 0.25, "OBMENO_PointsSquareBlue", this));
            m_Items.Add("button_pkt_Square04", new CL_obmenoPointSymbol("SquareGreen", "SystemDrawings\\PS_Square_Green.vdcl", 0.25, "OBMENO_PointsSquareGreen", this));
            m_Items.Add("button_pkt_Square05", new CL_obmenoPointSymbol("SquareMagenta", "SystemDrawings\\PS_Square_Magenta.vdcl", 0.25, "OBMENO_PointsSquareMagenta", this));
            m_Items.Add("button_pkt_Square06", new CL_obmenoPointSymbol("SquareOrange", "SystemDrawings\\PS_Square_Orange.vdcl", 0.25, "OBMENO_PointsSquareOrange", this));
            m_Items.Add("button_pkt_Square07", new CL_obmenoPointSymbol("SquareTürkis", "SystemDrawings\\PS_Square_Türkis.vdcl", 0.25, "OBMENO_PointsSquareTürkis", this));
            m_Items.Add("button_pkt_Square08", new CL_obmenoPointSymbol("SquareYellow", "SystemDrawings\\PS_Square_Yellow.vdcl", 0.25, "OBMENO_PointsSquareYellow", this));
            m_Items.Add("button_pkt_Square09", new CL_obmenoPointSymbol("SquareLightGreen", "SystemDrawings\\PS_Square_LightGreen.vdcl", 0.25, "OBMENO_PointsSquareLightGreen", this));

            // All ten LFG entries share code and layer 'LFG' and differ only in file, so a lookup
            // by code reaches one of them; the rest are found by key or by file name.
            m_Items.Add("LFG_Standard", new CL_obmenoPointSymbol("LFG", "SystemDrawings\\PS_LFGMesspunkte.vdcl", 0.25, "LFG", this));
            m_Items.Add("LFG_Lightgreen", new CL_obmenoPointSymbol("LFG", "SystemDrawings\\PS_LFG_Lightgreen.vdcl", 0.25, "LFG", this));
            m_Items.Add("LFG_Magenta", new CL_obmenoPointSymbol("LFG", "SystemDrawings\\PS_LFG_Magenta.vdcl", 0.25, "LFG", this));
            m_Items.Add("LFG_Orange", new CL_obmenoPointSymbol("LFG", "SystemDrawings\\PS_LFG_Orange.vdcl", 0.25, "LFG", this));
            m_Items.Add("LFG_Red", new CL_obmenoPointSymbol("LFG", "SystemDrawings\\PS_LFG_Red.vdcl", 0.25, "LFG", this));
            m_Items.Add("LFG_Türkis", new CL_obmenoPointSymbol("LFG", "SystemDrawings\\PS_LFG_Türkis.vdcl", 0.25, "LFG", this));
            m_Items.Add("LFG_Yellow", new CL_obmenoPointSymbol("LFG", "SystemDrawings\\PS_LFG_Yellow.vdcl", 0.25, "LFG", this));
            m_Items.Add("LFG_Black", new CL_obmenoPointSymbol("LFG", "SystemDrawings\\PS_LFG_Black.vdcl", 0.25, "LFG", this));
            m_Items.Add("LFG_Blue", new CL_obmenoPointSymbol("LFG", "SystemDrawings\\PS_LFG_Blue.vdcl", 0.25, "LFG", this));
            m_Items.Add("LFG_Green", new CL_obmenoPointSymbol("LFG", "SystemDrawings\\PS_LFG_Green.vdcl", 0.25, "LFG", this));

            m_Items.Add("DgmCrossedMowerLeft", new CL_obmenoPointSymbol("DgmCrossedMowerLeft", "SystemDrawings\\PS_mower_left.vdcl", 0.25, "MelvoNoCrossed", this));
            m_Items.Add("DgmCrossedMowerRight", new CL_obmenoPointSymbol("DgmCrossedMowerRight", "SystemDrawings\\PS_mower_right.vdcl", 0.25, "MelvoNoCrossed", this));

            // These repeat the button_pkt01 to 07 symbols under other keys and match the entries
            // DefineStandard_Navi loads.
            m_Items.Add("BUT_RingGruen", new CL_obmenoPointSymbol("RingGreen", "SystemDrawings\\PS_greenRing.vdcl", 0.25, "OBMENO_PointsRingGreen", this));
            m_Items.Add("BUT_RingOrange", new CL_obmenoPointSymbol("RingOrange", "SystemDrawings\\PS_orangeRing.vdcl", 0.25, "OBMENO_PointsRingOrange", this));
            m_Items.Add("BUT_RingMagenta", new CL_obmenoPointSymbol("RingMagenta", "SystemDrawings\\PS_magentaRing.vdcl", 0.25, "OBMENO_PointsRingMagenta", this));
            m_Items.Add("BUT_Gulli", new CL_obmenoPointSymbol("Gully", "SystemDrawings\\PS_gulli.vdcl", 0.5, "OBMENO_PointsGully", this));
            m_Items.Add("BUT_KreuzBlauInnen", new CL_obmenoPointSymbol("CrossBlue", "SystemDrawings\\PS_blueKreisKreuz100_0.3.vdcl", 0.5, "OBMENO_PointsCrossBlue", this));
            m_Items.Add("BUT_KreuzGruen", new CL_obmenoPointSymbol("CrossGreen", "SystemDrawings\\PS_greenKreisKreuz100_0.3.vdcl", 0.5, "OBMENO_PointsCrossGreen", this));
            m_Items.Add("BUT_Point_KreuzMagenta", new CL_obmenoPointSymbol("CrossMagenta", "SystemDrawings\\PS_magentaKreisKreuz100_0.3.vdcl", 0.5, "OBMENO_PointsCrossMagenta", this));
            m_Items.Add("BUT_Festpunkt", new CL_obmenoPointSymbol("Reference", "SystemDrawings\\PS_Festpunkt.vdcl", 0.5, "OBMENO_PointsReference", this));
            m_Items.Add("BUT_Absteckpunkt", new CL_obmenoPointSymbol("StakeOut", "SystemDrawings\\PS_Absteckpunkt.vdcl", 0.5, "OBMENO_PointsStakeOut", this));
            m_Items.Add("BUT_DgmCrossed", new CL_obmenoPointSymbol("DgmCrossed", "SystemDrawings\\PS_DgmCrossed.vdcl", 0.5, "MelvoNoCrossed", this));
            m_Items.Add("MowerLeft", new CL_obmenoPointSymbol("DgmCrossedMowerLeft", "SystemDrawings\\PS_mower_left.vdcl", 0.25, "MelvoNoCrossed", this));
            m_Items.Add("MowerRight", new CL_obmenoPointSymbol("DgmCrossedMowerRight", "SystemDrawings\\PS_mower_right.vdcl", 0.25, "MelvoNoCrossed", this));
            m_Items.Add("Temp", new CL_obmenoPointSymbol("TEMP", "SystemDrawings\\PS_Temp.vdcl", 0.25, "OBMENO_Temp_Point", this));

            // Not stored in m_Items, so no key, code or file-name scan finds it; it is reached
            // only through the fallbacks.
            DefaultSymbol = new CL_obmenoPointSymbol("PointDefault", "SystemDrawings\\PS_Default.vdcl", 0.5, "OBMENO_PointsDefault",this);
        }

        
        /// <summary>
        /// Same as DefineStandard but with only the twelve BUT_, MowerLeft and MowerRight entries,
        /// so codes such as the coloured squares resolve to the default here.
        /// </summary>
        public void DefineStandard_Navi(string csRootPath)
        {
            RootPath = csRootPath;

            m_Items.Clear();
            m_Items.Add("BUT_RingGruen", new CL_obmenoPointSymbol("RingGreen", "SystemDrawings\\PS_greenRing.vdcl", 0.25, "OBMENO_PointsRingGreen", this));
            m_Items.Add("BUT_RingOrange", new CL_obmenoPointSymbol("RingOrange", "SystemDrawings\\PS_orangeRing.vdcl", 0.25, "OBMENO_PointsRingOrange", this));
            m_Items.Add("BUT_RingMagenta", new CL_obmenoPointSymbol("RingMagenta", "SystemDrawings\\PS_magentaRing.vdcl", 0.25, "OBMENO_PointsRingMagenta", this));
            m_Items.Add("BUT_Gulli", new CL_obmenoPointSymbol("Gully", "SystemDrawings\\PS_gulli.vdcl", 0.5, "OBMENO_PointsGully", this));
            m_Items.Add("BUT_KreuzBlauInnen", new CL_obmenoPointSymbol("CrossBlue", "SystemDrawings\\PS_blueKreisKreuz100_0.3.vdcl", 0.5, "OBMENO_PointsCrossBlue", this));
            m_Items.Add("BUT_KreuzGruen", new CL_obmenoPointSymbol("CrossGreen", "SystemDrawings\\PS_greenKreisKreuz100_0.3.vdcl", 0.5, "OBMENO_PointsCrossGreen", this));
            m_Items.Add("BUT_Point_KreuzMagenta", new CL_obmenoPointSymbol("CrossMagenta", "SystemDrawings\\PS_magentaKreisKreuz100_0.3.vdcl", 0.5, "OBMENO_PointsCrossMagenta", this));
            m_Items.Add("BUT_Festpunkt", new CL_obmenoPointSymbol("Reference", "SystemDrawings\\PS_Festpunkt.vdcl", 0.5, "OBMENO_PointsReference", this));
            m_Items.Add("BUT_Absteckpunkt", new CL_obmenoPointSymbol("StakeOut", "SystemDrawings\\PS_Absteckpunkt.vdcl", 0.5, "OBMENO_PointsStakeOut", this));
            m_Items.Add("BUT_DgmCrossed", new CL_obmenoPointSymbol("DgmCrossed", "SystemDrawings\\PS_DgmCrossed.vdcl", 0.5, "MelvoNoCrossed", this));
            m_Items.Add("MowerLeft", new CL_obmenoPointSymbol("DgmCrossedMowerLeft", "SystemDrawings\\PS_mower_left.vdcl", 0.25, "MelvoNoCrossed", this));
            m_Items.Add("MowerRight", new CL_obmenoPointSymbol("DgmCrossedMowerRight", "SystemDrawings\\PS_mower_right.vdcl", 0.25, "MelvoNoCrossed", this));

            DefaultSymbol = new CL_obmenoPointSymbol("PointDefault", "SystemDrawings\\PS_Default.vdcl", 0.5, "OBMENO_PointsDefault", this);
        }
        #endregion

        #region properties

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers can add or remove entries directly.
        /// </summary>
        public Dictionary<string, CL_obmenoPointSymbol> Items
        { get { return m_Items; } }

        /// <summary>
        /// Throws while DefaultSymbol or RootPath is still null.
        /// </summary>
        public string FullFilenameDefault
        {
            get { return Path.Combine(RootPath, DefaultSymbol.PathRelative_Symbol); }
        }

        /// <summary>
        /// An empty loaded table counts as absent, so lookups then go straight to this table.
        /// </summary>
        public bool UserSymbolTableExists
        {
            get
            {
                return UserSymbolTable != null && UserSymbolTable.Items.Count > 0;
            }
        }

        #endregion

        #region methods
        public string FullFilename(string csPathRelative)
        {
            return Path.Combine(RootPath, csPathRelative);
        }

        /// <summary>
        /// GetItem only yields null while DefaultSymbol is null, so an unknown code or missing file
        /// usually gives the default symbol's path here, not an empty string. The path is built on
        /// this collection's RootPath.
        /// </summary>
        public string FullFilenameByCode(string csCode)
        {
            var clItem = GetItem(csCode);

            if (clItem == null) return string.Empty;

            return Path.Combine(RootPath, clItem.PathRelative_Symbol);


        }


        /// <summary>
        /// Linear scan with ordinal, case-sensitive equality on Code; returns the first match the
        /// enumeration yields, or null when none matches.
        /// </summary>
        private CL_obmenoPointSymbol GetItemOrNull(string csCode)
        {
            CL_obmenoPointSymbol clPointSymbol = null;
            foreach (var item in m_Items)
            {
                if (item.Value.Code.Equals(csCode))
                {
                    clPointSymbol = item.Value;
                    break;
                }
            }

            return clPointSymbol;
        }

        /// <summary>
        /// Searches the user table first, then this one, without checking that the file exists. A
        /// hit returns true; a miss returns false and hands out the user table's DefaultSymbol if a
        /// user table exists, otherwise this collection's.
        /// </summary>
        public bool GetItem(string csCode, out CL_obmenoPointSymbol clPointSymbol)
        {
            clPointSymbol = null;
            if (UserSymbolTableExists)
            {
                clPointSymbol = UserSymbolTable.GetItemOrNull(csCode);
            }
            if (clPointSymbol == null) clPointSymbol = GetItemOrNull(csCode);

            if (clPointSymbol != null) return true;
            else
            {
                if (UserSymbolTableExists) clPointSymbol = UserSymbolTable.DefaultSymbol;
                else clPointSymbol = DefaultSymbol;

                return false;
            }
           


        }

        /// <summary>
        /// Same search order as the out overload, but a hit only counts if its file exists on disk.
        /// Example: code 'RingBlack' with PS_Ring_Black.vdcl missing returns the user default if
        /// its file exists, else this DefaultSymbol.
        /// </summary>
        public CL_obmenoPointSymbol GetItem(string csCode)
        {
           
            CL_obmenoPointSymbol clPointSymbol = null;
            if (UserSymbolTableExists)
            {
                clPointSymbol = UserSymbolTable.GetItemOrNull(csCode);
            }

            if (clPointSymbol == null)  clPointSymbol = GetItemOrNull(csCode);

            if (clPointSymbol != null)
            {
                
                if (File.Exists(clPointSymbol.FullFilename)) return clPointSymbol;


            }


            if (UserSymbolTableExists)
            {
                // A table from LoadUserSymbolTableFromFile has no DefaultSymbol, so that case
                // lands on this collection's DefaultSymbol, which is returned without a file
                // check.
                if (UserSymbolTable.DefaultSymbol != null)
                {
                    if (File.Exists(UserSymbolTable.DefaultSymbol.FullFilename)) clPointSymbol = UserSymbolTable.DefaultSymbol;
                    else clPointSymbol = DefaultSymbol;
                }
                else clPointSymbol = DefaultSymbol;
            }
            else
            {
                clPointSymbol = DefaultSymbol;
            }

            return clPointSymbol;
           


        }

        /// <summary>
        /// Matches on file name only, so a full path and a bare name resolve alike:
        /// 'C:\any\PS_gulli.vdcl' becomes 'PS_gulli.vdcl' and finds the Gully entry.
        /// </summary>
        public string FullFilenameBySymbol(string csSymbol)
        {
            csSymbol = Path.GetFileName(csSymbol);
            CL_obmenoPointSymbol clItem = GetItem_Symbol(csSymbol);

            // GetItem_Symbol falls back to DefaultSymbol, so the empty result only occurs while
            // DefaultSymbol is null.
            if (clItem == null) return string.Empty;

            // Paths containing 'DrawingSymbols' use the symbol's own FullFilename instead of this
            // RootPath; Path.Combine with one element returns it unchanged.
            if (clItem.PathRelative_Symbol.Contains("DrawingSymbols")) return Path.Combine(new string[] { clItem.FullFilename });

            return Path.Combine(RootPath, clItem.PathRelative_Symbol);

            

        }


        /// <summary>
        /// Mirrors FullFilenameBySymbol; only the 'DrawingSymbols' branch returns the picture file,
        /// while the other branch returns the symbol file under RootPath.
        /// </summary>
        public string FillFilenamePicBySymbol(string csSymbol)
        {
            csSymbol = Path.GetFileName(csSymbol);
            var clItem = GetItem_Symbol(csSymbol);

            if (clItem == null) return string.Empty;

            if (clItem.PathRelative_Symbol.Contains("DrawingSymbols")) return Path.Combine(new string[] { clItem.FullFileName_Pic });

            return Path.Combine(RootPath, clItem.PathRelative_Symbol);
        }

        /// <summary>
        /// Compares only the file-name part of each PathRelative_Symbol, case-sensitively; first
        /// match or null.
        /// </summary>
        private CL_obmenoPointSymbol GetItemOrNull_Symbol(string csSymbol)
        {
            CL_obmenoPointSymbol clPointSymbol = null;
            foreach (var item in m_Items)
            {
                string path = Path.GetFileName(item.Value.PathRelative_Symbol);
                if (path.Equals(csSymbol))
                {
                    clPointSymbol = item.Value;
                    break;
                }
            }

            return clPointSymbol;
        }

        
        /// <summary>
        /// Matches by code through GetItemOrNull, user table first, with no file check. On a miss
        /// it returns false with this collection's DefaultSymbol, whether or not a user table
        /// exists.
        /// </summary>
        public bool GetItem_Symbol(string csCode, out CL_obmenoPointSymbol clPointSymbol)
        {
            clPointSymbol = null;
            if (UserSymbolTableExists)
            {
                clPointSymbol = UserSymbolTable.GetItemOrNull(csCode);
            }
            if (clPointSymbol == null) clPointSymbol = GetItemOrNull(csCode);

            if (clPointSymbol != null) return true;
            else
            {
                clPointSymbol = DefaultSymbol; ;
                return false;
            }

        }

        
        /// <summary>
        /// Looks up by symbol file name, user table first, and returns the hit only if its file
        /// exists; otherwise it returns this collection's DefaultSymbol, never the user table's
        /// default.
        /// </summary>
        public CL_obmenoPointSymbol GetItem_Symbol(string csSymbol)
        {
            CL_obmenoPointSymbol clPointSymbol = null;
            if (UserSymbolTableExists)
            {
                clPointSymbol = UserSymbolTable.GetItemOrNull_Symbol(csSymbol);
            }

            if (clPointSymbol == null) clPointSymbol = GetItemOrNull_Symbol(csSymbol);


            if (clPointSymbol  != null)
            {

                if (File.Exists(clPointSymbol.FullFilename)) return clPointSymbol;
            }
            clPointSymbol = DefaultSymbol; 
            return clPointSymbol;

        }

        /// <summary>
        /// Exact key match in the reverse order of the code lookups: this table first, then the
        /// user table, so a user key never overrides a built-in key of the same name. Returns null
        /// when neither holds the key and does not check the file.
        /// </summary>
        public CL_obmenoPointSymbol GetSymbolByButton(string csButton)
        {
            bool bIsFound = false;
            CL_obmenoPointSymbol clPointSymbol=null;
            foreach(KeyValuePair<string, CL_obmenoPointSymbol> item in m_Items)
            {
                if(item.Key.Equals(csButton))
                {
                    clPointSymbol = item.Value;
                    bIsFound = true;
                    break;
                }
            }

            if(UserSymbolTableExists&&!bIsFound)
            {
                foreach (KeyValuePair<string, CL_obmenoPointSymbol> item in UserSymbolTable.Items)
                {
                    if (item.Key.Equals(csButton))
                    {
                        clPointSymbol = item.Value;
                        bIsFound = true;
                        break;
                    }
                }
            }
           
            return clPointSymbol;
        }



#region main
	#region Draw
	/// <summary>
	/// Inserts the symbol as a block at clPoint with the symbol's scale and zero rotation and
	/// returns the handle from BlockInsert_HDL; clPointSymbol must not be null. A blank csLayername
	/// falls back to the symbol's layer, and the file path is built on this collection's RootPath.
	/// </summary>
	public vdHandle Draw(vdDocument m_vdDocument, Point3D clPoint, CL_obmenoPointSymbol clPointSymbol, string csPointNo, string csLayername, string csApplicationName, string csTheme, eOBMENO_XDataID eXDataID)
	{
		vdHandle handle = null;


		string layername = string.IsNullOrWhiteSpace(csLayername) ? clPointSymbol.Layername : csLayername;

		string path = FullFilename(clPointSymbol.PathRelative_Symbol);

		// Extended data for the inserted block: application name, theme and the XData ID as its
		// integer value.
		CL_aldenorXData clXdata = new CL_aldenorXData(csApplicationName, csTheme,(int)eXDataID);



		// A point number is passed on only when it is non-blank; otherwise the overload without it
		// is used.
		if (!string.IsNullOrWhiteSpace(csPointNo))
			handle = CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, path, clPoint, clPointSymbol.Scale, 0.0, layername, csPointNo, clXdata);
		else
			handle = CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, path, clPoint, clPointSymbol.Scale, 0.0, layername, clXdata);


		return handle;
	}

	/// <summary>
	/// Resolves the code through GetItem, so an unknown code or missing file draws the default
	/// symbol instead of failing.
	/// </summary>
	public vdHandle Draw(vdDocument m_vdDocument, Point3D clPoint, string csCode, string csPointNo, string csLayername, string csApplicationName, string csTheme, eOBMENO_XDataID eXDataID)
	{
		CL_obmenoPointSymbol symbol = GetItem(csCode);

		vdHandle handle = Draw(m_vdDocument, clPoint, symbol, csPointNo, csLayername, csApplicationName, csTheme, eXDataID);


		return handle;
	}


	public vdHandle Draw(vdDocument m_vdDocument, Point3D clPoint, string csCode, string csPointNo, string csLayername, string csApplicationName, string csTheme)
	{
		CL_obmenoPointSymbol symbol = GetItem(csCode);

		// Resolving the layer here gives the same result the inner Draw would; the XData ID is
		// fixed to Point.
		string layername = string.IsNullOrWhiteSpace(csLayername) ? symbol.Layername : csLayername;

		return Draw(m_vdDocument, clPoint, symbol, csPointNo, layername, csApplicationName, csTheme,eOBMENO_XDataID.Point);


	}

	/// <summary>
	/// Uses the resolved symbol's own layer and the Point XData ID.
	/// </summary>
	public vdHandle Draw(vdDocument m_vdDocument, Point3D clPoint, string csCode, string csPointNo, string csApplicationName, string csTheme)
	{
		CL_obmenoPointSymbol clPointSymbol = GetItem(csCode);

		return Draw(m_vdDocument, clPoint, clPointSymbol, csPointNo, clPointSymbol.Layername, csApplicationName, csTheme, eOBMENO_XDataID.Point);


	}

	/// <summary>
	/// Draws DefaultSymbol without any code lookup, so one of the DefineStandard methods must have
	/// run.
	/// </summary>
	public vdHandle DrawStandard(vdDocument m_vdDocument, Point3D clPoint, string csPointNo, string csLayername, string csApplicationName, string csTheme)
	{
		return Draw(m_vdDocument, clPoint, this.DefaultSymbol, csPointNo, csLayername, csApplicationName, csTheme,eOBMENO_XDataID.Point);

	}

	public vdHandle DrawStandard(vdDocument m_vdDocument, Point3D clPoint, string csPointNo, string csApplicationName, string csTheme)
	{
		return Draw(m_vdDocument, clPoint, this.DefaultSymbol, csPointNo, this.DefaultSymbol.Layername, csApplicationName, csTheme, eOBMENO_XDataID.Point);

	}
	#endregion
	#endregion


	/// <summary>
	/// Assigns a new UserSymbolTable before reading, so any earlier table is dropped and a read
	/// error leaves the new, empty or partly filled table in place. Lines starting with '/' are
	/// skipped. Data lines have 4 fields (code; vdcl path; scale; picture path) or 5 (code; vdcl
	/// path; layer; scale; picture path), separated by ';'; other field counts are ignored.
	/// </summary>
	public void LoadUserSymbolTableFromFile(string csPointSymbolFile, string _RootPath)
	{

		string strLine = string.Empty;
		string[] csFields = { };
		var nfo = CultureInfo.GetCultureInfo("en-US");
		// Numbers the accepted data rows from 1 and drives the button names; it is still 1 at the
		// first non-comment line.
		int count = 1;
		bool rootPathSet = false;

		UserSymbolTable = new CL_obmenoPointSymbolCollection();
		UserSymbolTable.Items.Clear();

		using (StreamReader sr = new StreamReader(csPointSymbolFile))
		{
			while ((strLine = sr.ReadLine()) != null)
			{
				if (strLine.StartsWith("/")) continue;

				if (!rootPathSet)
				{
					// Count is always 1 here, so a null _RootPath makes the first non-comment line
					// the root path, trimmed of spaces and quotes. A bare path line has one field
					// and is skipped below; a line with 4 or 5 fields also becomes a symbol. A
					// blank first line gives an empty RootPath.
					if (null == _RootPath && count == 1) UserSymbolTable.RootPath = strLine.Trim().Trim('"');
					else UserSymbolTable.RootPath = _RootPath;

					rootPathSet = true;
				}

				csFields = strLine.Split(';');

				string csILVISSignal = string.Empty;
				string csVdclPath = string.Empty;
				string layerName = string.Empty;
				double scale = 1.0;
				string csBitmapPath = string.Empty;

				if (csFields.Length == 4)
				{
					csILVISSignal = csFields[0].Trim().Trim('"');
					csVdclPath = csFields[1].Trim().Trim('"');
					scale = 1.0;
					// Scale is parsed with en-US rules, so '0.5' parses while '0,5' fails;
					// TryParse leaves 0 on failure, hence the reset to 1.0.
					if (!double.TryParse(csFields[2].Trim(), System.Globalization.NumberStyles.Float, nfo, out scale)) scale = 1.0;
					csBitmapPath = csFields[3].Trim().Trim('"');
				}
				else if (csFields.Length == 5)
				{
					csILVISSignal = csFields[0].Trim().Trim('"');
					csVdclPath = csFields[1].Trim().Trim('"');
					layerName = csFields[2].Trim().Trim('"');
					scale = 1.0;
					if (!double.TryParse(csFields[3].Trim(), System.Globalization.NumberStyles.Float, nfo, out scale)) scale = 1.0;
					csBitmapPath = csFields[4].Trim().Trim('"');
				}
				else continue;




				// Symbols are owned by UserSymbolTable, not by this collection; 4-field lines
				// leave the layer empty.
				CL_obmenoPointSymbol currentSymbol = new CL_obmenoPointSymbol(csILVISSignal, csVdclPath, scale, layerName, UserSymbolTable, csBitmapPath);

				// count/9 gives the leading digit and the remainder follows it: counts 1 to 8 give
				// button_pkt_User01 to User08, 9 gives User10, 10 gives User11, 18 gives User20.
				// Keys therefore never repeat, even when codes do.
				int btt_no = count / 9;
				string btt_name = string.Empty;

				if (!(btt_no > 0)) btt_name = "button_pkt_User" + btt_no + count;
				else btt_name = "button_pkt_User" + btt_no + (count - (9 * btt_no));


				UserSymbolTable.m_Items.Add(btt_name, currentSymbol);
				count++;

			}
			sr.Close();
		}



	}

	/// <summary>
	/// Passes null, so the file's first non-comment line supplies RootPath.
	/// </summary>
	public void LoadUserSymbolTableFromFile(string csPointSymbolFile)
	{
		LoadUserSymbolTableFromFile(csPointSymbolFile, null);
	}


	/// <summary>
	/// Writes only this collection's own entries, one record per key, with ';' separators, no
	/// header row and en-US numbers, matching the loader's scale parsing. With
	/// EnforceCsvColumnAttribute, LINQtoCSV writes only the properties of
	/// CL_CSV_PointSymbolTableOut marked as CSV columns. No root-path line is written, so the
	/// one-argument loader would take the first record line as RootPath.
	/// </summary>
	public bool SavePointTableToFile(string FilePath)
	{
		// A blank path returns false before any record is built.
		if (string.IsNullOrWhiteSpace(FilePath)) return false;

		List<CL_CSV_PointSymbolTableOut> records = new List<CL_CSV_PointSymbolTableOut>();


		var fileDescription = new CsvFileDescription
		{
			SeparatorChar = ';',
			FirstLineHasColumnNames = false,
			EnforceCsvColumnAttribute = true,
			FileCultureInfo = new CultureInfo("en-US")


		};

		foreach (var item in this.m_Items)
		{


			CL_CSV_PointSymbolTableOut record = new CL_CSV_PointSymbolTableOut()
			{
				Code = item.Value.Code,
				SymbolPath = item.Value.PathRelative_Symbol,
				Skale = item.Value.Scale,
				Layer = item.Value.Layername,
				PicPath = item.Value.PathRelative_Pic
			};
			records.Add(record);


		}
		// Any exception from the write is logged and reported as false instead of being rethrown.
		try
		{
			var ctx = new CsvContext();
			ctx.Write(records, FilePath, fileDescription);

		}
		catch
		{
			obmeno.Util.Logger.writeToLogFile("Pointsymbol to CSV Konvertierung fehlgeschlagen");
			return false;
		}

		return true;
	}
	#endregion


}

}
