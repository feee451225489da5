/*
 * Drives a GNSS receiver over a byte stream. Incoming bytes are appended as ASCII text to a
 * buffer, NMEA sentences are stripped, and vendor reply patterns are cut out and passed to
 * DataWork, which parses them into the shared receiver data and raises battery, EBM or
 * receiver-data events. Commands are lists built by CL_Receiver_Verarbeitung and sent one at a
 * time by Befehl_senden through OnTransmitting. Each command waits until the receive handler sees
 * its answer or the send timer expires. Until IsAllChecked passes, every receive pass calls
 * StandardAbfragen to request the next missing value, and an auto-query timer keeps polling while
 * data arrives.
 */
#region UsingDirectives

using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Reflection;
using System.Timers;
using obmeno.ConnectionVS;
#endregion

namespace obmeno.Receiver.Konfig
{
    /// <summary>
    /// One instance serves one receiver connection. Connection_OnReceiving_Data must be subscribed
    /// to the connection's receive event, and OnTransmitting must be forwarded to the connection
    /// for commands to reach the device.
    /// </summary>
    public class CL_Receiver
    {
        /// <summary>
        /// Time of the latest received chunk, written on every receive pass. The auto-query timer
        /// compares against it to decide whether the device is still sending.
        /// </summary>
        private DateTime m_Last_DataIn;

        #region OnTransmitting
        /// <summary>
        /// Throws when xmtit some data
        /// </summary>
        public event EventHandler<DataStreamEventArgs> OnTransmitting; 
        #endregion

        /// <summary>
        /// Named and static, so every instance in the process shares this mutex, and any process
        /// opening the same name does too. It serialises raising OnTransmitting, so byte blocks
        /// from concurrent senders do not interleave.
        /// </summary>
        private static Mutex m_Mutex_Send = new Mutex(false, "Send_Mutex");
        private static Mutex m_Mutex_Befehl = new Mutex(false, "Befehl_Mutex");
        /// <summary>
        /// ASCII decoding turns any byte above 127 into '?', so the text buffer only carries 7-bit
        /// characters.
        /// </summary>
        private System.Text.ASCIIEncoding m_clEncoding = new System.Text.ASCIIEncoding();
        /// <summary>
        /// Accumulates decoded text across receive calls, because a reply can arrive split over
        /// several chunks. It is trimmed at the end of each pass, and matched replies stay in it
        /// until that trimming removes them.
        /// </summary>
        private System.String m_csResponceReceiver = string.Empty;
        /// <summary>
        /// Starts from the shared empty template, so every field reads as unknown until the parser
        /// fills it from replies.
        /// </summary>
        private CL_Receiver_Data.Receiver_Data m_clReceiver_Data = CL_Receiver_Data.nullReceiver_Daten;
        /// <summary>
        /// Handshake between Befehl_senden and the receive handler. The receive handler sets this
        /// flag when the current command's reply is seen, and the polling loop in Befehl_senden
        /// exits on it.
        /// </summary>
        private Boolean m_bAntwort = false;
        /// <summary>
        /// Text expected in the reply to the command now in flight. It is set before the bytes go
        /// out, so a fast reply is still recognised.
        /// </summary>
        private string m_csAntwort = string.Empty;
        /// <summary>
        /// Control-command kind of the command in flight. When it is not None, any received data
        /// ends the wait, even without an expected answer text.
        /// </summary>
        private eBefehl m_eBefehl = eBefehl.None;
        /// <summary>
        /// Incremented on each receive pass that finds data incomplete. StandardAbfragen runs only
        /// while it is below 50 and sets it back to 0 as its first step.
        /// </summary>
        private int m_nCheck = 0;
        /// <summary>
        /// One-shot timeout for a single command. Its Elapsed handler is attached per command and
        /// detached again either on timeout or when the answer arrives.
        /// </summary>
        private System.Timers.Timer m_SendTimer = new System.Timers.Timer();
        /// <summary>
        /// Set by SendTimer_Tick on a timer thread and polled by the wait loops in Befehl_senden.
        /// </summary>
        private bool m_bSendTimeOut = false;
        // Timer für die Autoabfral
        private System.Timers.Timer m_AutoAbfrageTimer = new System.Timers.Timer();
        /// <summary>
        /// True while a command list is being sent. Befehl_senden drops any list that arrives while
        /// this is set.
        /// </summary>
        internal bool m_bSendinAction = false;
        /// <summary>
        /// Guards the test-and-set of m_bSendinAction, so two threads cannot both start a sequence.
        /// </summary>
        private readonly object m_SendLock = new object();
        // Set while the receive handler runs StandardAbfragen on its own thread.
        [ThreadStatic] private static bool s_bImEmpfang;

        /// <summary>
        /// Prefix put in front of "&lt;LOG OK&gt;" and "+IMD:" payloads before parsing.
        /// "HiTarget_+IMD:" in EMB_Identifier depends on this exact text.
        /// </summary>
        internal static string m_csHiTargetIndex = "HiTarget_";
        #region Standard Abfragen
        private int m_nAbfragen = 0;
        /// <summary>
        /// Counts StandardAbfragen passes since the last readout query was sent. Every readout
        /// method sets it back to 0, and StandardAbfragenTimeOutReset only lets a query be repeated
        /// once it exceeds 10.
        /// </summary>
        private int m_n_Timeout = 0;
        /// <summary>
        /// Pending flags, one per readout. True means a query was sent and its result has not yet
        /// arrived, so StandardAbfragen waits instead of sending again.
        /// </summary>
        private bool m_b_Typ = false;
        private bool m_b_Mode = false;
        private bool m_b_Korrektur = false;
        private bool m_b_Kanal = false;
        private bool m_b_KanalListe = false;
        private bool m_b_Protokoll = false; 
        #endregion

        #region Construktor

        /// <summary>
        /// Records the desired position mode and correction source in ToSet_Data. Radio channel and
        /// protocol are set to -1 because this overload supplies none.
        /// </summary>
        public CL_Receiver(ePositionMode _ePositionMode, eKorrekturdaten _eKorrekturdaten)
        {
            m_clReceiver_Data.ToSet_Data.e_PositionMode = _ePositionMode;
            m_clReceiver_Data.ToSet_Data.e_Korrekturdaten = _eKorrekturdaten;

            m_clReceiver_Data.ToSet_Data.UHF_Channel = -1;
            m_clReceiver_Data.ToSet_Data.UHF_Protokol = -1;
        }
        /// <summary>
        /// Same as the other constructor, but also stores the requested radio channel and protocol
        /// as targets in ToSet_Data.
        /// </summary>
        public CL_Receiver(ePositionMode _ePositionMode, eKorrekturdaten _eKorrekturdaten, int _UHF_Channel, int _UHF_Protocol)
        {
            m_clReceiver_Data.ToSet_Data.e_PositionMode = _ePositionMode;
            m_clReceiver_Data.ToSet_Data.e_Korrekturdaten = _eKorrekturdaten;

            m_clReceiver_Data.ToSet_Data.UHF_Channel = _UHF_Channel;
            m_clReceiver_Data.ToSet_Data.UHF_Protokol = _UHF_Protocol;
        }


        #endregion Construktor

        #region OnDataReceived
        /// <summary>
        /// Abfangen der Empfangenen Daten vom Receiver im Raw-Format
        /// </summary>
        public void Connection_OnReceiving_Data(object sender, DataStreamEventArgs e)
        {
            // Starten der AutoAbfrage zum Daten erhalt
            Init_Autoabfrage(10);
			
            // Empfang-->Umwandeln-Byte in String
            m_csResponceReceiver += m_clEncoding.GetString(e.Response);
            // Filterung von <NULL>-Werten, die der Receiver manchmal sendet
            m_csResponceReceiver = m_csResponceReceiver.Replace("\0", "");

            // Abfrage ob die Antwort in dem String vorhanden ist
            if (!string.IsNullOrEmpty(m_csAntwort) || m_eBefehl != eBefehl.None)
            {
                // The flag is set once per command, so later occurrences of the expected answer in
                // the same buffer are ignored until Befehl_senden clears it for the next command.
                // A control command has no answer string, so any reply ends its wait.
                if (!m_bAntwort)
                {
                    // An empty expected answer here means a control command is in flight, and any
                    // chunk counts as its reply. Otherwise the whole accumulated buffer is
                    // searched. This runs before the NMEA stripping below, so an answer text
                    // inside a removed sentence still counts.
                    if (string.IsNullOrEmpty(m_csAntwort) || m_csResponceReceiver.Contains(m_csAntwort))
                    {
                        // Stopping and detaching the timer first keeps SendTimer_Tick from firing
                        // later and setting m_bSendTimeOut for a command that has already been
                        // answered. Detaching also keeps the next command's += from stacking a
                        // second handler.
                        m_SendTimer.Stop();
                        m_SendTimer.Elapsed -= SendTimer_Tick;
                        m_bAntwort = true;
                    }
                }
            }

            #region NMEA-Filter
            // Herausnemen der NMEA
            System.Text.RegularExpressions.Regex regNMEA_Hitarget =
                new System.Text.RegularExpressions.Regex(@"(?<NMEA>\$[GB]\w[^\*]+\*..\r\n)");
            // Removes complete sentences that start with "$G" or "$B", followed by a word
            // character, text up to '*', two checksum characters and CRLF. Without this they could
            // feed the reply patterns below. An unfinished sentence without CRLF stays in the
            // buffer until its tail arrives.
            m_csResponceReceiver = regNMEA_Hitarget.Replace(m_csResponceReceiver, string.Empty);

            // Septentrio NMEA
            System.Text.RegularExpressions.Regex regNMEA_Septentrio =
                new System.Text.RegularExpressions.Regex(@"(?<NMEA1>\$PSSN[^\*]+\*..\r\n)");
            // Removes complete "$PSSN" sentences in the same way.
            m_csResponceReceiver = regNMEA_Septentrio.Replace(m_csResponceReceiver, string.Empty); 
            #endregion

            #region Orginal Parser

            #region Received-Data-Filtern: "$PASHR" Hitarget
            // Empfangene Daten filtern "$PASHR"
            System.Text.RegularExpressions.Regex regExPASHR = new System.Text.RegularExpressions.Regex("(?<Data>\\$PASHR[^\\*]+)\\*");

            // Each "$PASHR" reply is taken up to its '*', and the checksum is left out of Data.
            // For example "$PASHR,PWR,…*hh" yields "$PASHR,PWR,…", which DataWork routes to the
            // battery branch.
            System.Text.RegularExpressions.MatchCollection regMatchColl_PASHR = regExPASHR.Matches(m_csResponceReceiver);

            if (regMatchColl_PASHR.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match regMatch_PASHR in regMatchColl_PASHR)
                {
                    string csDataPASHR = regMatch_PASHR.Result("${Data}");
                    DataWork(csDataPASHR);
                }
            } 
            #endregion

            #region Received-Data-Filtern "$R;" Hitarget
            // Identifikation erst verarbeiten, wenn sie vollständig empfangen wurde
            System.Text.RegularExpressions.Regex regEx_Hitarget_Ident = new System.Text.RegularExpressions.Regex(@"(?<Data>\$R; lif,identification)");

            // A "$R; lif,identification" reply is long and may span several chunks.
            System.Text.RegularExpressions.Match regMatch_Hitarget_Ident = regEx_Hitarget_Ident.Match(m_csResponceReceiver);

            if (regMatch_Hitarget_Ident.Success)
            {
                System.Text.RegularExpressions.Regex regEx_Hitarget_Ident_End = new System.Text.RegularExpressions.Regex(@"(?<Data>\<\/rxproduct>)");

                System.Text.RegularExpressions.Match regMatch_Hitarget_Ident_End = regEx_Hitarget_Ident_End.Match(m_csResponceReceiver);

                // If the closing "</rxproduct>" has not arrived yet, the whole pass ends here. All
                // later patterns, the Septentrio parser, StandardAbfragen and the buffer trimming
                // are skipped, so the buffer keeps growing until the identification is complete.
                if (!regMatch_Hitarget_Ident_End.Success) return;
            }

            // Empfangene Daten filtern "$R;"
            System.Text.RegularExpressions.Regex regEx_Hitarget_Rpro_Std = new System.Text.RegularExpressions.Regex(@"(?<Data>\$R; .*</rxproduct>)",
                                                                                                                      System.Text.RegularExpressions.RegexOptions.Singleline);

            // Singleline lets '.' cross line breaks, and the greedy ".*" spans from the first "$R;
            // " to the last "</rxproduct>". Several such blocks in the buffer therefore come out
            // as one match.
            System.Text.RegularExpressions.MatchCollection regMatchColl_Hitarget_Rpro_Std = regEx_Hitarget_Rpro_Std.Matches(m_csResponceReceiver);

            if (regMatchColl_Hitarget_Rpro_Std.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match regMatch_Hitarget_Rpro_Std in regMatchColl_Hitarget_Rpro_Std)
                {
                    string csData_Rpro_Std = regMatch_Hitarget_Rpro_Std.Result("${Data}");
                    DataWork(csData_Rpro_Std);
                }
            }
            #endregion

            #region Received-Data-Filtern: "$R:" Hitarget
            // The greedy class gives back one character so that a digit can precede '>', and that
            // digit and the '>' are left out of Data. For example "$R:abc 0>" yields "$R:abc ".
            System.Text.RegularExpressions.Regex regEx_Hitarget_R_Std = new System.Text.RegularExpressions.Regex(@"(?<Data>\$R:[^\>]+)\d\>");

            System.Text.RegularExpressions.MatchCollection regMatchColl_Hitarget_R_Std = regEx_Hitarget_R_Std.Matches(m_csResponceReceiver);

            if (regMatchColl_Hitarget_R_Std.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match regMatch_Hitarget_R_Std in regMatchColl_Hitarget_R_Std)
                {
                    string csData_R_Std = regMatch_Hitarget_R_Std.Result("${Data}");
                    DataWork(csData_R_Std);
                }
            }
            #endregion

            #region Received-Data-Filtern: "LOG_OK" Hitarget
            // Takes the text after "<LOG OK>" up to the first '#'.
            System.Text.RegularExpressions.Regex regEx_Hitarget_Log = new System.Text.RegularExpressions.Regex(@"\<LOG\sOK\>(?<Data>[^\#]+)\#",
                                                                                                                 System.Text.RegularExpressions.RegexOptions.Singleline);

            System.Text.RegularExpressions.MatchCollection regMatchColl_Hitarget_Log = regEx_Hitarget_Log.Matches(m_csResponceReceiver);

            if (regMatchColl_Hitarget_Log.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match regMatch_Hitarget_Log in regMatchColl_Hitarget_Log)
                {
                    string csData_Log = regMatch_Hitarget_Log.Result("${Data}");
                    // Substring(2) drops the first two characters of the payload, so the payload
                    // needs at least two characters. The rest is marked with the HiTarget prefix
                    // for the parser.
                    DataWork(m_csHiTargetIndex + csData_Log.Substring(2));
                }
            }
            #endregion

            #region Received-Data-Filtern: "+IMD" Hitarget
            // Singleline plus greedy ".*" runs from "+IMD:" to the last '#' in the buffer.
            System.Text.RegularExpressions.Regex regEx_Hitarget_IMD = new System.Text.RegularExpressions.Regex(@"(?<Data>(\+IMD\:).*)\#",
                                                                                                                System.Text.RegularExpressions.RegexOptions.Singleline);

            System.Text.RegularExpressions.MatchCollection regMatchColl_Hitarget_IMD = regEx_Hitarget_IMD.Matches(m_csResponceReceiver);

            if (regMatchColl_Hitarget_IMD.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match regMatch_Hitarget_IMD in regMatchColl_Hitarget_IMD)
                {
                    string csData_IMD = regMatch_Hitarget_IMD.Result("${Data}");
                    // With the prefix, the string starts with "HiTarget_+IMD:", so DataWork sends
                    // it down the EBM branch and raises OnEBMChange.
                    DataWork(m_csHiTargetIndex + csData_IMD);
                }
            }
            #endregion
			            
            #region Received-Data-Filtern: SOUTH G310 "@GNSS...x"
            // In this verbatim pattern, "\\n" matches a literal backslash followed by 'n', not a
            // line break. Multiline makes '$' match before each '\n'. The lazy body therefore ends
            // at the first such point, and a '\r' before the newline stays in Data.
            System.Text.RegularExpressions.Regex regEx_South_GNSS = new System.Text.RegularExpressions.Regex(@"(?<Data>@GNSS[\w\W]*?)(?:\\n|$)",
                                                                                                               System.Text.RegularExpressions.RegexOptions.Multiline);

            System.Text.RegularExpressions.MatchCollection regMatchColl_South_GNSS = regEx_South_GNSS.Matches(m_csResponceReceiver);

            if (regMatchColl_South_GNSS.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match regMatch_South_GNSS in regMatchColl_South_GNSS)
                {
                    string csData_South_GNSS = regMatch_South_GNSS.Result("${Data}");
                    DataWork(csData_South_GNSS);
                }
            }
            #endregion

            #region Received-Data-Filtern: SOUTH G320 "@GEINS*xx"
            // Takes "@GEINS" through a "*" and two word characters. The body cannot contain '$',
            // and backtracking ends the match at the last "*xx" before the next '$'.
            System.Text.RegularExpressions.Regex regEx_South_G320 = new System.Text.RegularExpressions.Regex(@"(?<GEINS>\@GEINS([\w\W][^\$]+\*\w\w))",
                                                                                                              System.Text.RegularExpressions.RegexOptions.Multiline);

            System.Text.RegularExpressions.MatchCollection regMatchColl_South_G320 = regEx_South_G320.Matches(m_csResponceReceiver);

            if (regMatchColl_South_G320.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match regMatch_South_G320 in regMatchColl_South_G320)
                {
                    string csData_South_G320 = regMatch_South_G320.Result("${GEINS}");
                    DataWork(csData_South_G320);
                }
            }
            #endregion

            #region Received-Data-Filtern: Satel EFGR G310 "#GET,..."
            // Same shape for "#GET," replies. Data that starts with "#GET,POWER.BATTERYLEVEL" is
            // routed by DataWork to the battery branch.
            System.Text.RegularExpressions.Regex regEx_Satel_EFGR_G310 = new System.Text.RegularExpressions.Regex(@"(?<Data>(#GET,[\w\W][^\$]+\*\w\w))",
                                                                                                                   System.Text.RegularExpressions.RegexOptions.Multiline);

            System.Text.RegularExpressions.MatchCollection regMatchColl_Satel_EFGR_G310 = regEx_Satel_EFGR_G310.Matches(m_csResponceReceiver);

            if (regMatchColl_Satel_EFGR_G310.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match regMatch_Satel_EFGR_G310 in regMatchColl_Satel_EFGR_G310)
                {
                    string csData_Satel_EFGR_G310 = regMatch_Satel_EFGR_G310.Result("${Data}");
                    DataWork(csData_Satel_EFGR_G310);
                }
            }
            #endregion

            #region Received-Data-Filtern: Tilt Module 
            // The '.' in "$INS.NAVI" is unescaped and matches any character, and the greedy ".*"
            // runs to the last '*'. Only data that starts with exactly "$INS.NAVI" counts as EBM
            // in DataWork.
            System.Text.RegularExpressions.Regex regEx_Tilt = new System.Text.RegularExpressions.Regex(@"(?<Data>(\$INS.NAVI).*)\*",
                                                                                                              System.Text.RegularExpressions.RegexOptions.Singleline);

            System.Text.RegularExpressions.MatchCollection regMatchColl_Tilt = regEx_Tilt.Matches(m_csResponceReceiver);

            if (regMatchColl_Tilt.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match regMatch_Tilt in regMatchColl_Tilt)
                {
                    string csData_Tilt = regMatch_Tilt.Result("${Data}");
                    DataWork(csData_Tilt);
                }
            }
            #endregion

            #endregion

            #region Received-Data-Befehl-Initiieren Satel
            // For Septentrio the whole remaining buffer goes to the modem parser, not single
            // matches, so it sees any text the patterns above did not claim.
            if (m_clReceiver_Data.Hersteller == eReceiverHersteller.Septentrio)
            {
                DataWork_Satel(m_csResponceReceiver);
            }
            #endregion

            #region Daten Abfrage
            // Once IsAllChecked is true, receive passes stop sending readout queries.
            if (!IsAllChecked())
            {
                m_nCheck++;
                if (m_nCheck < 50)
                {
                    // The thread-static flag marks only this thread. Commands that must wait for
                    // an answer are then moved to a pool thread, because waiting here would block
                    // the very receive calls that deliver their answer. The finally clears it even
                    // if a query throws.
                    s_bImEmpfang = true;
                    try { StandardAbfragen(); }
                    finally { s_bImEmpfang = false; }
                } 
                
            }
            #endregion

            // Verarbeitete Daten aus dem Puffer entfernen
            if (m_clReceiver_Data.Hersteller == eReceiverHersteller.HiTarget)
            {
                // Keeps everything from the last "#\r\n" on, marker included. For example
                // "…A#\r\nB" becomes "#\r\nB". A partly received reply after the marker survives
                // for the next pass.
                string csEchoDollarR = "#\r\n";
                if (m_csResponceReceiver.Contains(csEchoDollarR)) m_csResponceReceiver = m_csResponceReceiver.Substring(m_csResponceReceiver.LastIndexOf(csEchoDollarR));
            }
            else
            {
                string csNMEA = "\r\n";
                // Keeps everything from the last CRLF on. If the buffer holds no CRLF, nothing is
                // removed and the text keeps accumulating.
                if (m_csResponceReceiver.Contains(csNMEA)) m_csResponceReceiver = m_csResponceReceiver.Substring(m_csResponceReceiver.LastIndexOf(csNMEA));
            }

        }

        #endregion OnDataReceived

        #region OnTransmitting

        /// <summary>
        /// Raises OnTransmitting with a new event object around the same byte array. Empty arrays
        /// and the case of no subscribers send nothing. Befehl_senden calls it with a null sender.
        /// </summary>
        private void OnTransmittingHandler(object sender, DataStreamEventArgs e)
        {
            bool b_Mutex = false;

            try
            {
                // WaitOne without a timeout blocks until no other holder of the named mutex is
                // raising the event.
                b_Mutex = m_Mutex_Send.WaitOne();

                if (e.Response.Length > 0)
                    if (OnTransmitting != null)
                        OnTransmitting(this, new DataStreamEventArgs(e.Response));
            }
            finally
            {
                if (b_Mutex)
                {
                    // Released only when it was acquired, so an exception from WaitOne does not
                    // lead to releasing a mutex this thread does not own.
                    m_Mutex_Send.ReleaseMutex();
                }
            }
        }

        #endregion OnTransmitting
        #region OnAkkuChange
        /// <summary>
        /// Akku Werte des Receiver [mV] und [U/min]
        /// </summary>
        public event EventHandler<Konfig_Receiver_EventArgs.Akku_Daten> OnAkkuChange;

        #endregion

        #region OnEBMChange
        /// <summary>
        /// EBM Kalibrierang des Receivers. 
        /// Daten-->Inhalt: EBM_Kalib_OK EBM_Kalib_IllegalParam EBM_Kalib_Slow etc.
        /// </summary>
        public event EventHandler<Konfig_Receiver_EventArgs.EBM_Daten> OnEBMChange;
        #endregion

        #region OnReceiverDatenChange
        /// <summary>
        /// Daten des Receiver
        /// </summary>
        public event EventHandler<Konfig_Receiver_EventArgs.Receiver_Daten> OnReceiverDatenChange;

        #endregion

        #region DataWork
        /// <summary>
        /// Verwaltung der normalen Daten
        /// </summary>
        /// <param name="cs"></param>
        private void DataWork(string cs)
        {
            // Routing by prefix. Strings on the NMEA list are ignored. Battery prefixes raise
            // OnAkkuChange. EBM prefixes raise OnEBMChange (CheckEMB returns false for those).
            // Everything else raises OnReceiverDatenChange, but only when parsing changed the
            // data.
            if (CheckNoNMEA(cs))
            {
                if (CheckNoAkku(cs))
                {
                    if (CheckEMB(cs))
                    {
                        // Kopie der aktuellen öffnen
                        CL_Receiver_Data.Receiver_Data _Kopie_ReceiverDaten = CL_Receiver_Data.Clone(m_clReceiver_Data);

                        // The parser receives the data by ref and also returns it, and the result
                        // replaces the field. The copy taken just before is what the change check
                        // compares against, using Receiver_Data.Equals.
                        m_clReceiver_Data = CL_Receiver_Parser.Parser(cs, ref m_clReceiver_Data, this);

                        // Receiver daten an GUI übertragen, sollten sie geändert haben
                        if (!m_clReceiver_Data.Equals(_Kopie_ReceiverDaten))
                        {
                            if (OnReceiverDatenChange != null)
                                OnReceiverDatenChange(this, new Konfig_Receiver_EventArgs.Receiver_Daten(m_clReceiver_Data));
                        }
                    }
                    else
                    {
                        // The EBM branch raises its event on every such string, whether or not the
                        // parse changed anything, and passes only the Libelle part.
                        m_clReceiver_Data = CL_Receiver_Parser.Parser(cs, ref m_clReceiver_Data, this);

                        if (OnEBMChange != null)
                            OnEBMChange(this, new Konfig_Receiver_EventArgs.EBM_Daten(m_clReceiver_Data.Libelle));

                    }
                }
                else
                {
                    // The battery branch likewise raises on every matching string and passes only
                    // the Akku part.
                    m_clReceiver_Data = CL_Receiver_Parser.Parser(cs, ref m_clReceiver_Data, this);

                    if (OnAkkuChange != null)
                        OnAkkuChange(this, new Konfig_Receiver_EventArgs.Akku_Daten(m_clReceiver_Data.Akku));
                }
            }
        }

        /// <summary>
        /// Verwaltung der Funkmodem Daten für die Septentrio
        /// </summary>
        /// <param name="cs"></param>
        private void DataWork_Satel(string cs)
        {
            // Kopie der aktuellen öffnen
            CL_Receiver_Data.Receiver_Data _Kopie_ReceiverDaten = CL_Receiver_Data.Clone(m_clReceiver_Data);

            // The modem parser updates the data in place through the ref. The copy taken before is
            // then compared to decide whether listeners are told.
            CL_Receiver_Praser_Septentrio.PraserModem(cs, ref m_clReceiver_Data, this);

            // Receiver daten an GUI übertragen, sollten sie geändert haben
            if (!m_clReceiver_Data.Equals(_Kopie_ReceiverDaten))
            {
                if (OnReceiverDatenChange != null)
                    OnReceiverDatenChange(this, new Konfig_Receiver_EventArgs.Receiver_Daten(m_clReceiver_Data));
            }
        }

        /// <summary>
        /// Returns false when the string starts with any listed NMEA prefix. StartsWith with a
        /// plain string argument compares culture-sensitively.
        /// </summary>
        private bool CheckNoNMEA(string cs)
        {
            foreach (string cs1 in GNSS_Identifier())
            {
                if (cs.StartsWith(cs1))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false for battery replies. A fresh identifier list is built on each call.
        /// </summary>
        private bool CheckNoAkku(string cs)
        {
            foreach (string cs1 in AKKU_Identifier())
            {
                if (cs.StartsWith(cs1))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false for EBM or tilt replies, so a true result means the string is an ordinary
        /// reply.
        /// </summary>
        private bool CheckEMB(string cs)
        {
            foreach (string cs1 in EMB_Identifier())
            {
                if (cs.StartsWith(cs1))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region ResetReceiverData
        /// <summary>
        /// Funktonsabfragewerte zurücksetzten
        /// </summary>
        public void ResetReceiverData()
        {
            // The target settings are copied first, because the data object is replaced next and
            // they would otherwise be lost.
            CL_Receiver_Data.Set_Data _StorTemp_ToSetData = m_clReceiver_Data.ToSet_Data.Clone();

            // Resetting to the empty template makes StandardAbfragen and IsAllChecked treat every
            // value as unknown, so the next receive passes read everything again from the type
            // onward.
            m_clReceiver_Data = CL_Receiver_Data.nullReceiver_Daten;

            // Listeners receive the emptied data right away, before any new reply arrives.
            if (OnReceiverDatenChange != null)
                OnReceiverDatenChange(this, new Konfig_Receiver_EventArgs.Receiver_Daten(m_clReceiver_Data));

            // Clearing the counter and all pending flags lets the next StandardAbfragen pass send
            // its first query at once, without waiting out a timeout.
            m_n_Timeout = 0;

            m_b_Typ = false;
            m_b_Mode = false;
            m_b_Korrektur = false;
            m_b_Kanal = false;
            m_b_KanalListe = false;
            m_b_Protokoll = false;

            // The saved targets are restored as a copy, so the instance kept from before the reset
            // and the data object share nothing.
            m_clReceiver_Data.ToSet_Data = _StorTemp_ToSetData.Clone();
        }
        #endregion

        #region Receiver_Typ_Auslesen
        /// <summary>
        /// Abfrage des Receiver in einem Befehl
        /// </summary>
        public void Receiver_Typ_Auslesen()
        {
            // Marks the type query as pending and restarts the timeout count, so StandardAbfragen
            // waits more than 10 passes before sending it again.
            m_n_Timeout = 0;
            m_b_Typ = true;

            Befehl_senden(CL_Receiver_Verarbeitung.Receiver_Typ_Auslesen(m_clReceiver_Data));
        }

        /// <summary>
        /// Gesamteinstellungen im Receiver Ausgelesen
        /// </summary>
        public void Receiver_Einstellungen_Auslesen()
        {
        }
        #endregion

        #region Funkmodem
        #region Funkmodem_Einstellen
        /// <summary>
        /// Einstellung des Funkmodems
        /// </summary>
        /// <param name="Kanal">Neuer Funkmodemkanal</param>
        /// <param name="Protokol">Neues Funkmodemprotokoll</param>
        public void Funkmodem_Einstellen(int Kanal, eRadioProtocol Protokol)
        {
            // The command list is built from the current data plus the new channel and protocol.
            // Nothing is read back here.
            Befehl_senden(CL_Receiver_Verarbeitung.Funkmodem_Einstellen(m_clReceiver_Data, Kanal, Protokol));
        }
        #endregion

        #region Funkmodem_Auslesen
        /// <summary>
        /// Auslesen der Funkmodemeinstellungen
        /// </summary>
        public void Funkmodem_Auslesen()
        {
            // All three radio values are marked pending together, because the combined readout is
            // expected to answer all of them.
            m_n_Timeout = 0;

            m_b_Kanal = true;
            m_b_KanalListe = true;
            m_b_Protokoll = true;

            Befehl_senden(CL_Receiver_Verarbeitung.Funkmodem_Auslesen(m_clReceiver_Data));
        }
        #endregion

        #region Funkmodem_Kanal_Einstellen
        /// <summary>
        /// Funkmodem neuer Kanal einstellen
        /// </summary>
        /// <param name="Kanal">Neuer Funkmodem Kanal</param>
        public void Funkmodem_Funkkanal_Einstellen(int Kanal)
        {
            // Sends only the channel change. A later readout must confirm the new value.
            Befehl_senden(CL_Receiver_Verarbeitung.Funkmodem_Funkkanal_Einstellen(m_clReceiver_Data, Kanal));
        }
        #endregion

        #region Funkmodem_Kanal_Auslesen
        /// <summary>
        /// Funkmodem Aktiven Kanal auslesen
        /// </summary>
        public void Funkmodem_Funkkanal_Auslesen()
        {
            // Marks only the active channel as pending.
            m_n_Timeout = 0;

            m_b_Kanal = true;

            Befehl_senden(CL_Receiver_Verarbeitung.Funkmodem_Funkkanal_Auslesen(m_clReceiver_Data));
        }
        #endregion

        #region Funkmodem_Protokol_Einstellen
        /// <summary>
        /// Funmodemprotokoll einstellen
        /// </summary>
        /// <param name="Protokoll">Neues Funkmodemprotokoll</param>
        public void Funkmodem_Funkprotokoll_Einstellen(eRadioProtocol Protokoll)
        {
            // None is ignored, so no command is built for an unset protocol.
            if (Protokoll != eRadioProtocol.None)
            {
                Befehl_senden(CL_Receiver_Verarbeitung.Funkmodem_Funkprotokoll_Einstellen(m_clReceiver_Data, Protokoll));
            }
        }
        #endregion

        #region Funkmodem_Protokol_Auslesen
        /// <summary>
        /// Funkmodem aktives Protokoll auslesen
        /// </summary>
        public void Funkmodem_Funkprotokoll_Auslesen()
        {
            // Marks only the protocol as pending.
            m_n_Timeout = 0;

            m_b_Protokoll = true;

            Befehl_senden(CL_Receiver_Verarbeitung.Funkmodem_Funkprotokoll_Auslesen(m_clReceiver_Data));
        }
        #endregion

        #region Funkmodem_Kanalliste_Auslesen
        /// <summary>
        /// Funkmodem Kanalliste auslesen
        /// </summary>
        public void Funkmodem_Kanalliste_Auslesen()
        {
            m_n_Timeout = 0;

            // The existing list is emptied before reading, so the new answers fill it fresh
            // instead of adding to old entries. A null list is left null for the parser to create.
            if (m_clReceiver_Data.Einstellungen_Funkmodem.Kanalliste != null) m_clReceiver_Data.Einstellungen_Funkmodem.Kanalliste.Clear();

            m_b_KanalListe = true;

            Befehl_senden(CL_Receiver_Verarbeitung.Funkmodem_Kanalliste_Auslesen(m_clReceiver_Data));
        } 
        #endregion
        #endregion

        #region Receiver_Modus_Auslesen
        /// <summary>
        /// Auslesen des Receiver Modus [Rover, Basis]
        /// </summary>
        public void Receiver_Modus_Auslesen()
        {
            // Marks the position mode as pending.
            m_n_Timeout = 0;

            m_b_Mode = true;

            Befehl_senden(CL_Receiver_Verarbeitung.Receiver_Modus_Auslesen(m_clReceiver_Data));
        }
        #endregion

        #region Receiver_Modus_Einstellen
        /// <summary>
        /// Einstellung des Receiver Modus [Rover, Basis]
        /// </summary>
        /// <param name="_ePositionMode"> [Rover, Basis]</param>
        public void Receiver_Modus_Einstellen(ePositionMode _ePositionMode)
        {
            // Only Basis and Rover do anything. The target is stored in ToSet_Data before the
            // reset commands are built, so the builders can read it. Any other value leaves the
            // receiver untouched.
            switch (_ePositionMode)
            {
                case ePositionMode.Basis:
                    m_clReceiver_Data.ToSet_Data.e_PositionMode = ePositionMode.Basis;

                    Receiver_Modus_Basis_Einstellen();
                    break;
                case ePositionMode.Rover:
                    m_clReceiver_Data.ToSet_Data.e_PositionMode = ePositionMode.Rover;

                    Receiver_Modus_Rover_Einstellen();
                    break;
            }
        }

        /// <summary>
        /// Three separate sends run in sequence on the calling thread: the type query if the type
        /// is unknown, the Basis reset, and then a mode readback.
        /// </summary>
        private void Receiver_Modus_Basis_Einstellen()
        {
            if (m_clReceiver_Data.Receivertyp == eReceiverType.Unknown) Receiver_Typ_Auslesen();

            Befehl_senden(CL_Receiver_Verarbeitung.Reset_Receiver_Basis(m_clReceiver_Data));

            Receiver_Modus_Auslesen();
        }

        /// <summary>
        /// Same sequence as the Basis case, but with the Rover reset.
        /// </summary>
        private void Receiver_Modus_Rover_Einstellen()
        {
            if (m_clReceiver_Data.Receivertyp == eReceiverType.Unknown) Receiver_Typ_Auslesen();

            Befehl_senden(CL_Receiver_Verarbeitung.Reset_Receiver_Rover(m_clReceiver_Data));

            Receiver_Modus_Auslesen();
        } 
        #endregion

        #region Receiver_Korrekturdatenausgabe_Auslesen
        /// <summary>
        /// Empfang-Modus Auslesen
        /// </summary>
        public void Receiver_Korrekturdatenquelle_Auslesen()
        {
            // Marks the correction source as pending and sends the query.
            m_n_Timeout = 0;
            m_b_Korrektur = true;
            Befehl_senden(CL_Receiver_Verarbeitung.Receiver_Korrekturdatenquelle_Auslesen(m_clReceiver_Data));
        }
        #endregion

        #region Receiver_Korrekturdatenausgabe_Einstellen
        /// <summary>
        /// Einstellung des Receiver-Korrekturdatenquelle [Funkmodem, Verbindung]
        /// </summary>
        /// <param name="_eKorrekturdatenquelle">Korrekturdatenquelle [Funkmodem, Verbindung]</param>
        public void Receiver_Korrekturdatenquelle_Einstellen(eKorrekturdaten _eKorrekturdatenquelle)
        {
            // The type is read first when unknown, because the command builders depend on it.
            if (m_clReceiver_Data.Receivertyp == eReceiverType.Unknown) Receiver_Typ_Auslesen();

            // Nothing is sent when the receiver already reports the requested source. Otherwise
            // the target is stored, the change is sent, and the source is read back.
            if (m_clReceiver_Data.Empfang_Korrekturdaten != _eKorrekturdatenquelle)
            {
                m_clReceiver_Data.ToSet_Data.e_Korrekturdaten = _eKorrekturdatenquelle;

                Befehl_senden(CL_Receiver_Verarbeitung.Receiver_Korrekturdatenquelle_Einstellen(m_clReceiver_Data, _eKorrekturdatenquelle));

                Receiver_Korrekturdatenquelle_Auslesen();
            }
        } 
        #endregion

        #region Basis_Position_Ermittel
        /// <summary>
        /// Startet die Positionsbestimmung des Receiver im Basis-Modus
        /// </summary>
        public void Basis_Position_Ermittel()
        {
            // The receiver is switched to Basis first if it is not already there, then the
            // position determination command is sent.
            if (m_clReceiver_Data.Receivertyp == eReceiverType.Unknown) Receiver_Typ_Auslesen();

            if (m_clReceiver_Data.Position_Mode != ePositionMode.Basis) Receiver_Modus_Einstellen(ePositionMode.Basis);

            Befehl_senden(CL_Receiver_Verarbeitung.Basis_Position_Ermitteln(m_clReceiver_Data));
        }
        #endregion

        #region Basis_Position_Erzwingen
        /// <summary>
        /// Mit dieser Funktion wird die Basis Mitte des Receivers nicht gesucht, sondern vorgegeben
        /// </summary>
        /// <param name="Latitude">Wert des neuen Latitude [rad|deg]</param>
        /// <param name="Longitude">Wert des neuen Longitude [rad|deg]</param>
        /// <param name="Altitude">Wert des neuen Altitude [m]</param>
        public void Basis_Position_Setzen(double Latitude, double Longitude, double Altitude)
        {
            // Sends the coordinates as given, without changing the mode and without reading
            // anything back.
            if (m_clReceiver_Data.Receivertyp == eReceiverType.Unknown) Receiver_Typ_Auslesen();

            Befehl_senden(CL_Receiver_Verarbeitung.Basis_Position_Setzen(m_clReceiver_Data, Latitude, Longitude, Altitude));
        } 
        #endregion

        #region Tilt_On_Off
        /// <summary>
        /// Tilt Ein/Ausschaltung
        /// </summary>
        /// <param name="TiltON">Tilt Ein/Ausschaltung [True/False]</param>
        /// <param name="_RodLenght">Interne Länge der Lotstange [mm]</param>
        /// <param name="_APC">Abstand von der Spitze zum Antennenmittelpunkt [mm]</param>
        public void Tilt_OnOff(bool TiltON, double _RodLenght, double _APC)
        {
            // Rod length and antenna distance are handed to the builder unchanged. No answer
            // handling beyond what the built list asks for.
            Befehl_senden(CL_Receiver_Verarbeitung.Receiver_Tilt_OnOff(m_clReceiver_Data, TiltON, _RodLenght, _APC));
        }
        #endregion

        #region EMB_Kalib
        /// <summary>
        /// Startet die EBM-Kalibration
        /// </summary>
        public void EMB_Kalib()
        {
            // The builder gets the data by ref, so it can change fields before the list is sent.
            Befehl_senden(CL_Receiver_Verarbeitung.Receiver_EBM_Kalib(ref m_clReceiver_Data));
        }
        #endregion

        #region EMB_Kalib_Date_Auslesen
        /// <summary>
        /// Datum zu welchem die Kalibieruung des EBM's stattgefunden hat
        /// </summary>
        public void EMB_Kalib_Date_Auslesen()
        {
            // Restarts the timeout count but sets no pending flag. StandardAbfragen asks again on
            // every qualifying pass while the date is still unset.
            m_n_Timeout = 0;
            Befehl_senden(CL_Receiver_Verarbeitung.Receiver_EBM_Kalib_Date_Auslesen(ref m_clReceiver_Data));
        } 
        #endregion

        #region Reset_Receiver
        /// <summary>
        /// Mode values other than Basis and Rover fall back to the Rover reset.
        /// </summary>
        public void Reset_Receiver(ePositionMode Mode)
        {
            if (m_clReceiver_Data.Receivertyp == eReceiverType.Unknown) Receiver_Typ_Auslesen();

            switch (Mode)
            {
                case ePositionMode.Basis:
                    Befehl_senden(CL_Receiver_Verarbeitung.Reset_Receiver_Basis(m_clReceiver_Data));
                    break;
                case ePositionMode.Rover:
                    Befehl_senden(CL_Receiver_Verarbeitung.Reset_Receiver_Rover(m_clReceiver_Data));
                    break;
                default:
                    Befehl_senden(CL_Receiver_Verarbeitung.Reset_Receiver_Rover(m_clReceiver_Data));
                    break;
            }
        } 
        #endregion

        #region Restart_Receiver
        /// <summary>
        /// Startet den Receiver neu
        /// </summary>
        public void Restart_Receiver()
        {
            // The type is read first when unknown, then the restart list is sent.
            if (m_clReceiver_Data.Receivertyp == eReceiverType.Unknown) Receiver_Typ_Auslesen();

            Befehl_senden(CL_Receiver_Verarbeitung.Restart_Receiver(m_clReceiver_Data));
        } 
        #endregion

        #region StandardAbfragen()
        /// <summary>
        /// Reine Wertüberprüfung im Receiver
        /// überprüft bis alle nöztigen Daten vorhanden sind.
        /// </summary>
        /// <returns>True or False</returns>
        private bool StandardAbfragen()
        {
            // unbedingt am Anfang: sonst kann Überschreitung entstehen und Anzeige wird flackern (überschreitung "ConfigInProzess" Karfe wird zu scnhell beendet.
            m_nCheck = 0;

            // Each call handles one missing item, in order: type, position mode, and for a Rover
            // the correction source and radio settings. If the item's query is pending, the call
            // waits; otherwise it sends the query. For example, after Receiver_Typ_Auslesen sets
            // the counter to 0, passes 1–10 wait, pass 11 clears m_b_Typ, and pass 12 sends the
            // query again.
            m_n_Timeout++;

            if (m_clReceiver_Data.Receivertyp == eReceiverType.Unknown)
            {
                // ReadoutInProzess stays true until a Rover branch finishes or IsAllChecked
                // passes.
                m_clReceiver_Data.ReadoutInProzess = true;

                if (!m_b_Typ)
                    Receiver_Typ_Auslesen();
                else
                    StandardAbfragenTimeOutReset(ref m_b_Typ);

                return false;
            }

            switch (m_clReceiver_Data.Position_Mode)
            {
                case ePositionMode.Unkown:
                    if (!m_b_Mode)
                        Receiver_Modus_Auslesen();
                    else
                        StandardAbfragenTimeOutReset(ref m_b_Mode);

                    break;
                case ePositionMode.Rover:
                    switch (m_clReceiver_Data.Empfang_Korrekturdaten)
                    {
                        case eKorrekturdaten.NichtAbgerufen:
                            if (!m_b_Korrektur)
                                Receiver_Korrekturdatenquelle_Auslesen();
                            else
                                StandardAbfragenTimeOutReset(ref m_b_Korrektur);

                            return false;
                        case eKorrekturdaten.Funkmodem:
                            // When all three radio values are unknown, the combined readout is
                            // sent without checking any pending flag. It is therefore repeated on
                            // every pass until at least one value arrives.
                            if (m_clReceiver_Data.Einstellungen_Funkmodem.AktiverKanal == -1 &&
                                m_clReceiver_Data.Einstellungen_Funkmodem.Kanalliste == null &&
                                m_clReceiver_Data.Einstellungen_Funkmodem.Protokoll == eRadioProtocol.None)
                            {
                                Funkmodem_Auslesen();

                                return false;
                            }
                            // From here on the radio values are requested one at a time, list
                            // first, then active channel, then protocol. Each has its own pending
                            // flag and timeout.
                            if (m_clReceiver_Data.Einstellungen_Funkmodem.Kanalliste == null)
                            {
                                if (!m_b_KanalListe)
                                    Funkmodem_Kanalliste_Auslesen();
                                else
                                    StandardAbfragenTimeOutReset(ref m_b_KanalListe);

                                return false;
                            }

                            if (m_clReceiver_Data.Einstellungen_Funkmodem.AktiverKanal == -1)
                            {
                                if (!m_b_Kanal)
                                    Funkmodem_Funkkanal_Auslesen();
                                else
                                    StandardAbfragenTimeOutReset(ref m_b_Kanal);

                                return false;
                            }

                            if (m_clReceiver_Data.Einstellungen_Funkmodem.Protokoll == eRadioProtocol.None)
                            {
                                if (!m_b_Protokoll)
                                    Funkmodem_Funkprotokoll_Auslesen();
                                else
                                    StandardAbfragenTimeOutReset(ref m_b_Protokoll);

                                return false;
                            }

                            // All radio values are known, so the readout is complete for a Rover
                            // using the radio modem.
                            m_clReceiver_Data.ReadoutInProzess = false;

                            return true;

                        case eKorrekturdaten.Verbindung:
                            // A Rover that gets corrections over the connection needs no radio
                            // settings.
                            m_clReceiver_Data.ReadoutInProzess = false;

                            return true;
                    }
                    // Reached for a Rover whose correction source is Unknown. It falls through to
                    // the EBM date check, like the Basis and unknown-mode cases.
                    break;
                case ePositionMode.Basis:
                    break;
                default:
                    break;
            }

            // The calibration date is queried only for receivers with EBM and only while the date
            // still has its default value.
            if (m_clReceiver_Data.Libelle.HasEBM && m_clReceiver_Data.Libelle.EBM_KalibDate == default(DateTime))
                EMB_Kalib_Date_Auslesen();

            // The return value is ignored by the receive handler. Only the queries sent along the
            // way matter.
            return false;
        }

        /// <summary>
        /// Receives the pending flag by ref. Once more than 10 passes have gone by since the last
        /// query, it clears the flag so the caller's next pass sends that query again.
        /// </summary>
        private void StandardAbfragenTimeOutReset(ref bool _CheckVariable)
        {
            if (m_n_Timeout > 10)
            {
                m_n_Timeout = 0;
                _CheckVariable = false;
            }
        }

        #endregion

        #region Befehl_senden()
        private void Befehl_senden(List<ToSendBefehl> Liste)
        {
            // On the receive thread a command that waits would block the very receive calls that
            // flag its answer, so such a list is sent from a pool thread.
            if (s_bImEmpfang && Liste.Exists(b => !string.IsNullOrEmpty(b.Antwort) || b.EBefehl != eBefehl.None))
            {
                // Runs the same list again on a pool thread. The thread-static flag is false
                // there, so that call goes through the normal path. Lists without any waiting
                // command are still sent directly on the receive thread.
                ThreadPool.QueueUserWorkItem(delegate { Befehl_senden(Liste); });
                return;
            }

            bool b_Mutex = false;
            bool b_Reset = false;

            try
            {
                // The flag is checked and set under a lock. A call made while a sequence is running is
                // dropped, not queued.
                lock (m_SendLock)
                {
                    if (m_bSendinAction) return;

                    m_bSendinAction = true;
                }

                // ConfigInProzess stays true for the whole list and is cleared after the loop,
                // also when a timeout broke out of it.
                m_clReceiver_Data.ConfigInProzess = true;

                foreach (ToSendBefehl cl in Liste)
                {
                    #region Member Definitionen
                    // The answer state is cleared per command before any bytes go out. A late
                    // reply to the previous command can then no longer mark this one as answered
                    // before its own expected text is set.
                    m_bAntwort = false;
                    m_csAntwort = null;
                    m_eBefehl = eBefehl.None;
                    m_bSendTimeOut = false;
                    #endregion

                    // ermöglicht die Verarbeitung des Antwortergebnisses für Steuerbefehle
                    m_clReceiver_Data.OnlyForAltus_Funkmodem = (cl.EBefehl != eBefehl.None);

                    #region Receiver neu starten
                    // A "Reboot" entry sends nothing and waits for no answer. Only its WaitTime
                    // pause below applies.
                    if (cl.Befehl == "Reboot")
                    {
                    }
                    #endregion

                    #region Aktiver SendTimer
                    else
                    {
                        // An entry with an empty command sends nothing. Its expected answer stays
                        // null, so no wait follows either.
                        if (!string.IsNullOrEmpty(cl.Befehl))
                        {
                            // The expected text is stored before transmitting, so the receive
                            // handler can match a reply that comes back before the timer has even
                            // started.
                            m_csAntwort = cl.Antwort; // die $/#Kennung ist nicht im Antwort String vorhanden, nur hi-Target hat 'R;'

                            m_eBefehl = cl.EBefehl; // für Altus-Activierung

                            System.Byte[] m_byteBefehl = m_clEncoding.GetBytes(cl.Befehl);

                            // Interval is in milliseconds. Zero or a negative TimeOut falls back
                            // to 10000 ms, since a timer interval must be positive.
                            if (cl.TimeOut > 0) m_SendTimer.Interval = cl.TimeOut;
                            else m_SendTimer.Interval = 10000;

                            // AutoReset false makes the timer fire at most once per start. The
                            // handler is attached here and removed either by SendTimer_Tick or by
                            // the receive handler when the answer is seen.
                            m_SendTimer.AutoReset = false;
                            m_SendTimer.Elapsed += SendTimer_Tick;

                            OnTransmittingHandler(null, new DataStreamEventArgs(m_byteBefehl));

                            // für TB: "m_eBefehl != CL_Receiver_Data.eBefehl.None" --> kein Antwortstring wird von Receiver gesendet
                            if (!string.IsNullOrEmpty(m_csAntwort) || m_eBefehl != eBefehl.None) m_SendTimer.Start();
                        }

                        #region In Ordnung ?
                        if (!string.IsNullOrEmpty(m_csAntwort))
                        {
                            // Polls every 5 ms. m_bAntwort is set on the receive thread and
                            // m_bSendTimeOut on a timer thread, and whichever comes first ends the
                            // loop.
                            while (!m_bAntwort && !m_bSendTimeOut)
                            {
                                Thread.Sleep(5);
                            }

                            if (m_bSendTimeOut)
                            {
                                // On a timeout the receiver is reset to its current mode and the
                                // rest of the list is skipped. The reset is sent after
                                // m_bSendinAction has been cleared.
                                b_Reset = true;
                                m_csAntwort = string.Empty;
                                break;
                            }
                            else
                            {
                                // The answer came first. The timer is stopped so it cannot fire
                                // during the next command.
                                m_SendTimer.Stop();
                                m_csAntwort = string.Empty;
                            }
                        }
                        else if (m_eBefehl != eBefehl.None)
                        {
                            // For control commands with no answer string, any reply from the
                            // receiver sets m_bAntwort and ends the wait. This nested reset returns
                            // at once because m_bSendinAction is still set.
                            while (!m_bAntwort && !m_bSendTimeOut)
                            {
                                // Same polling as above, for control commands that have no
                                // expected answer text.
                                Thread.Sleep(5);
                            }

                            if (m_bSendTimeOut)
                            {
                                Reset_Receiver(m_clReceiver_Data.Position_Mode);
                                m_eBefehl = eBefehl.None;
                                break;
                            }
                            else
                                m_eBefehl = eBefehl.None;
                        }
                        #endregion
                    }
                    #endregion

                    // Pauses after every entry, including "Reboot" and empty ones, before the next
                    // command. The pause is skipped only when a timeout broke out of the loop.
                    Thread.Sleep(cl.WaitTime);
                }
                m_clReceiver_Data.ConfigInProzess = false;

                // Cleared only after the whole list has run, so that later lists and the reset
                // below can be sent.
                m_bSendinAction = false;
            }
            finally
            {
                if (b_Mutex) m_Mutex_Befehl.ReleaseMutex();
            }

            // Sent after m_bSendinAction has been cleared, so this reset is not dropped, and after
            // the finally block has run.
            if (b_Reset) Reset_Receiver(m_clReceiver_Data.Position_Mode);
        }

        /// <summary>
        /// Runs on a thread-pool thread, because the timer has no synchronising object.
        /// </summary>
        private void SendTimer_Tick(object sender, EventArgs e)
        {
            #region TimeOut start Reset
            m_bSendTimeOut = true;

            m_SendTimer.Stop();
            // Detaching matters because Befehl_senden attaches the handler again for each command.
            // Otherwise one elapse would call the handler several times.
            m_SendTimer.Elapsed -= SendTimer_Tick;
            #endregion
        }

        #endregion Befehl_senden()

        #region IsAllChecked
        /// <summary>
        /// Complete means: the type is known, the correction source is neither NichtAbgerufen nor
        /// Unknown, and for the radio modem both the active channel and the channel list are known.
        /// Position mode and protocol are not part of this test.
        /// </summary>
        private bool IsAllChecked()
        {
            if (m_clReceiver_Data.Receivertyp == eReceiverType.Unknown) return false;

            else if (m_clReceiver_Data.Empfang_Korrekturdaten == eKorrekturdaten.NichtAbgerufen || m_clReceiver_Data.Empfang_Korrekturdaten == eKorrekturdaten.Unknown)
                return false;

            else if (m_clReceiver_Data.Empfang_Korrekturdaten == eKorrekturdaten.Funkmodem &&
                    (m_clReceiver_Data.Einstellungen_Funkmodem.AktiverKanal == -1 ||
                    m_clReceiver_Data.Einstellungen_Funkmodem.Kanalliste == null))
                return false;

            else
            {
                // A passing test also clears ReadoutInProzess as a side effect.
                m_clReceiver_Data.ReadoutInProzess = false;
                return true;
            }

        }
        #endregion

        #region Set_ToSetData
        /// <summary>
        /// Copies the four target fields one by one, so the caller's object is not held by this
        /// instance.
        /// </summary>
        public void Set_ToSetData(CL_Receiver_Data.Set_Data _ToSet)
        {
            m_clReceiver_Data.ToSet_Data.e_Korrekturdaten = _ToSet.e_Korrekturdaten;
            m_clReceiver_Data.ToSet_Data.e_PositionMode = _ToSet.e_PositionMode;
            m_clReceiver_Data.ToSet_Data.UHF_Channel = _ToSet.UHF_Channel;
            m_clReceiver_Data.ToSet_Data.UHF_Protokol = _ToSet.UHF_Protokol;
        }
        #endregion
		
        #region GNSS_Identifier
        /// <summary>
        /// Builds a new list on every call. It holds standard NMEA sentence prefixes for GPS,
        /// GLONASS and combined talkers, and DataWork ignores any string that starts with one of
        /// them.
        /// </summary>
        public static List<string> GNSS_Identifier()
        {
            List<string> _List = new List<string>();
            _List.Add("$GPGGA");
            _List.Add("$GPGST");
            _List.Add("$GPGSV");
            _List.Add("$GPGSA");
            _List.Add("$GPGMP");
            _List.Add("$GPZDA");
            _List.Add("$GLGGA");
            _List.Add("$GLGST");
            _List.Add("$GLGSV");
            _List.Add("$GLGSA");
            _List.Add("$GLGMP");
            _List.Add("$GNGGA");
            _List.Add("$GNGST");
            _List.Add("$GNGSV");
            _List.Add("$GNGSA");
            _List.Add("$GNGMP");

            return _List;
        }
        #endregion

        #region AKKU_Identifier
        /// <summary>
        /// Prefixes of battery replies. The second one matches the "#GET," pattern extracted in the
        /// receive handler.
        /// </summary>
        public static List<string> AKKU_Identifier()
        {
            List<string> _List = new List<string>();
            _List.Add("$PASHR,PWR");
            _List.Add("#GET,POWER.BATTERYLEVEL");

            return _List;
        }
        #endregion
		
        #region EMB_Identifier
        /// <summary>
        /// The first entry equals m_csHiTargetIndex plus "+IMD:", matching how the receive handler
        /// prefixes those replies. The other two match the G320 and tilt extractions.
        /// </summary>
        public static List<string> EMB_Identifier()
        {
            List<string> _List = new List<string>();
            _List.Add("HiTarget_+IMD:");
            _List.Add("@GEINS");
            _List.Add("$INS.NAVI");

            return _List;
        }
        #endregion

        /// <summary>
        /// Called on every receive pass with 10, which gives a 10000 ms interval. The handler is
        /// attached and the timer started only while it is stopped, so there is never more than one
        /// subscription. The timer keeps its default AutoReset, so it repeats.
        /// </summary>
        private void Init_Autoabfrage(int _Sec)
        {
            m_Last_DataIn = DateTime.Now;
            if (!m_AutoAbfrageTimer.Enabled)
            {
                m_AutoAbfrageTimer.Interval = _Sec * 1000;
                m_AutoAbfrageTimer.Elapsed += M_AutoAbfrageTimer_Elapsed;
                m_AutoAbfrageTimer.Start();
            }
        }

        private void M_AutoAbfrageTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stops once no data has arrived for the interval minus 100 ms. For example, with data
            // last at t=0 and a tick at t=10000, 9900 < 10000 and the timer stops. Data at t=500
            // gives 10400, so the query is sent instead.
            if (m_Last_DataIn.AddMilliseconds(m_AutoAbfrageTimer.Interval - 100) < DateTime.Now)
            {
                m_AutoAbfrageTimer.Stop();
                // Detached together with the stop, so the next Init_Autoabfrage can attach it
                // again without doubling it.
                m_AutoAbfrageTimer.Elapsed -= M_AutoAbfrageTimer_Elapsed;
            }
            else
                Befehl_senden(CL_Receiver_Verarbeitung.Receiver_AutoAbfrage(m_clReceiver_Data));
        }
    }
}
