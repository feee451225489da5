/*
 * Gathers static helpers used across the application: starting a splash-screen server process and
 * showing or hiding the splash through a client library, loading round button images from
 * application resources, asking the user in a modal error box whether to go on, archiving files
 * between folders named current, modified and deleted, listing serial ports as device entries, and
 * sorting an ObservableCollection in place. InitSplash stores the position that StartSplash later
 * passes on, so it has to run first. The archiving methods derive each target by replacing the
 * text current or modified in a path, and add a timestamp before the extension when the target
 * name is already taken.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Media;
using aldenor.Tools;
using OBMENOMessageBoxen;

namespace BrilaZa
{
    internal class BrilaZa_Tools
    {
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        // Variablen global
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        private static System.Drawing.Point StartPoint = default(System.Drawing.Point);

        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        // Splash
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public static void InitSplash(int x, int y)
        {
            // The position is stored before the process check, so it is kept even when the try
            // block below fails.
            StartPoint.X = x;
            StartPoint.Y = y;

            // Any failure, such as a process that cannot be read or a missing executable, is
            // swallowed, so InitSplash never throws.
            try
            {
                bool bStartServer = true;
                // Contains matches any process whose name includes the searched text, so one
                // running instance of any such name is enough to skip the start.
                Process[] processes = Process.GetProcesses();

                foreach (Process process in processes)
                {
                    if (process.ProcessName.Contains("SplashScreenServer"))
                        bStartServer = false;
                }

                if (bStartServer)
                {
                    // The server is started from a fixed install folder only when no matching
                    // process was found.
                    Process.Start("C:\\Program Files (x86)\\OBMENO\\OBMENO-Geo\\SplashScreenServer.exe");
                    // The half-second pause makes InitSplash return only after the new process has
                    // had that long to start.
                    Thread.Sleep(500);
                }
            }
            catch
            {
            }
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public static void StartSplash()
        {
            // Passes the position last stored by InitSplash, or 0,0 when it never ran.
            SplashScreenClientLib.SplashScreenClient.Start(StartPoint);
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public static void StopSplash()
        {
            SplashScreenClientLib.SplashScreenClient.Stop();
        }

        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        // Buttons
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public static ImageSource MessButtonRed
        {
            get
            {
                // Each read builds a new image source from the pack URI; nothing is cached, and
                // the as cast yields null when the converter returns anything that is not an
                // ImageSource.
                return new ImageSourceConverter().ConvertFromString("pack://application:,,,/Images/Buttons/red_round_button.png") as ImageSource;
            }
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public static ImageSource MessButtonGreen
        {
            get
            {
                return new ImageSourceConverter().ConvertFromString("pack://application:,,,/Images/Buttons/green_round_button.png") as ImageSource;
            }
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public static ImageSource MessButtonOrange
        {
            get
            {
                return new ImageSourceConverter().ConvertFromString("pack://application:,,,/Images/Buttons/orange_round_button.png") as ImageSource;
            }
        }

        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        // Meldungen
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public static bool Verbindung_unterbrochen(string Text)
        {
            // Shows a modal error box with OK and Cancel, sized 720 by 560 at position 0,0, using
            // the country code from the user configuration.
            using (ObmenoMessageBox msgBox = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OK_Abbrechen, CL_aldenorString.DefLinesCrLf(Text), new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
            {
                msgBox.BringToFront();
                msgBox.ShowDialog();

                // Only OK gives true; Cancel or closing the box any other way gives false.
                if (msgBox.DialogResult == DialogResult.OK)
                    return true;

                return false;
            }
        }

        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        // Dateihandling
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        internal class Dateihandling
        {
            internal string m_csTemp = "C:\\obmeno-pilot-data\\OBMENO-Geo\\Temp";

            /*--------------------------------------------------------------------------------------------------------------------------------------*/
            public void Clear(string from)
            {
                // Moves a file into the deleted counterpart of its folder. Replace changes every
                // occurrence of current in the whole path, folder and file name alike; for example
                // X\current\a.koo becomes X\deleted\a.koo.
                string csTarget = from.Replace("current", "deleted");

                // The folder part ends at the last backslash; a path without one makes Substring
                // throw.
                if (!Directory.Exists(csTarget.Substring(0, csTarget.LastIndexOf("\\"))))
                {
                    Directory.CreateDirectory(csTarget.Substring(0, csTarget.LastIndexOf("\\")));
                }

                if (File.Exists(csTarget))
                {
                    // When the name is taken, a timestamp in the form yyyy-MM-dd_HH-mm-ss goes
                    // before the last dot, so a.koo becomes a_ plus the timestamp plus .koo; a
                    // path with no dot makes Substring throw here.
                    csTarget = csTarget.Substring(0, csTarget.LastIndexOf(".")) + "_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + csTarget.Substring(csTarget.LastIndexOf("."), csTarget.Length - csTarget.LastIndexOf("."));
                }

                // A failed move, for example when a file with the same timestamped name already
                // exists, is swallowed and leaves the source where it was.
                try
                {
                    File.Move(from, csTarget);
                }
                catch
                {
                }
            }
            /*--------------------------------------------------------------------------------------------------------------------------------------*/
            public void Copy(string from_FilePath, string to_Path, string to_File)
            {
                // File.Copy is called without overwrite, so an existing target throws, and the
                // target folder must already exist.
                File.Copy(from_FilePath, Path.Combine(to_Path, to_File));
            }
            /*--------------------------------------------------------------------------------------------------------------------------------------*/
            public void Copy(string from_FilePath, string to_FilePath)
            {
                // The parent folder of the target is created first; an existing target file still
                // throws, since copying does not overwrite.
                if (!Directory.Exists(to_FilePath.Substring(0, to_FilePath.LastIndexOf("\\"))))
                    Directory.CreateDirectory(to_FilePath.Substring(0, to_FilePath.LastIndexOf("\\")));

                File.Copy(from_FilePath, to_FilePath);
            }
            /*--------------------------------------------------------------------------------------------------------------------------------------*/
            public void Modify(string path, string NewFilePath)
            {
                // Puts a new file into the folder path and shifts older versions one step: the
                // previous modified copy goes to deleted, the current one goes to modified, and
                // the new file takes its place. The new file is staged in a temp folder first, and
                // the moves then run so that each target name has just been freed.
                string csFileName = NewFilePath.Substring(NewFilePath.LastIndexOf("\\") + 1);
                // The extension runs from the last dot of the file name, dot included, and selects
                // the matching files below; a name without a dot makes Substring throw.
                string csExtension = csFileName.Substring(csFileName.LastIndexOf("."));
                string csModifiedFile = string.Empty;
                string csCurrentFile = string.Empty;
                string csTempPath = "C:\\obmeno-pilot-data\\OBMENO-Geo\\Temp";

                Directory.CreateDirectory(csTempPath);
                // Copying without overwrite means a file of the same name left in the temp folder
                // makes this throw.
                File.Copy(NewFilePath, Path.Combine(csTempPath, csFileName));

                // When the new file already lies in the target folder nothing is archived; the
                // staged copy is removed from the temp folder again.
                if (path == NewFilePath.Replace(csFileName, string.Empty))
                {
                    // The match is a plain string comparison, so path must end with a backslash:
                    // X\current\ equals X\current\a.dxf with a.dxf removed, while X\current does
                    // not.
                    File.Delete(Path.Combine(csTempPath, csFileName));
                    return;
                }

                if (!Directory.Exists(path.Replace("current", "modified")))
                {
                    Directory.CreateDirectory(path.Replace("current", "modified"));
                }
                else if (!Directory.Exists(path.Replace("current", "deleted")))
                {
                    Directory.CreateDirectory(path.Replace("current", "deleted"));
                }

                // When several files end with the extension, the last one returned by GetFiles
                // wins; EndsWith here is case-sensitive.
                foreach (string csFile in Directory.GetFiles(path))
                {
                    if (csFile.EndsWith(csExtension))
                        csCurrentFile = csFile;
                }

                // The modified folder exists at this point, either from before or created above.
                foreach (string csFile in Directory.GetFiles(path.Replace("current", "modified")))
                {
                    if (csFile.EndsWith(csExtension))
                        csModifiedFile = csFile;
                }

                // The old modified copy is moved out before the current file moves in, since
                // File.Move does not overwrite and both may carry the same name.
                if (!string.IsNullOrEmpty(csModifiedFile))
                {
                    if (!File.Exists(csModifiedFile.Replace("modified", "deleted")))
                    {
                        File.Move(csModifiedFile, csModifiedFile.Replace("modified", "deleted"));
                    }
                    else
                    {
                        // A taken name in deleted gets the same timestamp suffix as in Clear;
                        // Replace acts on the whole path here as well.
                        File.Move(csModifiedFile, (csModifiedFile.Substring(0, csModifiedFile.LastIndexOf(".")) + "_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + csExtension).Replace("modified", "deleted"));
                    }
                }

                // If no current file has the extension, nothing is shifted and the new file is
                // simply added.
                if (!string.IsNullOrEmpty(csCurrentFile))
                    File.Move(csCurrentFile, csCurrentFile.Replace("current", "modified"));

                // The current file has already left its place, so moving the staged file in does
                // not collide with it.
                File.Move(Path.Combine(csTempPath, csFileName), Path.Combine(path, csFileName));
                // Deleting recursively removes the temp folder together with anything else that
                // was in it.
                Directory.Delete(csTempPath, true);
            }
            /*--------------------------------------------------------------------------------------------------------------------------------------*/
            public static void CurrentToDeleted(string OldFilepath)
            {
                string csFileName = Path.GetFileName(OldFilepath);
                string csFileNameWithoutExt = Path.GetFileNameWithoutExtension(OldFilepath);
                string csExtension = Path.GetExtension(OldFilepath);
                string csDirectory = Path.GetDirectoryName(OldFilepath);
                // Unlike Clear, only the folder part is changed from current to deleted, so the
                // file name keeps any occurrence of current; the folder is created when missing
                // and a taken name gets the timestamp suffix.
                string csDeletedDirectory = csDirectory.Replace("current", "deleted");

                if (!Directory.Exists(csDeletedDirectory))
                    Directory.CreateDirectory(csDeletedDirectory);

                if (!File.Exists(Path.Combine(csDeletedDirectory, csFileName)))
                    File.Move(OldFilepath, Path.Combine(csDeletedDirectory, csFileName));
                else
                    File.Move(OldFilepath, Path.Combine(csDeletedDirectory, csFileNameWithoutExt + "_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + csExtension));
            }
            /*--------------------------------------------------------------------------------------------------------------------------------------*/
            public void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
            {
                // Copies all files of a folder into the destination, overwriting same-named files,
                // and with copySubDirs repeats this for each subfolder at every depth.
                DirectoryInfo dirInfo = new DirectoryInfo(sourceDirName);
                DirectoryInfo[] subDirs;
                FileInfo[] files;

                // When the source is missing, the method returns after the box closes, whatever
                // the result.
                if (!dirInfo.Exists)
                {
                    using (ObmenoMessageBox msgBox = new ObmenoMessageBox(MsgTitle.Fehler, ButLayout.OK, "Verzeichnis " + sourceDirName + " nicht vorhanden oder nicht lesbar!\r\n", new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560), CL_OBMENO_Pilot_Global.m_clUserConfig.LänderCode))
                    {
                        if (msgBox.ShowDialog() == DialogResult.OK)
                        {
                            msgBox.Dispose();
                            return;
                        }
                    }
                    return;
                }

                // The subfolder list is read before the destination is created, so a destination
                // made directly inside the source is not in this list and is not copied into
                // itself.
                subDirs = dirInfo.GetDirectories();

                if (!Directory.Exists(destDirName))
                {
                    Directory.CreateDirectory(destDirName);
                }

                files = dirInfo.GetFiles();
                foreach (FileInfo file in files)
                {
                    string csTempPath = Path.Combine(destDirName, file.Name);
                    // CopyTo with true overwrites existing files in the destination.
                    file.CopyTo(csTempPath, true);
                }

                if (copySubDirs)
                {
                    foreach (DirectoryInfo subDir in subDirs)
                    {
                        string csTempPath = Path.Combine(destDirName, subDir.Name);
                        // Each recursion passes the flag on and creates its own destination
                        // folder.
                        DirectoryCopy(subDir.FullName, csTempPath, copySubDirs);
                    }
                }
            }
        }

        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        // Bluetooth
        /*------------------------------------------------------------------------------------------------------------------------------------*/
        internal class Bluetooth
        {
            /// <summary>
            /// One COM helper instance is created with the class and shared by all calls.
            /// </summary>
            private static OBMENO_COM.OBMENO_COM cl_obmenoCOM = new OBMENO_COM.OBMENO_COM();

            public static List<BTDevice> GetBTDeviceList()
            {
                List<BTDevice> deviceList = new List<BTDevice>();
                deviceList.Clear();

                // The AlleComPorts setting in the user configuration picks between ListeAlle,
                // whose values carry a Bezeichnung, and Liste, whose values are the names
                // themselves.
                if (CL_OBMENO_Pilot_Global.m_clUserConfig.AlleComPorts)
                {
                    foreach (KeyValuePair<string, OBMENO_COM.DeviceInfo> entry in cl_obmenoCOM.ListeAlle())
                    {
                        BTDevice device = new BTDevice();
                        device.Port = entry.Key;
                        device.Name = entry.Value.Bezeichnung;
                        // Port_Name joins key and name, so port COM3 with name Sensor gives COM3:
                        // Sensor.
                        device.Port_Name = entry.Key + ": " + entry.Value.Bezeichnung;
                        deviceList.Add(device);
                    }
                }
                else
                {
                    foreach (KeyValuePair<string, string> entry in cl_obmenoCOM.Liste())
                    {
                        BTDevice device = new BTDevice();
                        device.Port = entry.Key;
                        device.Name = entry.Value;
                        device.Port_Name = entry.Key + ": " + entry.Value;
                        deviceList.Add(device);
                    }
                }

                return deviceList;
            }
        }

        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        internal class BTDevice
        {
            /// <summary>
            /// All three start empty, so a new device shows empty strings rather than null.
            /// </summary>
            private string m_Name = string.Empty;
            private string m_Port = string.Empty;
            private string m_PortName = string.Empty;

            public string Name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }

            public string Port
            {
                get { return m_Port; }
                set { m_Port = value; }
            }

            public string Port_Name
            {
                get { return m_PortName; }
                set { m_PortName = value; }
            }
        }
    }

    /*----------------------------------------------------------------------------------------------------------------------------------------------*/
    internal static class Extensions
    {
        /// <summary>
        /// Sorts in place with Move so bindings see moves instead of a reset; each item is searched
        /// only among the positions not yet placed, so duplicates settle correctly.
        /// </summary>
        public static void Sort<TSource, TKey>(this ObservableCollection<TSource> collection, Func<TSource, TKey> keySelector)
        {
            // OrderBy is a stable sort, so items with equal keys keep their current relative
            // order.
            List<TSource> sorted = collection.OrderBy(keySelector).ToList();

            for (int i = 0; i < sorted.Count(); i++)
                collection.Move(collection.Skip(i).ToList().IndexOf(sorted[i]) + i, i);
        }
    }
}
