/*
 * Checks and cleans file names against one character whitelist, whose readable form can be shown
 * to the user.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace obmeno.Util
{
    public class CheckTextInput
    {
        private const string textValidCharsWindowsFilename = "Gültige Zeichen sind:\r\n\r\n- Großbuchstaben (A-Z)\r\n- Kleinbuchstaben (a-z)\r\n- Umlaute (ÄÖÜäöü)\r\n- Eszett (ß)\r\n- Ziffern (0-9)\r\n- Sonderzeichen (´`'{}()%&-@#$~!^._)";
        public string TextValidCharsWindowsFilename { get { return textValidCharsWindowsFilename; } }
        /// <summary>
        /// \w already covers letters including umlauts and ß, digits and underscore; the + requires
        /// at least one character, so an empty string fails.
        /// </summary>
        private const string validCharsRegexWindowsFilename = @"^[\w\d\s\^\´\`\$\%\&\{\}\(\)\!\'\-\@\#\~\._]+$";

        public CheckTextInput() { }

        public bool IsValidWindowsFilename(string filename)
        {
            return Regex.IsMatch(filename, validCharsRegexWindowsFilename);
        }

        /// <summary>
        /// Löscht Sonderzeichen aus dem Dateinamen und gibt den bereinigten Wert zurück
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>bereinigter Dateiname</returns>
        public string DeleteInvalidCharsInWindowsFilename(string filename)
        {
            string cleanedfilename = filename;

            // Each character is tested on its own; after a removal, i steps back so the character
            // that moved into that slot is tested too, which turns "a:*b" into "ab".
            for (int i = 0; i < cleanedfilename.Length; i++)
            {
                if (!IsValidWindowsFilename(cleanedfilename[i].ToString()))
                {
                    cleanedfilename = cleanedfilename.Remove(i, 1);
                    i--;
                }
            }

            return cleanedfilename;
        }
    }
}
