/*
 * Turns a byte stream from a GNSS receiver into typed records and raises an event for each record
 * type. Connection_OnReceiving_NEMA appends each chunk to a text buffer and finds complete
 * messages with regular expressions. It hands each message to a Parser.CL_GNSS method together
 * with that type's timer, stores the result in a static last-value field and raises the matching
 * event. Messages are found either by one combined pattern or by one pattern per type, run in a
 * fixed order, with matched text removed from the buffer; a partial message at the end stays for
 * the next chunk. When a per-type timer elapses, its handler resets the stored value and sends a
 * one-time notice, which the next good parse re-arms.
 */
namespace obmeno.Receiver.GNSS.RegEx
{
    using obmeno.ConnectionVS;
    using obmeno.Receiver.GNSS.RegEx.GNSS_Events;
    using obmeno.Util;
    using System;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Timers;

    /// <summary>
    /// The receive buffer and the notice flags belong to each instance, but the last-value fields
    /// and the timers are static. Several instances therefore share the stored records and the
    /// timers, and the property getters return whichever instance parsed last.
    /// </summary>
    public class CL_GNSS
    {
        #region Events
        /// <summary>
        /// Each OnChange event is raised from Connection_OnReceiving_NEMA after a parse whose
        /// result does not equal the type's default value. The GNPOS, GEINS and INSNAVI events are
        /// also raised from their timer handlers, carrying the parser's null record.
        /// </summary>
        public event EventHandler<GGA_Data> OnChangeGGA;
        public event EventHandler<GSA_Data> OnChangeGSA;
        public event EventHandler<GST_Data> OnChangeGST;
        public event EventHandler<GSV_Data> OnChangeGSV;
        public event EventHandler<GMP_Data> OnChangeGMP;
        public event EventHandler<GNPOS_Data> OnChangeGNPOS;
        public event EventHandler<GEINS_Data> OnChangeGEINS;
        public event EventHandler<INSNAVI_Data> OnChangeINSNAVI;
        /// <summary>
        /// Raised by the GGA, GST, GSV, GSA and HDT timer handlers, once per timeout, until a good
        /// parse of that type clears the flag again.
        /// </summary>
        public event EventHandler<GNSS_Ex> OnException;
        /// <summary>
        /// Raised only on the per-type path, because the combined pattern has no HDT alternative.
        /// </summary>
        public event EventHandler<HDT_Data> OnChangeHDT;
        /// <summary>
        /// Carries the raw GGA text from '$' through the checksum, and only when the parsed
        /// timestamp has a zero millisecond part.
        /// </summary>
        public event EventHandler<GGA_String> OnChangeGGAForCorrData;


        #endregion

        /// <summary>
        /// Selects the per-type path. The field initializer of bKombi is always overwritten, by
        /// this constructor or by the bool one.
        /// </summary>
        public CL_GNSS()
        {
            bKombi = false;
        }
        public CL_GNSS(bool Use_RegEx_Kombi)
        {
            bKombi = Use_RegEx_Kombi;
        }

        #region Logic
        private CultureInfo cultInfo = CultureInfo.InvariantCulture;

        /// <summary>
        /// Start as the parser's null records and are returned to them by the timer handlers. Being
        /// static, they are written by every instance and by timer threads.
        /// </summary>
        private static Parser.GGA_Data m_clLastGGA = Parser.CL_GNSS.nullGGA;
        private static Parser.GST_Data m_clLastGST = Parser.CL_GNSS.nullGST;
        private static Parser.GSV_Data m_clLastGSV = Parser.CL_GNSS.nullGSV;
        private static Parser.GSA_Data m_clLastGSA = Parser.CL_GNSS.nullGSA;
        private static Parser.GMP_Data m_clLastGMP = Parser.CL_GNSS.nullGMP;
        private static Parser.GNPOS_Data m_clLastGNPOS = Parser.CL_GNSS.nullGNPOS;
        private static Parser.GEINS_Data m_clLastGEINS = Parser.CL_GNSS.nullGEINS;
        private static Parser.INSNAVI_Data m_clLastINSNAVI = Parser.CL_GNSS.nullINSNAVI;
        private static Parser.HDT_Data m_clLastHDT = Parser.CL_GNSS.nullHDT;

        /// <summary>
        /// Chooses between the combined and the per-type branch in Connection_OnReceiving_NEMA.
        /// </summary>
        private bool bKombi = true;

        /// <summary>
        /// Holds text received but not yet consumed across calls. It is trimmed down to a trailing
        /// partial message at the end of each pass.
        /// </summary>
        private string m_csResponceNEMA = string.Empty;
        /// <summary>
        /// ASCII decoding turns any byte above 127 into '?', so only ASCII message text survives
        /// unchanged.
        /// </summary>
        private ASCIIEncoding m_clEncoding = new ASCIIEncoding();

        /// <summary>
        /// Set by a timer handler when it sends its notice and cleared by the next successful parse
        /// of that type. This limits the notice to once per timeout.
        /// </summary>
        private bool m_bExGGA = false;
        private bool m_bExGST = false;
        private bool m_bExGSV = false;
        private bool m_bExGSA = false;
        private bool m_bExGMP = false;
        private bool m_bExGNPOS = false;
        private bool m_bExGEINS = false;
        private bool m_bExINSNAVI = false;
        private bool m_bExHDT = false;

        /// <summary>
        /// Created lazily on the first message of their type and then reused by every instance. The
        /// Elapsed handler is attached only at creation, so ticks go to the instance that created
        /// the timer.
        /// </summary>
        internal static System.Timers.Timer m_GGA_Timer = null;
        internal static System.Timers.Timer m_GST_Timer = null;
        internal static System.Timers.Timer m_GSV_Timer = null;
        internal static System.Timers.Timer m_GSA_Timer = null;
        internal static System.Timers.Timer m_GMP_Timer = null;
        internal static System.Timers.Timer m_GNPOS_Timer = null;
        internal static System.Timers.Timer m_GEINS_Timer = null;
        internal static System.Timers.Timer m_INSNAVI_Timer = null;
        internal static System.Timers.Timer m_HDT_Timer = null;

        /// <summary>
        /// Each pattern matches the '$' prefix, a two-character talker ID and the type, then text
        /// without a further '$' or '@', ending with '*' and two checksum characters. "[^\$@]+"
        /// stops a match from running across the start of the next message.
        /// </summary>
        private string csRegEx_GGA = @"(?<GGA>\$\w\wGGA([\w\W][^\$@]+\*\w\w))";
        /// <summary>
        /// Because [^\$@]+ is greedy and may itself contain '*', the match backtracks to the last
        /// '*' followed by two word characters before the next '$' or '@'. In
        /// "$GPGST,...*6A\r\n$GPGGA" the match ends at "*6A".
        /// </summary>
        private string csRegEx_GST = @"(?<GST>\$\w\wGST([\w\W][^\$@]+\*\w\w))";
        private string csRegEx_GSV = @"(?<GSV>\$\w\wGSV([\w\W][^\$@]+\*\w\w))";
        private string csRegEx_GSA = @"(?<GSA>\$\w\wGSA([\w\W][^\$@]+\*\w\w))";
        private string csRegEx_GMP = @"(?<GMP>\$\w\wGMP([\w\W][^\$@]+\*\w\w))";
        /// <summary>
        /// GNPOS and INSNAVI use fixed text instead of a two-character talker ID. GEINS begins with
        /// '@' instead of '$'.
        /// </summary>
        private string csRegEx_GNPOS = @"(?<GNPOS>\$GNPOS([\w\W][^\$@]+\*\w\w))";
        private string csRegEx_GEINS = @"(?<GEINS>\@GEINS([\w\W][^\$@]+\*\w\w))";
        /// <summary>
        /// The '.' between INS and NAVI accepts any one character except a newline.
        /// </summary>
        private string csRegEx_INSNAVI = @"(?<INSNAVI>\$INS.NAVI([\w\W][^\$@]+\*\w\w))";
        /// <summary>
        /// Only one character is required after '*', so an HDT match ends one character earlier
        /// than the other patterns. The character after it stays in the buffer.
        /// </summary>
        private string csRegEx_HDT = @"(?<HDT>\$\w\wHDT([\w\W][^\$@]+\*\w))";

        /// <summary>
        /// Alternation means every match fills exactly one named group, and the other groups give
        /// empty text through Result. The GST part is written as a regular string with doubled
        /// backslashes, which yields the same pattern as the verbatim parts.
        /// </summary>
        string csRegEx_Kombi = @"(?<GGA>\$\w\wGGA([\w\W][^\$@]+\*\w\w))" +
                               @"|" + "(?<GST>\\$\\w\\wGST([\\w\\W][^\\$@]+\\*\\w\\w))" +
                              @"|(?<GSV>\$\w\wGSV([\w\W][^\$@]+\*\w\w))" +
                              @"|(?<GSA>\$\w\wGSA([\w\W][^\$@]+\*\w\w))" +
                              @"|(?<GMP>\$\w\wGMP([\w\W][^\$@]+\*\w\w))" +
                              @"|(?<GNPOS>\$GNPOS([\w\W][^\$@]+\*\w\w))" +
                               @"|(?<GEINS>\@GEINS([\w\W][^\$@]+\*\w\w))" +
                              @"|(?<INSNAVI>\$INS.NAVI([\w\W][^\$@]+\*\w\w))";
        /// <summary>
        /// Tail pattern for the combined path: '$' or '@' followed by any characters up to the end
        /// of the buffer. It keeps a partial message so the next chunk can complete it.
        /// </summary>
        string csRegEx_End = @"(?<Last>[\$@].*)\z";

        /// <summary>
        /// Timeouts in milliseconds, for example 30 * 1000 = 30000 ms for GGA, 60 s for GSV and 15
        /// s for GNPOS, GEINS and INSNAVI.
        /// </summary>
        private int nTimer_GGA = 30 * 1000;
        private int nTimer_GST = 30 * 1000;
        private int nTimer_GSV = 60 * 1000;
        private int nTimer_GSA = 30 * 1000;
        private int nTimer_GMP = 30 * 1000;
        private int nTimer_GNPOS = 15 * 1000;
        private int nTimer_GEINS = 15 * 1000;
        private int nTimer_INSNAVI = 15 * 1000;
        private int nTimer_HDT = 30 * 1000;
        #endregion

        #region Connection

        /// <summary>
        /// Each call appends a chunk and consumes whatever complete messages the buffer now holds,
        /// so a message split over two chunks is parsed on the call that completes it. Nothing here
        /// locks the buffer or the static fields, while the timer handlers write those same static
        /// fields from thread-pool threads.
        /// </summary>
        public void Connection_OnReceiving_NEMA(object sender, DataStreamEventArgs e)
        {

            string csRespons = m_clEncoding.GetString(e.Response);
            m_csResponceNEMA += csRespons;
            // Removes NUL characters so that padding bytes in a chunk do not break the patterns or
            // end up in the stored partial message.
            m_csResponceNEMA = m_csResponceNEMA.Replace("\0", string.Empty);
            // Drops one character of a doubled leading '$'; "$$GPGGA" becomes "$GPGGA".
            if (m_csResponceNEMA.StartsWith("$$")) m_csResponceNEMA = m_csResponceNEMA.Substring(1);

            // The update flags collect results inside the loop so that each type's event is raised
            // at most once per call, after all matches are handled.
            if (bKombi)
            {
                bool bGGAUpdate = false;
                bool bGSTUpdate = false;
                bool bGSVUpdate = false;
                bool bGSAUpdate = false;
                bool bGMPUpdate = false;
                bool bGNPOSUpdate = false;
                bool bGEINSUpdate = false;
                bool bINSNAVIUpdate = false;
                string csRawGGA = string.Empty;

                // Built anew on every call from the combined pattern. HDT is not part of it, so
                // HDT messages are not parsed on this path.
                Regex myRegex = new Regex(csRegEx_Kombi);
                MatchCollection myMatches = myRegex.Matches(m_csResponceNEMA);
                foreach (Match myMatch in myMatches)
                {
                    // Result("${GGA}") returns an empty string when this match was another type,
                    // so only the one filled group passes its check.
                    string csGGA = myMatch.Result("${GGA}");
                    if (!string.IsNullOrEmpty(csGGA))
                    {
                        // First GGA ever seen: creates the shared one-shot timer. AutoReset false
                        // means it fires once per start.
                        if (CL_GNSS.m_GGA_Timer == null)
                        {
                            CL_GNSS.m_GGA_Timer = new System.Timers.Timer(nTimer_GGA);
                            CL_GNSS.m_GGA_Timer.AutoReset = false;
                            CL_GNSS.m_GGA_Timer.Elapsed += new ElapsedEventHandler(GGA_Timer_Tick);
                        }
                        // The timer goes to the parser; this class never starts it, so when the
                        // timeout runs depends on the parser. The stored value is overwritten even
                        // if the result equals the default, and then the flags below stay
                        // unchanged.
                        m_clLastGGA = Parser.CL_GNSS.ParseGGA(csGGA, m_GGA_Timer);
                        csRawGGA = csGGA;
                        // A result equal to the type's default value counts as a failed parse: no
                        // event and no re-arming of the notice.
                        if (!m_clLastGGA.Equals(default(Parser.GGA_Data)))
                        {
                            m_bExGGA = false;
                            bGGAUpdate = true;
                        }
                    }

                    string csGST = myMatch.Result("${GST}");
                    if (!string.IsNullOrEmpty(csGST))
                    {
                        if (CL_GNSS.m_GST_Timer == null)
                        {
                            CL_GNSS.m_GST_Timer = new System.Timers.Timer(nTimer_GST);
                            CL_GNSS.m_GST_Timer.AutoReset = false;
                            CL_GNSS.m_GST_Timer.Elapsed += new ElapsedEventHandler(GST_Timer_Tick);
                        }
                        // Same pattern as GGA: lazy timer, parse, and on success clear the notice
                        // flag and mark an update.
                        m_clLastGST = Parser.CL_GNSS.ParseGST(csGST, m_GST_Timer);
                        if (!m_clLastGST.Equals(default(Parser.GST_Data)))
                        {
                            m_bExGST = false;
                            bGSTUpdate = true;
                        }
                    }

                    string csGSV = myMatch.Result("${GSV}");
                    if (!string.IsNullOrEmpty(csGSV))
                    {
                        if (CL_GNSS.m_GSV_Timer == null)
                        {
                            CL_GNSS.m_GSV_Timer = new System.Timers.Timer(nTimer_GSV);
                            CL_GNSS.m_GSV_Timer.AutoReset = false;
                            CL_GNSS.m_GSV_Timer.Elapsed += new ElapsedEventHandler(GSV_Timer_Tick);
                        }
                        // Each GSV match overwrites the stored value, so only the last one parsed
                        // in this chunk reaches the event after the loop.
                        m_clLastGSV = Parser.CL_GNSS.ParseGSV(csGSV, m_GSV_Timer);
                        if (!m_clLastGSV.Equals(default(Parser.GSV_Data)))
                        {
                            m_bExGSV = false;
                            bGSVUpdate = true;
                        }
                    }

                    string csGSA = myMatch.Result("${GSA}");
                    if (!string.IsNullOrEmpty(csGSA))
                    {
                        if (CL_GNSS.m_GSA_Timer == null)
                        {
                            CL_GNSS.m_GSA_Timer = new System.Timers.Timer(nTimer_GSA);
                            CL_GNSS.m_GSA_Timer.AutoReset = false;
                            CL_GNSS.m_GSA_Timer.Elapsed += new ElapsedEventHandler(GSA_Timer_Tick);
                        }
                        m_clLastGSA = Parser.CL_GNSS.ParseGSA(csGSA, m_GSA_Timer);
                        if (!m_clLastGSA.Equals(default(Parser.GSA_Data)))
                        {
                            m_bExGSA = false;
                            bGSAUpdate = true;
                        }
                    }

                    string csGMP = myMatch.Result("${GMP}");
                    if (!string.IsNullOrEmpty(csGMP))
                    {
                        if (CL_GNSS.m_GMP_Timer == null)
                        {
                            CL_GNSS.m_GMP_Timer = new System.Timers.Timer(nTimer_GMP);
                            CL_GNSS.m_GMP_Timer.AutoReset = false;
                            CL_GNSS.m_GMP_Timer.Elapsed += new ElapsedEventHandler(GMP_Timer_Tick);
                        }
                        // On this path the result is stored without the MapProjId check used on
                        // the per-type path.
                        m_clLastGMP = Parser.CL_GNSS.ParseGMP(csGMP, m_GMP_Timer);
                        if (!m_clLastGMP.Equals(default(Parser.GMP_Data)))
                        {
                            m_bExGMP = false;
                            bGMPUpdate = true;
                        }
                    }

                    string csGNPOS = myMatch.Result("${GNPOS}");
                    if (!String.IsNullOrEmpty(csGNPOS))
                    {
                        if (CL_GNSS.m_GNPOS_Timer == null)
                        {
                            CL_GNSS.m_GNPOS_Timer = new System.Timers.Timer(nTimer_GNPOS);
                            CL_GNSS.m_GNPOS_Timer.AutoReset = false;
                            CL_GNSS.m_GNPOS_Timer.Elapsed += new ElapsedEventHandler(GNPOS_Timer_Tick);
                        }
                        // GNPOS, GEINS and INSNAVI follow the same lazy-timer, parse and flag
                        // steps as the types above.
                        m_clLastGNPOS = Parser.CL_GNSS.Parser_GNPOS(csGNPOS, m_GNPOS_Timer);
                        if (!m_clLastGNPOS.Equals(default(Parser.GNPOS_Data)))
                        {
                            m_bExGNPOS = false;
                            bGNPOSUpdate = true;
                        }
                    }

                    string csGEINS = myMatch.Result("${GEINS}");
                    if (!String.IsNullOrEmpty(csGEINS))
                    {
                        if (CL_GNSS.m_GEINS_Timer == null)
                        {
                            CL_GNSS.m_GEINS_Timer = new System.Timers.Timer(nTimer_GEINS);
                            CL_GNSS.m_GEINS_Timer.AutoReset = false;
                            CL_GNSS.m_GEINS_Timer.Elapsed += new ElapsedEventHandler(GEINS_Timer_Tick);
                        }
                        m_clLastGEINS = Parser.CL_GNSS.Parser_GEINS(csGEINS, m_GEINS_Timer);
                        if (!m_clLastGEINS.Equals(default(Parser.GEINS_Data)))
                        {
                            m_bExGEINS = false;
                            bGEINSUpdate = true;
                        }
                    }
                    string csINSNAVI = myMatch.Result("${INSNAVI}");
                    if (!String.IsNullOrEmpty(csINSNAVI))
                    {
                        if (CL_GNSS.m_INSNAVI_Timer == null)
                        {
                            CL_GNSS.m_INSNAVI_Timer = new System.Timers.Timer(nTimer_GEINS);
                            CL_GNSS.m_INSNAVI_Timer.AutoReset = false;
                            CL_GNSS.m_INSNAVI_Timer.Elapsed += new ElapsedEventHandler(INSNAVI_Timer_Tick);
                        }
                        m_clLastINSNAVI = Parser.CL_GNSS.Parser_INSNAVI(csINSNAVI, m_INSNAVI_Timer);
                        if (!m_clLastINSNAVI.Equals(default(Parser.INSNAVI_Data)))
                        {
                            m_bExINSNAVI = false;
                            bINSNAVIUpdate = true;
                        }
                    }

                    // This runs inside the match loop, so it runs once per match, on the text
                    // after that match; the last match decides. The buffer is cut back to the text
                    // from a '$' or '@' to its end (with no RegexOptions.Singleline, '.' stops at a
                    // newline) or cleared if there is none. Changing the buffer here does not
                    // affect the current loop, which enumerates the matches of the old buffer.
                    Regex myRegex2 = new Regex(csRegEx_End);
                    // "$'" is the text after this match in the buffer. csRegEx_End keeps the first
                    // '$' or '@' on that text's final line through to the end. For example,
                    // "\r\n$GPGS" yields "$GPGS", and "\r\n" yields nothing.
                    MatchCollection myMatches2 = myRegex2.Matches(myMatch.Result("$'"));
                    // With no '$' or '@' on the final line, the whole remainder is dropped and the
                    // buffer starts empty for the next chunk.
                    if (myMatches2.Count == 0)
                        m_csResponceNEMA = string.Empty;
                    else
                        m_csResponceNEMA = myMatches2[0].Result("${Last}");
                }
                //Event
                if (bGGAUpdate)
                {
                    // The event carries whatever the last GGA parse of this call stored in the
                    // static field.
                    if (OnChangeGGA != null)
                    {
                        OnChangeGGA(this, new GGA_Data(m_clLastGGA));
                    }
                    // Forwards the raw text only for whole-second timestamps; 12:35:19.000 is
                    // forwarded, 12:35:19.200 is not. csRawGGA is the last GGA match of the call.
                    if (m_clLastGGA.Dt.Millisecond == 0)
                    {
                        if (this.OnChangeGGAForCorrData != null) OnChangeGGAForCorrData(this, new GGA_String(csRawGGA));
                    }
                }
                // The remaining types each raise their event once if any of their matches parsed
                // successfully during the loop.
                if (bGSTUpdate)
                {
                    if (OnChangeGST != null)
                        OnChangeGST(this, new GST_Data(m_clLastGST));
                }
                if (bGSVUpdate)
                {
                    if (OnChangeGSV != null)
                        OnChangeGSV(this, new GSV_Data(m_clLastGSV));
                }
                if (bGSAUpdate)
                {
                    if (OnChangeGSA != null)
                        OnChangeGSA(this, new GSA_Data(m_clLastGSA));
                }
                if (bGMPUpdate)
                {
                    if (OnChangeGMP != null)
                        OnChangeGMP(this, new GMP_Data(m_clLastGMP));
                }
                if (bGNPOSUpdate)
                {
                    if (OnChangeGNPOS != null)
                        OnChangeGNPOS(this, new GNPOS_Data(m_clLastGNPOS));
                }
                if (bGEINSUpdate)
                {
                    if (OnChangeGEINS != null)
                        OnChangeGEINS(this, new GEINS_Data(m_clLastGEINS));
                }
                if (bINSNAVIUpdate)
                {
                    if (OnChangeINSNAVI != null)
                        OnChangeINSNAVI(this, new INSNAVI_Data(m_clLastINSNAVI));
                }
            }
            else
            {//NotKombi
                // On the per-type path each type gets its own pattern, in the order GGA, GST, GSV,
                // GSA, GMP, GNPOS, GEINS, INSNAVI, HDT. Matched text is removed before the next
                // type is searched.
                Regex myRegexGGA = new Regex(csRegEx_GGA);
                MatchCollection myMatchesGGA = myRegexGGA.Matches(m_csResponceNEMA);
                // Every GGA match is parsed and, on success, raises its own event, unlike most
                // types below, where only the last match is used.
                foreach (Match myMatchGGA in myMatchesGGA)
                {
                    if (CL_GNSS.m_GGA_Timer == null)
                    {
                        CL_GNSS.m_GGA_Timer = new System.Timers.Timer(nTimer_GGA);
                        CL_GNSS.m_GGA_Timer.AutoReset = false;
                        CL_GNSS.m_GGA_Timer.Elapsed += new ElapsedEventHandler(GGA_Timer_Tick);
                    }
                    string sTemp = myMatchGGA.Result("${GGA}");
                    m_clLastGGA = Parser.CL_GNSS.ParseGGA(sTemp, m_GGA_Timer);
                    if (!m_clLastGGA.Equals(default(Parser.GGA_Data)))
                    {
                        m_bExGGA = false;
                        if (OnChangeGGA != null)
                        {
                            // "hh" in the format gives a 12-hour clock hour, so the logged time
                            // does not show AM or PM.
                            Logger.writeToLogFile("GGA_DT:"+m_clLastGGA.Dt.ToString("hh:mm:ss,fff"));
                            OnChangeGGA(this, new GGA_Data(m_clLastGGA));
                        }
                        if (m_clLastGGA.Dt.Millisecond == 0)
                        {
                            if (this.OnChangeGGAForCorrData != null) OnChangeGGAForCorrData(this, new GGA_String(sTemp));
                        }
                    }
                }
                // Removing consumed messages keeps the final tail step from holding a complete GGA
                // and parsing it again on the next call. Replace removes every occurrence, so
                // identical duplicates disappear in one pass.
                foreach (Match myMatchGGA in myMatchesGGA)
                {
                    m_csResponceNEMA = m_csResponceNEMA.Replace(myMatchGGA.Result("${GGA}"), string.Empty);
                }
                Regex myRegexGST = new Regex(csRegEx_GST);
                MatchCollection myMatchesGST = myRegexGST.Matches(m_csResponceNEMA);
                if (myMatchesGST.Count > 0)
                {
                    // Only the last GST of the chunk is parsed; earlier ones are still removed
                    // below without being parsed.
                    Match myMatchGST = myMatchesGST[myMatchesGST.Count - 1];
                    if (CL_GNSS.m_GST_Timer == null)
                    {
                        CL_GNSS.m_GST_Timer = new System.Timers.Timer(nTimer_GST);
                        CL_GNSS.m_GST_Timer.AutoReset = false;
                        CL_GNSS.m_GST_Timer.Elapsed += new ElapsedEventHandler(GST_Timer_Tick);
                    }
                    string sTemp = myMatchGST.Result("${GST}");
                    m_clLastGST = Parser.CL_GNSS.ParseGST(sTemp, m_GST_Timer);
                    if (!m_clLastGST.Equals(default(Parser.GST_Data)))
                    {
                        m_bExGST = false;
                        if (OnChangeGST != null)
                            OnChangeGST(this, new GST_Data(m_clLastGST));
                    }
                }
                foreach (Match myMatchGST in myMatchesGST)
                {
                    m_csResponceNEMA = m_csResponceNEMA.Replace(myMatchGST.Result("${GST}"), string.Empty);
                }



                // Runs on the buffer already stripped of GGA and GST text.
                Regex myRegexGSV = new Regex(csRegEx_GSV);
                MatchCollection myMatchesGSV = myRegexGSV.Matches(m_csResponceNEMA);
                if (myMatchesGSV.Count > 0)
                {
                    if(CL_GNSS.m_GSV_Timer == null)
                    {
                        CL_GNSS.m_GSV_Timer = new System.Timers.Timer(nTimer_GSV);
                        CL_GNSS.m_GSV_Timer.AutoReset = false;
                        CL_GNSS.m_GSV_Timer.Elapsed += new ElapsedEventHandler(GSV_Timer_Tick);
                    }
                    // All GSV matches are parsed in order, each overwriting the stored value. The
                    // success check and the single event look only at the final result.
                    foreach (Match myMatchGSV in myMatchesGSV)
                    {
                        string sTemp = myMatchGSV.Result("${GSV}");
                        m_clLastGSV = Parser.CL_GNSS.ParseGSV(sTemp, m_GSV_Timer);
                    }
                    if (!m_clLastGSV.Equals(default(Parser.GSV_Data)))
                    {
                        m_bExGSV = false;
                        if (OnChangeGSV != null)
                            OnChangeGSV(this, new GSV_Data(m_clLastGSV));
                    }
                }
                //Alles wegmachen
                foreach (Match myMatchGSV in myMatchesGSV)
                {
                    m_csResponceNEMA = m_csResponceNEMA.Replace(myMatchGSV.Result("${GSV}"), string.Empty);
                }

                Regex myRegexGSA = new Regex(csRegEx_GSA);
                MatchCollection myMatchesGSA = myRegexGSA.Matches(m_csResponceNEMA);
                if (myMatchesGSA.Count > 0)
                {
                    // As with GST, only the last match is parsed, and the match and the string
                    // below refer to the same message.
                    Match myMatchGSA = myMatchesGSA[myMatchesGSA.Count - 1];
                    if (CL_GNSS.m_GSA_Timer == null)
                    {
                        CL_GNSS.m_GSA_Timer = new System.Timers.Timer(nTimer_GSA);
                        CL_GNSS.m_GSA_Timer.AutoReset = false;
                        CL_GNSS.m_GSA_Timer.Elapsed += new ElapsedEventHandler(GSA_Timer_Tick);
                    }
                    string sTemp = myMatchesGSA[myMatchesGSA.Count - 1].Result("${GSA}");
                    m_clLastGSA = Parser.CL_GNSS.ParseGSA(sTemp, m_GSA_Timer);
                    if (!m_clLastGSA.Equals(default(Parser.GSA_Data)))
                    {
                        m_bExGSA = false;
                        if (OnChangeGSA != null)
                            OnChangeGSA(this, new GSA_Data(m_clLastGSA));
                    }
                }
                foreach (Match myMatchGSA in myMatchesGSA)
                {
                    m_csResponceNEMA = m_csResponceNEMA.Replace(myMatchGSA.Result("${GSA}"), string.Empty);
                }

                Regex myRegexGMP = new Regex(csRegEx_GMP);
                MatchCollection myMatchesGMP = myRegexGMP.Matches(m_csResponceNEMA);
                if (myMatchesGMP.Count > 0)
                {
                    Match myMatchGMP = myMatchesGMP[myMatchesGMP.Count - 1];
                    if (CL_GNSS.m_GMP_Timer == null)
                    {
                        CL_GNSS.m_GMP_Timer = new System.Timers.Timer(nTimer_GMP);
                        CL_GNSS.m_GMP_Timer.AutoReset = false;
                        CL_GNSS.m_GMP_Timer.Elapsed += new ElapsedEventHandler(GMP_Timer_Tick);
                    }
                    string sTemp = myMatchGMP.Result("${GMP}");
                    // Parses once to test MapProjId and again to store the result. With an empty
                    // MapProjId the stored value stays as it was, but the text is still removed
                    // below.
                    if (!String.IsNullOrEmpty(Parser.CL_GNSS.ParseGMP(sTemp, m_GMP_Timer).MapProjId))
                    {
                        m_clLastGMP = Parser.CL_GNSS.ParseGMP(sTemp, m_GMP_Timer);
                        if (!m_clLastGMP.Equals(default(Parser.GMP_Data)))
                        {
                            m_bExGMP = false;
                            if (OnChangeGMP != null)
                                OnChangeGMP(this, new GMP_Data(m_clLastGMP));
                        }
                    }
                }
                foreach (Match myMatchGMP in myMatchesGMP)
                {
                    m_csResponceNEMA = m_csResponceNEMA.Replace(myMatchGMP.Result("${GMP}"), string.Empty);
                }

                Regex myRegexGNPOS = new Regex(csRegEx_GNPOS);
                MatchCollection myMatchesGNPOS = myRegexGNPOS.Matches(m_csResponceNEMA);
                if (myMatchesGNPOS.Count > 0)
                {
                    Match myMatchGNPOS = myMatchesGNPOS[myMatchesGNPOS.Count - 1];
                    if (CL_GNSS.m_GNPOS_Timer == null)
                    {
                        CL_GNSS.m_GNPOS_Timer = new System.Timers.Timer(nTimer_GNPOS);
                        CL_GNSS.m_GNPOS_Timer.AutoReset = false;
                        CL_GNSS.m_GNPOS_Timer.Elapsed += new ElapsedEventHandler(GNPOS_Timer_Tick);
                    }
                    // Last-match rule again: only the newest GNPOS in the chunk is parsed.
                    string sTemp = myMatchesGNPOS[myMatchesGNPOS.Count - 1].Result("${GNPOS}");
                    m_clLastGNPOS = Parser.CL_GNSS.Parser_GNPOS(sTemp, m_GNPOS_Timer);
                    if (!m_clLastGNPOS.Equals(default(Parser.GNPOS_Data)))
                    {
                        m_bExGNPOS = false;
                        if (OnChangeGNPOS != null)
                            OnChangeGNPOS(this, new GNPOS_Data(m_clLastGNPOS));
                    }
                }
                foreach (Match myMatchGNPOS in myMatchesGNPOS)
                {
                    m_csResponceNEMA = m_csResponceNEMA.Replace(myMatchGNPOS.Result("${GNPOS}"), string.Empty);
                }

                Regex myRegexGEINS = new Regex(csRegEx_GEINS);
                MatchCollection myMatchesGEINS = myRegexGEINS.Matches(m_csResponceNEMA);
                if (myMatchesGEINS.Count > 0)
                {
                    // Only the newest '@GEINS' message is parsed; all matched GEINS text is
                    // removed afterwards.
                    Match myMatchGEINS = myMatchesGEINS[myMatchesGEINS.Count - 1];
                    if (CL_GNSS.m_GEINS_Timer == null)
                    {
                        CL_GNSS.m_GEINS_Timer = new System.Timers.Timer(nTimer_GEINS);
                        CL_GNSS.m_GEINS_Timer.AutoReset = false;
                        CL_GNSS.m_GEINS_Timer.Elapsed += new ElapsedEventHandler(GEINS_Timer_Tick);
                    }
                    string sTemp = myMatchesGEINS[myMatchesGEINS.Count - 1].Result("${GEINS}");
                    m_clLastGEINS = Parser.CL_GNSS.Parser_GEINS(sTemp, m_GEINS_Timer);
                    if (!m_clLastGEINS.Equals(default(Parser.GEINS_Data)))
                    {
                        m_bExGEINS = false;
                        if (OnChangeGEINS != null)
                            OnChangeGEINS(this, new GEINS_Data(m_clLastGEINS));
                    }
                }
                foreach (Match myMatchGEINS in myMatchesGEINS)
                {
                    m_csResponceNEMA = m_csResponceNEMA.Replace(myMatchGEINS.Result("${GEINS}"), string.Empty);
                }

                Regex myRegexINSNAVI = new Regex(csRegEx_INSNAVI);
                MatchCollection myMatchesINSNAVI = myRegexINSNAVI.Matches(m_csResponceNEMA);
                if (myMatchesINSNAVI.Count > 0)
                {
                    // Only the newest INSNAVI message is parsed, using the 15 s INSNAVI interval
                    // for a newly created timer.
                    Match myMatchINSNAVI = myMatchesINSNAVI[myMatchesINSNAVI.Count - 1];
                    if (CL_GNSS.m_INSNAVI_Timer == null)
                    {
                        CL_GNSS.m_INSNAVI_Timer = new System.Timers.Timer(nTimer_INSNAVI);
                        CL_GNSS.m_INSNAVI_Timer.AutoReset = false;
                        CL_GNSS.m_INSNAVI_Timer.Elapsed += new ElapsedEventHandler(INSNAVI_Timer_Tick);
                    }
                    string sTemp = myMatchesINSNAVI[myMatchesINSNAVI.Count - 1].Result("${INSNAVI}");
                    m_clLastINSNAVI = Parser.CL_GNSS.Parser_INSNAVI(sTemp, m_INSNAVI_Timer);
                    if (!m_clLastINSNAVI.Equals(default(Parser.INSNAVI_Data)))
                    {
                        m_bExINSNAVI = false;
                        if (OnChangeINSNAVI != null)
                            OnChangeINSNAVI(this, new INSNAVI_Data(m_clLastINSNAVI));
                    }
                }
                foreach (Match myMatchINSNAVI in myMatchesINSNAVI)
                {
                    m_csResponceNEMA = m_csResponceNEMA.Replace(myMatchINSNAVI.Result("${INSNAVI}"), string.Empty);
                }

                // HDT is handled only here, and, like GGA, every match is parsed and raises its
                // own event.
                Regex myRegexHDT = new Regex(csRegEx_HDT);
                MatchCollection myMatchesHDT = myRegexHDT.Matches(m_csResponceNEMA);

                foreach (Match myMatchHDT in myMatchesHDT)
                {
                    if (CL_GNSS.m_HDT_Timer == null)
                    {
                        CL_GNSS.m_HDT_Timer = new System.Timers.Timer(nTimer_HDT);
                        CL_GNSS.m_HDT_Timer.AutoReset = false;
                        CL_GNSS.m_HDT_Timer.Elapsed += new ElapsedEventHandler(HDT_Timer_Tick);
                    }
                    string csHDT = myMatchHDT.Result("${HDT}");

                    m_clLastHDT = Parser.CL_GNSS.ParseHDT(csHDT, m_HDT_Timer);
                    if (!m_clLastHDT.Equals(default(Parser.HDT_Data)))
                    {
                        m_bExHDT = false;
                        if (OnChangeHDT != null)
                        {
                            OnChangeHDT(this, new HDT_Data(m_clLastHDT));
                        }
                    }
                }

                // Removes the shorter HDT match text, which ends one character after '*'.
                foreach (Match myMatchHDT in myMatchesHDT)
                {
                    m_csResponceNEMA = m_csResponceNEMA.Replace(myMatchHDT.Result("${HDT}"), string.Empty);
                }


                // Keeps everything from the last '$' or '@' to the end of the buffer, which is a
                // partial message waiting for more bytes. Anything before it is discarded because
                // the buffer is cleared first.
                Regex myRegex2 = new Regex(@"(?<NEW>[\$@][^\$@]*\z)");
                // The pattern is anchored at \z and needs at least one character, so there is at
                // most one match: the last '$' or '@' and everything after it. A complete message
                // of an unknown type stays here until a later '$' or '@' arrives.
                MatchCollection myMatches2 = myRegex2.Matches(m_csResponceNEMA);
                // Cleared before the loop, so with no trailing '$' or '@' the buffer ends up
                // empty.
                m_csResponceNEMA = string.Empty;
                foreach (Match myMatch2 in myMatches2)
                {
                    m_csResponceNEMA = myMatch2.Result("${NEW}");
                    Logger.writeToLogFile("END: " + m_csResponceNEMA);
                }
            }
        }
        #endregion

        #region Timer

        /// <summary>
        /// Elapsed runs on a thread-pool thread, because no SynchronizingObject is set. It resets
        /// the shared GGA value and sends OnException only if the notice flag was not already set.
        /// </summary>
        internal void GGA_Timer_Tick(object sender, ElapsedEventArgs e)
        {
            m_clLastGGA = Parser.CL_GNSS.nullGGA;
            if (!m_bExGGA)
            {
                m_bExGGA = true;
                if (OnException != null)
                    OnException(this, new GNSS_Ex(eGNSS_EX.GGA));
            }
        }
        /// <summary>
        /// Same as the GGA handler for GST: reset the value and send a one-time OnException.
        /// </summary>
        internal void GST_Timer_Tick(object sender, ElapsedEventArgs e)
        {
            m_clLastGST = Parser.CL_GNSS.nullGST;
            if (!m_bExGST)
            {
                m_bExGST = true;
                if (OnException != null)
                    OnException(this, new GNSS_Ex(eGNSS_EX.GST));
            }
        }
        internal void GSV_Timer_Tick(object sender, ElapsedEventArgs e)
        {
            m_clLastGSV = Parser.CL_GNSS.nullGSV;
            if (!m_bExGSV)
            {
                m_bExGSV = true;
                if (OnException != null)
                    OnException(this, new GNSS_Ex(eGNSS_EX.GSV));
            }
        }
        internal void GSA_Timer_Tick(object sender, ElapsedEventArgs e)
        {
            m_clLastGSA = Parser.CL_GNSS.nullGSA;
            if (!m_bExGSA)
            {
                m_bExGSA = true;
                if (OnException != null)
                    OnException(this, new GNSS_Ex(eGNSS_EX.GSA));
            }
        }

        /// <summary>
        /// Resets the GMP value and sets its flag but raises no event, so a GMP timeout is visible
        /// only through the flag.
        /// </summary>
        internal void GMP_Timer_Tick(object sender, ElapsedEventArgs e)
        {
            m_clLastGMP = Parser.CL_GNSS.nullGMP;
            if (!m_bExGMP)
            {
                m_bExGMP = true;
            }
        }

        /// <summary>
        /// Signals a timeout by raising OnChangeGNPOS with the null record instead of OnException.
        /// GEINS and INSNAVI below do the same.
        /// </summary>
        internal void GNPOS_Timer_Tick(object sender, ElapsedEventArgs e)
        {
            m_clLastGNPOS = Parser.CL_GNSS.nullGNPOS;
            if (!m_bExGNPOS)
            {
                m_bExGNPOS = true;
                if (OnChangeGNPOS != null)
                    OnChangeGNPOS(this, new GNPOS_Data(Parser.CL_GNSS.nullGNPOS));
            }
        }
        internal void GEINS_Timer_Tick(object sender, ElapsedEventArgs e)
        {
            m_clLastGEINS = Parser.CL_GNSS.nullGEINS;
            if (!m_bExGEINS)
            {
                m_bExGEINS = true;
                if (OnChangeGEINS != null)
                    OnChangeGEINS(this, new GEINS_Data(Parser.CL_GNSS.nullGEINS));
            }
        }
        internal void INSNAVI_Timer_Tick(object sender, ElapsedEventArgs e)
        {
            m_clLastINSNAVI = Parser.CL_GNSS.nullINSNAVI;
            if (!m_bExINSNAVI)
            {
                m_bExINSNAVI = true;
                if (OnChangeINSNAVI != null)
                    OnChangeINSNAVI(this, new INSNAVI_Data(Parser.CL_GNSS.nullINSNAVI));
            }
        }

        /// <summary>
        /// Same as the GGA handler for HDT: reset the value and send a one-time OnException.
        /// </summary>
        internal void HDT_Timer_Tick(object sender, ElapsedEventArgs e)
        {
            m_clLastHDT = Parser.CL_GNSS.nullHDT;
            if (!m_bExHDT)
            {
                m_bExHDT = true;
                if (OnException != null)
                {
                    OnException(this, new GNSS_Ex(eGNSS_EX.HDT));
                }
            }
        }
        #endregion

        #region Get
        /// <summary>
        /// Return the static last values, so every instance sees the same record. GMP, GNPOS, GEINS
        /// and INSNAVI have no getter here and reach callers only through their events.
        /// </summary>
        public Parser.GGA_Data GGA
        {
            get { return m_clLastGGA; }
        }
        public Parser.GST_Data GST
        {
            get { return m_clLastGST; }
        }
        public Parser.GSV_Data GSV
        {
            get { return m_clLastGSV; }
        }
        public Parser.GSA_Data GSA
        {
            get { return m_clLastGSA; }
        }

        public Parser.HDT_Data HDT
        {
            get { return m_clLastHDT; }
        }
        #endregion
    }
}
