/*
 * Stores the recently used point and line symbol names for each program variant (Geo, Navi, CAD)
 * and writes them to and reads them from an XML file. Each CL_ChronikSymbols keeps a live
 * BoundedStack of capacity 9, which the XML serializer skips, and a plain list that exists only as
 * the serialized form. SerializeXML copies each stack into its list before writing. DeserializeXML
 * reads the lists, replays them into the stacks in reverse order and then empties them. Files
 * holds one shared instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obmeno.Util;
using System.Xml.Serialization;
using System.IO;

namespace obmeno.PaLSelection
{
    internal static class Files
    {
        /// <summary>
        /// Shared instance that the rest of the namespace can read and update without creating its
        /// own.
        /// </summary>
        internal static CL_LastSymbol cl_LastSymbol = new CL_LastSymbol();   
    }

    /// <summary>
    /// Only the public fields PointSymbol and LineSymbol become XML content, because the XML
    /// serializer ignores static fields such as the default paths.
    /// </summary>
    public class CL_LastSymbol
    {
        internal static String m_csDefaultFilePath_Navi = @"C:\obmeno-pilot-data\OBMENO-Navi\LastSymbols.xml";
        internal static String m_csDefaultFilePath_Geo = @"C:\obmeno-pilot-data\OBMENO-Geo\LastSymbols.xml";
        internal static String m_csDefaultFilePath_Cad = @"C:\obmeno-pilot-data\OBMENO-CAD\LastSymbols.xml";
        public CL_ChronikSymbols PointSymbol = new CL_ChronikSymbols();
        public CL_ChronikSymbols LineSymbol = new CL_ChronikSymbols();
        
        /// <summary>
        /// Returns true only when the file was written; errorMessage is changed only when an
        /// exception is caught and otherwise keeps the caller's value.
        /// </summary>
        public bool SerializeXML(eProgramm _eProgramm, ref string errorMessage)
        {
            string csSerializePath = null;
            // Any enum value other than the three handled here leaves the path null, which later
            // makes the method return false.
            switch(_eProgramm)
            {
                case eProgramm.Geo:
                    csSerializePath = m_csDefaultFilePath_Geo;
                    break;
                case eProgramm.Navi:
                    csSerializePath = m_csDefaultFilePath_Navi;
                    break;
                case eProgramm.Cad:
                    csSerializePath = m_csDefaultFilePath_Cad;
                    break;
            }

            // The list is cleared first, so a repeated call does not add the same names again
            // before they are written.
            PointSymbol.LiSymbol.Clear();
            foreach (var item in PointSymbol.Symbol)
            {
                PointSymbol.LiSymbol.Add(item);
            }
            LineSymbol.LiSymbol.Clear();
            foreach (var item in LineSymbol.Symbol)
            {
                LineSymbol.LiSymbol.Add(item);
            }

            bool blRet = false;
            // The check comes after the copy, so an unmapped program still refreshes the lists but
            // writes nothing.
            if (string.IsNullOrWhiteSpace(csSerializePath))
                return blRet;

            TextWriter textWriter = null;
            try
            {
                textWriter = new System.IO.StreamWriter(csSerializePath);
                XmlSerializer serializer = new XmlSerializer(typeof(CL_LastSymbol));
                serializer.Serialize(textWriter, this);
                blRet = true;
            }
            catch (Exception ex)
            {
                string errMsg = "Outer Exception in CL_LastDistance.SerializeXML:\r\n" + ex.Message;
                if (ex.InnerException != null)
                {
                    errMsg += "\n" + ex.InnerException.Message;
                }
                errorMessage = errMsg;
            }
            finally
            {
                // Closing in finally releases the file even when serialization throws partway
                // through.
                if (textWriter != null)
                    textWriter.Close();
            }
            return blRet;
        }

        /// <summary>
        /// Never returns null: a blank or missing file name gives a fresh empty instance with
        /// errorMessage set to empty.
        /// </summary>
        public static CL_LastSymbol DeserializeXML(string csFileName, ref string errorMessage)
        {
            CL_LastSymbol LastSymbol = new CL_LastSymbol();
            errorMessage = string.Empty;
            if ((string.IsNullOrWhiteSpace(csFileName)) || (!File.Exists(csFileName)))
            {
                return LastSymbol;
            }

            try
            {
                XmlSerializer textSerializer = new XmlSerializer(typeof(CL_LastSymbol));

                FileStream textFileStream = new FileStream(csFileName, System.IO.FileMode.Open);
                try
                {
                    LastSymbol = (CL_LastSymbol)textSerializer.Deserialize(textFileStream);
                    textFileStream.Close();

                    // The saved list is reversed before each name is pushed back into the stack.
                    LastSymbol.PointSymbol.LiSymbol.Reverse();
                    foreach (string sym in LastSymbol.PointSymbol.LiSymbol)
                    {
                        LastSymbol.PointSymbol.Symbol.PushHard(sym);
                    }

                    LastSymbol.LineSymbol.LiSymbol.Reverse();
                    foreach (string sym in LastSymbol.LineSymbol.LiSymbol)
                    {
                        LastSymbol.LineSymbol.Symbol.PushHard(sym);
                    }
                    // After the names are moved into the stacks, the lists are emptied, so the
                    // stacks hold the only live copy until SerializeXML fills the lists again.
                    LastSymbol.PointSymbol.LiSymbol.Clear();
                    LastSymbol.LineSymbol.LiSymbol.Clear();
                    return LastSymbol;
                }
                catch (Exception ex)
                {
                    string errMsg = "Outer Exception in CL_LastDistance-Deserialisierung \r\n" + ex.Message;
                    for (Exception innerEx = ex.InnerException; innerEx != null; innerEx = innerEx.InnerException)
                    {
                        errMsg += "\r\n" + innerEx.Message;
                    }
                    errorMessage = "UserConfig is empty because of:\n" + errMsg;
                    if (textFileStream != null)
                        textFileStream.Close();
                    return LastSymbol;
                }
            }
            catch (Exception ex)
            {
                string errMsg = "Outer Exception in CL_LastDistance-Deserialisierung \r\n" + ex.Message;
                for (Exception innerEx = ex.InnerException; innerEx != null; innerEx = innerEx.InnerException)
                {
                    errMsg += "\r\n" + innerEx.Message;
                }
                errorMessage = "UserConfig is empty because of:\n" + errMsg;
                return LastSymbol;
            }
        }
    }
    
    /// <summary>
    /// One history list, used once for points and once for lines.
    /// </summary>
    public class CL_ChronikSymbols
    {
        public List<string> LiSymbol { get; set; }
        [XmlIgnore]
        internal BoundedStack<string> Symbol = new BoundedStack<string>(9);
        /// <summary>
        /// The serializer needs this parameterless constructor, which creates both an empty stack
        /// and an empty list.
        /// </summary>
        public CL_ChronikSymbols()
        {
            Symbol = new BoundedStack<string>(9);
            LiSymbol = new List<string>();
        }
    }
}
