using System;
using System.Collections.Generic;

namespace aldenor.Tools
{
    public class CL_aldenorString
    {
        /// <summary>
        /// Determines the sort order for the NaturalCompare method.
        /// </summary>
        public enum eNaturalSort_Mode
        {
            /// <summary>
            /// Case insensitive with strings.
            /// </summary>
            NATSORT_CMP_STRING_NOCASE = 1,
            /// <summary>
            /// Case sensitive with strings.
            /// </summary>
            NATSORT_CMP_STRING,

            /// <summary>
            /// Case insensitive with characters.
            /// </summary>
            NATSORT_CMP_CHAR_NOCASE,

            /// <summary>
            /// Case sensitive with characters.
            /// </summary>
            NATSORT_CMP_CHAR,
        }

        /// <summary>
        /// Tauscht Trennzeichen '|' gegegen 'zeilenumbruch' aus
        /// </summary>
        /// <param name="strText">Text</param>
        /// <returns>Text mit Zeilenumbrüchen</returns>
        public static string DefLines(string strText)
        {
            // Only the bare \n is inserted. DefLinesRevers undoes both this and the \r\n form of
            // DefLinesCrLf.
            string strReturn = strText.Replace("|", "\n");
            return strReturn;
        }

        /// <summary>
        /// Tauscht Trennzeichen '|' gegegen '\r\n' aus
        /// </summary>
        /// <param name="strText">Text</param>
        /// <returns>Text mit Zeilenumbrüchen '\r\n'</returns>
        public static string DefLinesCrLf(string strText)
        {
            string strReturn = strText.Replace("|", "\r\n");
            return strReturn;
        }

        /// <summary>
        /// Tauscht Trennzeichen 'zeilenumbruch' gegen '|' aus
        /// </summary>
        /// <param name="strText">Text mit Zeilenumbrüchen</param>
        /// <returns>Text</returns>
        public static string DefLinesRevers(string strText)
        {
            // Replacing \n first and then removing each \r makes \r\n become a single '|'. A lone
            // \r is dropped without a separator.
            string strReturn = strText.Replace("\n", "|");

            // bei \r\n -> \n wird noch \r behalten
            strReturn = strReturn.Replace("\r", "");

            return strReturn;
        }

        /// <summary>
        /// Tauscht Trennzeichen '|' gegegen ' ' (Blank) aus
        /// </summary>
        /// <param name="strText">Text</param>
        /// <returns>Text mit Blanks</returns>
        public static string DefLinesBlank(string strText)
        {
            string strReturn = strText.Replace('|', ' ');
            return strReturn;
        }

        /// <summary>
        /// Liefert den Text bis zum ersten Zeilenumbruch und schneided diesen ab
        /// </summary>
        /// <param name="strText">Text</param>
        /// <returns>erste Zeile</returns>
        /// <remarks> Source wird verändert</remarks>
        public static string GetLine(ref string strText)
        {
            // Null signals that no lines remain; a blank line in the middle comes back as "". A
            // null strText throws.
            if (strText.Length == 0)
                return null;

            int nZeichenPosition = strText.IndexOf('\n');
            int nSourceLength = strText.Length;
            string strTeilString = null;     // wenn kein weiteres CrLf mehr gefunden wird 

            if (nZeichenPosition >= 0)
            {
                // wird in strText zurückgegeben 
                strTeilString = strText.Substring(0, nZeichenPosition);
                // The '\n' itself is removed. A '\r' before it stays at the end of the returned
                // line.
                strText = strText.Remove(0, nZeichenPosition + 1);
            }
            else
            {
                strTeilString = strText;
                strText = "";
            }
            
            return strTeilString;
        }

        /// <summary>
        /// Liefert eine Zeile vom defLines-codierten Text
        /// </summary>
        /// <param name="strText">Text in defLines-codiert </param>
        /// <param name="nLineNo">Zeilennummer des Textsegements (1-based)</param>
        /// <returns>Textsegement der Zeilennummer</returns>
        public static string GetLine(string strText, int nLineNo)
        {
            if (strText.Length == 0)
                return string.Empty;

            // The separator is '|'. In "a||b", line 2 is the empty string.
            string[] arrText = strText.Split('|');
            if (nLineNo < 1 || nLineNo > arrText.Length)
                return string.Empty;

            return arrText[nLineNo - 1];
        }

        /// <summary>
        /// GetLine mit optionalen Blanks links
        /// </summary>
        /// <param name="strText">Text</param>
        /// <param name="nCount">Anzahl der Blanks oder letztes Zeichen</param>
        /// <returns>Text mit Blanks</returns>
        public static string GetLine_PadLeft(ref string strText, int nCount)
        {
            string strReturn = GetLine(ref strText);
            // With no line left, one blank is padded instead, so the result still has nCount
            // characters (at least one).
            if (strReturn == null) strReturn = " ";

            strReturn = strReturn.PadLeft(nCount);

            return strReturn;
        }

        /// <summary>
        /// Fixiert den string auf eine feste Länge (ggfls. abgeschnitten bzw. mit blanks aufgefüllt)
        /// </summary>
        /// <param name="strText">Text</param>
        /// <param name="nLength">Neue Stringlänge</param>
        /// <returns>Text mit nLength Zeichen</returns>
        public static string SetLineConstLength(string strText, int nLength)
        {
            // NUL characters become blanks before the length is fixed, so fixed-width output holds
            // no '\0'.
            string strReturn = strText.Replace('\0', ' ');

            if (strReturn.Length > nLength)
                strReturn = strReturn.Substring(0, nLength);

            strReturn = strReturn.PadRight(nLength);
            return strReturn;
        }

        /// <summary>
        /// Prüft ob der Text nur aus Zahlen oder Leerzeichen besteht
        /// </summary>
        /// <param name="csText">Prüftext</param>
        /// <returns>True, wenn Text = Zahlen + Blanks</returns>
        public static bool IsNumber(string csText)
        {
            // char.IsNumber also accepts Unicode numeric characters, not just 0-9. An empty string
            // returns true.
            for (int i = 0; i < csText.Length; i++)
            {
                if (!char.IsNumber(csText[i]) && !char.IsWhiteSpace(csText[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Compares two Strings using natural sort.
        /// </summary>
        /// <param name="s1">Left String</param>
        /// <param name="s2">Right String</param>
        /// <param name="eSortMode">Sort Mode (STRING_NOCASE, STRING, CHAR_NOCASE, CHAR)</param>
        /// <param name="bSortWithNegative">Sortierung mit negative Zahlen</param>
        /// <param name="bSortWithSpecialChars">Sortierung mit Sonderzeichen</param>
        /// <returns>Returns EQUAL (0) if the Strings are equal 
        ///  (Result of s1.CompareTo(s2))</returns>
        public static int NaturalCompare(string s1, string s2,
                                         eNaturalSort_Mode eSortMode = eNaturalSort_Mode.NATSORT_CMP_CHAR_NOCASE,
                                        bool bSortWithNegative = true, bool bSortWithSpecialChars = true)
        {
            // Reference or value equality settles equal strings and two nulls first. Null then
            // sorts before any string.
            if (s1 == s2) return 0;
            if (s1 == null) return -1;
            if (s2 == null) return 1;

            int posS1 = 0;
            int posS2 = 0;
            char chrS1, chrS2;

            int lenS1 = s1.Length;
            int lenS2 = s2.Length;

            if (lenS1 == 0 && lenS2 == 0) return 0;
            if (lenS1 == 0) return -1;
            if (lenS2 == 0) return 1;

            bool negativeS1 = false;
            bool negativeS2 = false;

            if (bSortWithNegative)
            {
                // A leading '-' counts as a sign only when a digit follows, so "-a" is compared as
                // text.
                negativeS1 = lenS1 > 1 && s1[0] == '-' && char.IsDigit(s1[1]);
                negativeS2 = lenS2 > 1 && s2[0] == '-' && char.IsDigit(s2[1]);
            }

            // Holds the first tie-breaker found: skipped quote and space counts, case, or leading
            // zeros. It is used only if no stronger difference appears.
            int result = 0;

            while (true)
            {
                if (bSortWithSpecialChars)
                {
                    int spCountS1 = 0;
                    int spCountS2 = 0;

                    // Skips runs of blanks and quotes, but always stops on the last character so
                    // that s1[posS1] stays in range.
                    while (" '\"".IndexOf(s1[posS1 + spCountS1]) != -1 && posS1 + spCountS1 < lenS1 - 1)
                    {
                        spCountS1++;
                    }

                    while (" '\"".IndexOf(s2[posS2 + spCountS2]) != -1 && posS2 + spCountS2 < lenS2 - 1)
                    {
                        spCountS2++;
                    }

                    // A different number of skipped characters is only a tie-breaker; the text
                    // after them decides first.
                    if (result == 0)
                        result = spCountS1 - spCountS2;

                    if (result == 0 && spCountS1 == spCountS2)
                    {
                        for (int i = 0; i < spCountS1; i++)
                        {
                            int r = s1[posS1 + i].CompareTo(s2[posS2 + i]);
                            if (r != 0)
                            {
                                result = r;
                                break;
                            }
                        }
                    }

                    posS1 += spCountS1;
                    posS2 += spCountS2;
                }

                chrS1 = s1[posS1];
                chrS2 = s2[posS2];

                // At position 0, a detected minus sign makes the character count as part of a
                // number.
                bool digitS1 = Char.IsDigit(chrS1) || posS1 == 0 & negativeS1;
                bool digitS2 = Char.IsDigit(chrS2) || posS2 == 0 & negativeS2;

                if (!digitS1 || !digitS2)
                {
                    // When only one side is numeric, its '-' is compared as '0'.
                    if (posS1 == 0 & negativeS1) chrS1 = '0';
                    if (posS2 == 0 & negativeS2) chrS2 = '0';

                    int res = 0;
                    switch (eSortMode)
                    {
                        case eNaturalSort_Mode.NATSORT_CMP_STRING_NOCASE:
                            res = String.Compare(chrS1.ToString(),
                                                 chrS2.ToString(),
                                                 StringComparison.CurrentCultureIgnoreCase);
                            break;
                        case eNaturalSort_Mode.NATSORT_CMP_STRING:
                            res = String.Compare(chrS1.ToString(),
                                                 chrS2.ToString(),
                                                 StringComparison.CurrentCulture);
                            break;
                        case eNaturalSort_Mode.NATSORT_CMP_CHAR_NOCASE:
                            res = Char.ToLower(chrS1).CompareTo(Char.ToLower(chrS2));
                            break;
                        case eNaturalSort_Mode.NATSORT_CMP_CHAR:
                            res = chrS1.CompareTo(chrS2);
                            break;
                    }

                    if (res != 0)
                        return res;

                    if (eSortMode == eNaturalSort_Mode.NATSORT_CMP_STRING_NOCASE ||
                        eSortMode == eNaturalSort_Mode.NATSORT_CMP_STRING)
                    {
                        // In string modes a culture compare can return 0 for characters that
                        // differ. Their ordinal order then becomes the tie-breaker.
                        if (result == 0 && chrS1 < chrS2) result = -1;
                        if (result == 0 && chrS1 > chrS2) result = 1;
                    }
                }
                else
                {
                    // if we find a number, get the full number before we compare
                    int nrStartS1 = posS1 + 1;
                    while (nrStartS1 < lenS1 && Char.IsDigit(s1[nrStartS1])) nrStartS1++;
                    // nrStartS1 ends at the last digit of the number. The loop below compares from
                    // the right, so numbers of different length line up by place value.
                    nrStartS1--;

                    int nrStartS2 = posS2 + 1;
                    while (nrStartS2 < lenS2 && Char.IsDigit(s2[nrStartS2])) nrStartS2++;
                    nrStartS2--;

                    int curPosS1 = nrStartS1;
                    int curPosS2 = nrStartS2;

                    int zeroCountLeadingS1 = 0;
                    int zeroCountLeadingS2 = 0;

                    int factorNegative = 1;
                    if (bSortWithNegative)
                    {
                        // The digit order is reversed when either side is negative, so -10 sorts
                        // before -9.
                        factorNegative = (posS1 == 0 && (negativeS1 | negativeS2)) ? -1 : 1;
                    }

                    int res = 0;
                    do
                    {
                        // Positions left of a number read as '0', which pads the shorter number
                        // with leading zeros.
                        chrS1 = curPosS1 >= 0 ? s1[curPosS1] : '0';
                        chrS2 = curPosS2 >= 0 ? s2[curPosS2] : '0';

                        if (curPosS1 < posS1 || chrS1 == '-')
                        {
                            chrS1 = '0';
                        }
                        if (curPosS2 < posS2 || chrS2 == '-')
                        {
                            chrS2 = '0';
                        }

                        int resTmp = chrS1.CompareTo(chrS2);
                        if (resTmp != 0)
                        {
                            // The leftmost differing digit is seen last, so it wins. Example: 123
                            // and 129 first differ at 3 vs 9, but 2 vs 1 at the front gives 1xx as
                            // the smaller value.
                            res = resTmp;

                            if (bSortWithNegative)
                                res *= factorNegative;
                        }

                        if (chrS1 == '0')
                            zeroCountLeadingS1++;
                        else
                            zeroCountLeadingS1 = 0;

                        if (chrS2 == '0')
                            zeroCountLeadingS2++;
                        else
                            zeroCountLeadingS2 = 0;

                        curPosS1--;
                        curPosS2--;
                    } while (curPosS1 >= posS1 || curPosS2 >= posS2);

                    if (bSortWithNegative)
                    {
                        // A negative number sorts before a non-negative one, whatever the digits
                        // are.
                        if (factorNegative == -1 && negativeS1 ^ negativeS2)
                        {
                            if (negativeS1)
                                return -1;
                            else
                                return 1;
                        }
                    }

                    if (res != 0)
                        return res;

                    // Equal values with more leading zeros sort first, so "007" comes before "7".
                    if (result == 0 && zeroCountLeadingS1 > zeroCountLeadingS2) result = -1;
                    if (result == 0 && zeroCountLeadingS1 < zeroCountLeadingS2) result = 1;

                    // Moves to the last digit; the increment below then steps past the number.
                    posS1 = nrStartS1;
                    posS2 = nrStartS2;
                }
                posS1++;
                posS2++;

                if (posS1 >= lenS1 || posS2 >= lenS2)
                {
                    break;
                }
            }

            // When all compared parts match, the longer string sorts after.
            if (posS1 < lenS1)
                return 1;
            if (posS2 < lenS2)
                return -1;
            return result;
        }
    }
}
