/*
 * Writes timestamped log lines to a file in a per-week folder under a fixed root named after the
 * entry assembly. The static constructor creates the folder, deletes week folders other than the
 * current and the two previous week numbers, and opens a writer shared by all later calls. In the
 * normal mode messages carry the date and time. In measurement-only mode writeToLogFile is silent,
 * and writeMeasurementToLogFile prefixes stopwatch milliseconds or the time of day. logSave closes
 * the current file and starts a new one named by the current time.
 */
using System;
using System.IO;
using System.Collections.Generic;

using System.Diagnostics;
using System.Reflection;

using System.Security.Cryptography;

using System.Globalization;

namespace obmeno.Util
{
    public static class Logger
    {
        private static System.IO.StreamWriter sw = null;

        /// <summary>
        /// Counter shown in the detail-logging markers; only starts increment it, so a stop marker
        /// shows the number of the last start.
        /// </summary>
        private static int logSection = 0;
        private static readonly object m_syncObject = new object();
        private static string fileNameLogFile = string.Empty;

        /// <summary>
        /// Week numbers follow the German rule: weeks start on Monday, and week 1 is the first with
        /// four days in the new year.
        /// </summary>
        private static CultureInfo clDE = new System.Globalization.CultureInfo("de-DE", false);
        private static string csAssemblyName = string.Empty;

        private static bool logOnlyMeasurements = false;
        private static bool useStopWatch = false;
        static CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;
        private static Stopwatch stopwatch = null;

        /// <summary>
        /// Week-folder paths to keep; CheckAndAddToList fills it and the cleanup loop compares
        /// existing folders against it.
        /// </summary>
        private static List<string> m_Liste = new List<string>();

        static Logger()
        {
            csAssemblyName = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
            if (!System.IO.Directory.Exists(System.IO.Path.Combine(@"C:\obmeno-pilot-data", csAssemblyName, "Log")))
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(@"C:\obmeno-pilot-data", csAssemblyName, "Log"));

            // The name has no extension yet; .log is added further down.
            fileNameLogFile = UpdateFileName();

            int Week = clDE.Calendar.GetWeekOfYear(DateTime.Now, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            CheckAndAddToList(Week);
            // Keeps this week and the two before it.
            CheckAndAddToList(Week - 1);
            CheckAndAddToList(Week - 2);

            // Angesammelte Verzeichnisse löschen
            foreach (string csDir in Directory.GetDirectories(System.IO.Path.Combine(@"C:\obmeno-pilot-data", csAssemblyName, "Log")))
            {
                // Compared as whole path strings built the same way with Path.Combine, so a folder
                // is kept only on an exact, case-sensitive match.
                if (!m_Liste.Contains(csDir))
                {
                    if (Directory.Exists(csDir))
                        Directory.Delete(csDir, true);
                }
            }

            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(fileNameLogFile)))
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fileNameLogFile));

            string csLogPathAndFile = System.IO.Path.Combine(fileNameLogFile);
            csLogPathAndFile = System.IO.Path.ChangeExtension(csLogPathAndFile, ".log");

            sw = new System.IO.StreamWriter(csLogPathAndFile);
            fileNameLogFile = csLogPathAndFile; // geänderte Dateiendung in Variable speichern

        }// e.o.ctor

        /// <summary>
        /// 3 Wochen aufbewahren
        /// </summary>
        private static void CheckAndAddToList(int KW)
        {
            // Week numbers before 1 wrap into the previous year counting 53 weeks: 0 becomes 53
            // and -1 becomes 52.
            if (KW < 1)
                KW = 53 - System.Math.Abs(KW);

            m_Liste.Add(System.IO.Path.Combine(@"C:\obmeno-pilot-data", csAssemblyName, "Log", KW.ToString()));

        }// e.o.void

        /// <summary>
        /// Switch
        /// </summary>
        /// <param name="pcTime"></param>
        public static void LogOnlyMeasurements(bool pcTime)
        {
            // Measurement mode cannot be turned off again; the stopwatch is created once and
            // reused.
            logOnlyMeasurements = true;

            // initialize stopwatch for measurements based on this PC
            if (pcTime)
            {
                useStopWatch = true;
                if (stopwatch == null)
                {
                    stopwatch = new Stopwatch();
                }
            }

        } // e.o.void

        /// <summary>
        /// Switch
        /// </summary>
        public static bool MeasurementOnly()
        {
            return logOnlyMeasurements;
        } // e.o.void

        /// <summary>
        /// Switch
        /// </summary>
        public static void detailLoggingStart()
        {
            logSection++;
            var csMeasurementMessage = "\n *** (" + logSection + ") Detail logging started ***\n";
            // Start resumes rather than restarts, so elapsed time accumulates across start/stop
            // sections.
            if (useStopWatch)
                stopwatch.Start();
            if (logOnlyMeasurements)
                writeMeasurementToLogFile(csMeasurementMessage);
            else
                writeToLogFile(csMeasurementMessage);

        } // e.o.void

        /// <summary>
        /// Switch
        /// </summary>
        public static void detailLoggingStop()
        {
            var csMeasurementMessage = "\n *** (" + logSection + ") Detail logging stopped ***\n";
            if (logOnlyMeasurements)
                writeMeasurementToLogFile(csMeasurementMessage);
            else
                writeToLogFile(csMeasurementMessage);
            if (useStopWatch)
                stopwatch.Stop();
        } // e.o.void

        /// <param name="logMessage"></param>
        public static void writeToLogFile(string logMessage)
        {
            // In measurement mode all ordinary messages are dropped.
            if (logOnlyMeasurements)
                return;

            // BaseStream is null after the writer has been closed; a new writer on the same path
            // starts that file over.
            if (sw.BaseStream == null) // e.g. if closed because of an exception like out of disk space, recreate log
            {
                sw = new System.IO.StreamWriter(fileNameLogFile);
            }

            // The lock serializes writes from several threads to the shared writer.
            lock (m_syncObject)
            {
                // Each entry is followed by an empty line and flushed at once, so the file stays
                // current if the process ends.
                string aux = string.Format("{0}: {1}", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss.fff"), logMessage);

                sw.WriteLine(aux);
                sw.WriteLine();
                sw.Flush();
            }

        } // e.o.void

        /// <param name="logMessage"></param>
        public static void writeMeasurementToLogFile(string logMessage)
        {
            if (sw.BaseStream == null) // e.g. if closed because of an exception like out of disk space, recreate log
            {
                sw = new System.IO.StreamWriter(fileNameLogFile);
            }

            lock (m_syncObject)
            {
                // Elapsed milliseconds are right-aligned in 12 characters; the fallback time uses
                // hh, the 12-hour clock, where writeToLogFile uses HH.
                string aux = useStopWatch
                             ? string.Format("{0, 12}; {1}", stopwatch.ElapsedMilliseconds, logMessage)
                             : string.Format("{0}; {1}", DateTime.Now.ToString("dd.MM.yyyy hh:mm:ss.fff"), logMessage);

                sw.WriteLine(aux);
                sw.Flush();
            }

        } // e.o.void

        public static void logClose()
        {
            // A later write finds the closed writer and opens a new one on the same path, which
            // starts that file over.
            sw.Close();
        } // e.o.void

        public static void logSave()
        {
            try
            {
                // Errors from closing are ignored so a new file is opened in any case.
                sw.Close();
            }
            catch
            {

            }
            // File names have one-second resolution, so two saves within the same second reuse one
            // name.
            fileNameLogFile = System.IO.Path.ChangeExtension(UpdateFileName(), ".log");
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(fileNameLogFile)))
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fileNameLogFile));
            sw = new System.IO.StreamWriter(fileNameLogFile);
        } // e.o.void

        private static string UpdateFileName()
        {
            // The week folder comes from the current date, so a call in a new week writes into a
            // new folder.
            csAssemblyName = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
            CultureInfo clDE = new System.Globalization.CultureInfo("de-DE", false);
            string csWeek = clDE.Calendar.GetWeekOfYear(DateTime.Now, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday).ToString();
            string csFileName = DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss");
            string csWeekDirectory = System.IO.Path.Combine(@"C:\obmeno-pilot-data", csAssemblyName, "Log", csWeek);
            return System.IO.Path.Combine(csWeekDirectory, csFileName);
        } // e.o.void


    }// e.o.class Logger
}// e.o.namespace
