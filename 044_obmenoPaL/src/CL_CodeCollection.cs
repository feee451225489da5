/*
 * Reads and writes a plain list of codes, one per line. LoadCodeTableFromFile fills a dictionary
 * keyed by the code text and remembers the path it read from. SaveCodeTableToFile writes the
 * current values back through LINQtoCSV as a one-column, semicolon-separated file, using
 * CL_CSV_CodeTableOut as the row type. Add stores a new object made by Clone, so the dictionary
 * does not hold the caller's instance.
 */
using System.Globalization;
using System.IO;
using System;

using LINQtoCSV;

namespace obmeno.PaL
{
    /// <summary>
    /// Row shape for the CSV writer; with EnforceCsvColumnAttribute set, only the attributed Code
    /// property is written, as the single column.
    /// </summary>
    public class CL_CSV_CodeTableOut
    {
        [CsvColumn(FieldIndex = 1)]
        public string Code { get; set; }
    }

    public class CL_obmenoCode
    {
        public string Code { get; set; }
        CL_obmenoCode()
        {
            Code = string.Empty;
        }
        public CL_obmenoCode(string csCode)
        {
            Code = csCode;
        }
        /// <summary>
        /// Uses the private parameterless constructor and then copies Code, so the result is a
        /// separate object with the same string.
        /// </summary>
        public CL_obmenoCode Clone()
        {
            CL_obmenoCode clCode = new CL_obmenoCode();
            clCode.Code = Code;
            return clCode;
        }
    }

    public class CL_obmenoCodeCollection
    {
        string m_FilePath = string.Empty;
        internal System.Collections.Generic.Dictionary<string, CL_obmenoCode> m_Items = new System.Collections.Generic.Dictionary<string, CL_obmenoCode>();

        public CL_obmenoCodeCollection() { }

        public System.Collections.Generic.Dictionary<string, CL_obmenoCode> DGMEntries { get { return m_Items; } }

        /// <summary>
        /// Keyed by the code text; a code already present makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public void Add(CL_obmenoCode cl_code) { m_Items.Add(cl_code.Code, cl_code.Clone()); }

        public void LoadCodeTableFromFile(string csCodeFile)
        {
            m_FilePath = csCodeFile;
            string csLine = string.Empty;
            string[] sArray = null;

            // Earlier entries are cleared before reading, so a load replaces the table rather than
            // merging into it.
            m_Items.Clear();
            using (StreamReader sr = new StreamReader(csCodeFile))
            {
                while ((csLine = sr.ReadLine()) != null)
                {
                    // Lines starting with "/" are skipped as comments.
                    if (csLine.StartsWith("/")) { continue; }
                    sArray = csLine.Split(';');

                    // Only lines without a ';' are taken, so a line such as A1;x splits into two
                    // parts and is ignored. Whitespace and then quotes are trimmed, so a line
                    // holding  "A1"  gives A1. Blank results are skipped, and a repeated code
                    // throws.
                    if (sArray.Length == 1)
                    {
                        string obmenoCode = sArray[0].Trim().Trim('"');
                        string obmenoCodeKey = sArray[0].Trim().Trim('"');
                        if (obmenoCode.Length == 0) { continue; }

                        m_Items.Add(obmenoCode, new CL_obmenoCode(obmenoCodeKey));
                    }
                }
                sr.Close();
            }
        }

        /// <summary>
        /// Saves to the path from the last load and returns false if no load has set one.
        /// </summary>
        bool SaveCodeTableToFile() { if (string.IsNullOrWhiteSpace(m_FilePath)) { return false; } return SaveCodeTableToFile(m_FilePath); }

        public bool SaveCodeTableToFile(string FilePath)
        {
            if (string.IsNullOrWhiteSpace(FilePath)) { return false; }

            string csDirectory = Path.GetDirectoryName(FilePath);
            // Missing folders are created before writing; an empty directory name means a bare
            // file name, which needs no folder.
            if (!string.IsNullOrEmpty(csDirectory) && !Directory.Exists(csDirectory)) { Directory.CreateDirectory(csDirectory); }

            System.Collections.Generic.List<CL_CSV_CodeTableOut> lstCT = new System.Collections.Generic.List<CL_CSV_CodeTableOut>();

            // No header line, a ';' separator and en-US culture, which gives the one-field lines
            // that the loader accepts.
            CsvFileDescription outputFileDescription = new CsvFileDescription()
            {
                SeparatorChar = ';',
                FirstLineHasColumnNames = false,
                EnforceCsvColumnAttribute = true,
                FileCultureInfo = new System.Globalization.CultureInfo("en-US")
            };

            foreach (var item in m_Items)
            {
                lstCT.Add(new CL_CSV_CodeTableOut()
                {
                    Code = item.Value.Code
                });
            }

            // Any failure while writing is logged and reported as false instead of being thrown.
            try
            {
                CsvContext cc = new CsvContext();
                cc.Write(lstCT, FilePath, outputFileDescription);
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("Codes to CSV Konvertierung fehlgeschlagen");
                return false;
            }
            return true;
        }

    }
}
