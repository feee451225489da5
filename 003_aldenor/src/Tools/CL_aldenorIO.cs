using System;
using System.IO;

namespace aldenor.Tools
{
    public class CL_aldenorIO
    {
        /// <summary>
        /// Naechste Zeile lesen, wenn es eine leere oder Kommentar ist 
        /// </summary>
        /// <param name="clReader">Aktueller IO-Reader</param>
        /// <param name="csZeile">OutPut-Parameter aktuelle Zeile.</param>
        /// <returns>bool: ture: geht weiter; falls Ende der Datei false.</returns>
        public static bool NextLineIniFile(StreamReader clReader, out string csZeile)
        {
            // Returns false only at end of stream. An empty line counts as a line and comes back
            // as "" with true.
            csZeile = clReader.ReadLine();
            if (csZeile == null) return false;

            // An empty line is handed back as it is, so the caller has to accept "".
            if (String.IsNullOrEmpty(csZeile)) return true;

            // Lines starting with ';' are comments. Each run of them is skipped until the next
            // non-comment line.
            while (csZeile[0] == ';')
            {
                csZeile = clReader.ReadLine();
                if (csZeile == null) return false;
            }
            return true;
        }

        /// <summary>
        /// Position in der Ini-File auf gewuenschte erste Ebene aufsetzen
        /// </summary>
        /// <param name="clReader">Aktueller IO-Reader</param>
        /// <param name="csMainTitel">Erste Ebene (MainTitle) z.B.: [Communication_Interface]</param>
        /// <param name="csSubTitel">Zweite Ebene (SubTitle) z.B.: [Create_Interface_Profile]; Wenn null wird die zweite Ebene nicht gesucht.</param>
        /// <returns>bool: Erfolgs-/Fehlermeldung</returns>
        public static bool LocateIniFile(StreamReader clReader, string csMainTitel, string csSubTitel)
        {
            // The reader is shared, so rewind to the start of the file. Without
            // DiscardBufferedData the reader would keep returning text buffered from the old
            // position.
            clReader.BaseStream.Position = 0;
            clReader.DiscardBufferedData();
            string csZeile;
            bool bRetVal = false;

            // A null main title means no search, and the result is false.
            if (csMainTitel == null) return bRetVal;
            
            csZeile = clReader.ReadLine();
            if(csZeile == null) return bRetVal;
            
            while (!clReader.EndOfStream)
            {
                if (csZeile.StartsWith(";"))
                {
                    csZeile = clReader.ReadLine();
                    if(csZeile == null) return false;
                }
                else
                {
                    // Substring match, so "[Main]" also matches a line such as "[Main_Extra]". The
                    // first occurrence wins.
                    if (csZeile.Contains(csMainTitel))
                    {
                        bRetVal = true;
                        break;
                    }
                    csZeile = clReader.ReadLine();
                    if(csZeile == null) return bRetVal;
                }
            }

            // SubTitel variant
            if (bRetVal && (csSubTitel != null))
            {
                // From here on the result depends only on whether the subtitle is found after the
                // main title.
                bRetVal = false;
                while (!clReader.EndOfStream)
                {
                    if (csZeile.StartsWith(";"))
                    {
                        csZeile = clReader.ReadLine();
                        if (csZeile == null) return bRetVal;
                    }
                    else
                    {
                        if (csZeile.Contains(csSubTitel))
                        {
                            bRetVal = true;
                            break;
                        }
                        csZeile = clReader.ReadLine();
                        if(csZeile == null) return bRetVal;
                    }
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// Rechne Angaben in hundredths of an inch in Millimeter um.
        /// </summary>
        /// <param name="nUnits">int: hundredths of an inch</param>
        /// <returns>int: ein Millimeter (silbilliche Wert)</returns>
        public static int ConvertHundredsOfAnInchToMillimeter(int nUnits)
        {
            // One hundredth of an inch is 0.254 mm, and the cast truncates toward zero. 100 gives
            // 25 and 99 gives 25.
            return (int)(nUnits * 0.254f);
        }

        /// <summary>
        /// Rechne Angabe in Millimetern in hundredths of an inch um.
        /// </summary>
        /// <param name="fUnits">float: Millimeter</param>
        /// <returns>int: Angabe in hundredths of an inch</returns>
        public static int ConvertMillimeterToHundredsOfAnInch(float fUnits)
        {
            // Inverse of the above, also truncated. 25.4 mm gives 100; 1 mm gives 3.
            return (int)(fUnits / 0.254f);
        }

        /// <summary>
        /// Angabe in PostScript-Punkte (Postscriptänge) in Millimeter umrechnen
        /// </summary>
        /// <param name="fUnits">Angabe in PostScript-Punkte (Postscriptänge)</param>
        /// <returns>float: Angabe in Millimeter</returns>
        public static float ConvertPointsToMillimeter(float fUnits)
        {
            // One point is 1/72 inch and one inch is 25.4 mm. 72 points gives 25.4 mm.
            return (fUnits / 72) * 25.4f;
        }

        /// <summary>
        /// Angabe Millimeter in PostScript-Punkte (Postscriptänge) umrechnen
        /// </summary>
        /// <param name="fUnits">Angabe in Millimeter</param>
        /// <returns>float: Angabe in PostScript-Punkte (Postscriptänge)</returns>
        public static float ConvertMillimeterToPoints(float fUnits)
        {
            // Inverse of the above. 25.4 mm gives 72 points and 10 mm about 28.35.
            return (fUnits / 25.4f) * 72;
        }
    }
}
