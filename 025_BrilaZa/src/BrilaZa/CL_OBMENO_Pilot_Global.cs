/*
 * Holds application-wide state in static fields: the loaded user configuration, temporary working
 * objects, symbol and code collections, colour codes, DGM status entries and fixed data paths.
 * Other classes read and assign these fields directly, with no locking or change notification.
 * m_clUserConfig stays null until the App constructor assigns it. The paths are combined once,
 * during type initialisation, from the folder and file name fields declared above them.
 */
using System;
using System.Collections.Generic;
using obmeno.Geo.Machines;
using obmeno.Geo.Machines.Excavator;
using obmeno.PaL;

namespace BrilaZa
{
    /// <summary>
    /// Globale Klasse zusammen aktuelle Klassen Objekte
    /// </summary>
    internal static class CL_OBMENO_Pilot_Global
    {
        #region Definitionen
        /// <summary>
        /// Stays null until the App constructor assigns it. CL_UserConfig.MaschineIsSimulator and
        /// Save dereference it.
        /// </summary>
        internal static CL_UserConfig m_clUserConfig = null;
        internal static CL_Baustelle m_clTmpBaustelle = null;
        internal static CL_Gewerk m_clTmpGewerk = null;
        internal static CL_Rover m_clTmpRover = null;
        internal static CL_Excavator m_clTmpBagger = null;
        internal static CL_Stab m_clTmpStab = null;
        internal static CL_Excavator_Attachment m_clTmpExcavatorAttachment = null;
        internal static CL_LastPointSymbol m_clTmpLastPointSymbol = null;
        internal static CL_LastLineSymbol m_clTmpLastLineSymbol = null;
        /// <summary>
        /// Eigenschaft einer Datei, ob die Datei neu erstellt wurde (wurde noch nicht gespeichert)
        /// </summary>
        internal static Boolean m_bNeu = false;
        /// <summary>
        /// Selects which entry of m_DgmStatus is currently active. It starts at None.
        /// </summary>
        internal static eDgm m_eActiveDgm = eDgm.None;


        #region Programm-Informationen Aus Kompatibilitäts-Gründen beibehalten
        internal static String FolderPath_PilotData = @"C:\obmeno-pilot-data\";
        /// <summary>
        /// Overwritten by the CL_UserConfig.Programm setter, and therefore reset to an empty string
        /// whenever a CL_UserConfig is constructed.
        /// </summary>
        internal static String m_csApplicationName = string.Empty;
        internal static eOBMENO_XDataID m_ePL_Applikation = eOBMENO_XDataID.Line;
        #endregion
        #region Pfade
        private static String FileName_UserConfig = "UserConfig.xml";
        private static String FolderName_Geo = "OBMENO-Geo";
        private static String FolderName_Temp = "Temp";
        /// <summary>
        /// Static initialisers run in textual order. The folder and file name fields must stay
        /// declared above this line, otherwise they would still be null when Path.Combine runs.
        /// </summary>
        internal static String Geo_FolderPath_Temp = System.IO.Path.Combine(FolderPath_PilotData, FolderName_Geo, FolderName_Temp);
        /// <summary>
        /// Example: C:\obmeno-pilot-data\OBMENO-Geo\UserConfig.xml.
        /// </summary>
        internal static String Geo_FilePath_UserConfig = System.IO.Path.Combine(FolderPath_PilotData, FolderName_Geo, FileName_UserConfig);
        /// <summary>
        /// These three paths use a fixed folder literal and are not derived from
        /// CL_UserConfig.UserSymbolPath.
        /// </summary>
        internal static String m_csUserPointSymbolFile = System.IO.Path.Combine(@"C:\obmeno-pilot-data\UserSymbols", "UserPointSymbolTable.upst");
        internal static String m_csUserLineSymbolFile = System.IO.Path.Combine(@"C:\obmeno-pilot-data\UserSymbols", "UserLineSymbolTable.ulst");
        internal static String m_csUserCodeFile = System.IO.Path.Combine(@"C:\obmeno-pilot-data\UserSymbols", "UserCodeTable.uct");
        internal static CL_obmenoPointSymbolCollection m_clPointSymbols = new CL_obmenoPointSymbolCollection();
        internal static CL_obmenoLineSymbolCollection m_clLineSymbols = new CL_obmenoLineSymbolCollection();
        internal static CL_obmenoCodeCollection m_clCodes = new CL_obmenoCodeCollection();
        /// <summary>
        /// Maps four lowercase colour names to integer values. Lookups use the default
        /// case-sensitive comparer, so "Green" is not found.
        /// </summary>
        internal static Dictionary<String, Int32> m_VdColor = new Dictionary<String, Int32>()
        { { "green", 81 }, { "red", 239 }, { "blue", 159 }, { "magenta", 209 } };
        /// <summary>
        /// Pre-filled with one entry each for None, Dgm1 and Dgm2, so reading any of these keys
        /// through the indexer does not throw.
        /// </summary>
        internal static Dictionary<eDgm, eDgmStatus> m_DgmStatus = new Dictionary<eDgm, eDgmStatus>()
        { { eDgm.None, eDgmStatus.None }, { eDgm.Dgm1, eDgmStatus.None }, { eDgm.Dgm2, eDgmStatus.None } };
        #endregion Pfade
        #endregion Definitionen
    }


}
