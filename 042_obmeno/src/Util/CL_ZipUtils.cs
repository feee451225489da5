/*
 * Packs a folder tree into one zip archive and unpacks an archive back into a folder, using
 * SharpZipLib streams. Zipping first builds a flat list of files and empty-directory markers by
 * recursion. It then writes each item as an entry named by its path relative to the input folder's
 * parent. Three static fields carry progress and a cancel flag between the zipping loop and
 * callers of StatusInProzent and Cancel, so only one zip run can be tracked at a time. Unzipping
 * walks the entries in order, skips any whose resolved path lies outside the output folder, and
 * can delete the archive afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using System.Collections;
using ICSharpCode.SharpZipLib.Zip;

namespace obmeno.Util
{
    public class CL_ZipUtils
    {
        /// <summary>
        /// Number of items in the current file list; it is the denominator for StatusInProzent and
        /// is reset by each ZipFiles call.
        /// </summary>
        private static int FileCountInput;
        /// <summary>
        /// Items handled so far in the current run; it is incremented before each entry is written.
        /// </summary>
        private static int FileCountOutput;
        /// <summary>
        /// Set by Cancel and polled once per item in the zip loop; each ZipFiles call clears it at
        /// the start, so a Cancel made before the call has no effect.
        /// </summary>
        private static bool IsCancel;

        /// <summary>
        /// Create zip archive
        /// </summary>
        /// <param name="inputFolderPath">input file path</param>
        /// <param name="outputPathAndFile">output file name</param>
        /// <param name="password">password for zip file. use null if you do not want to set password for archive</param>
        public static void ZipFiles(String inputFolderPath, String outputPathAndFile, String password)
        {
            // Errors are collected into a local string the caller never sees; the ref overload
            // exposes them.
            String Error = string.Empty;
            ZipFiles(inputFolderPath, outputPathAndFile, password,ref Error);
        }

        /// <summary>
        /// On return, Error holds "UserCancel" after a cancel, or has " - path" plus blank lines
        /// appended for each file that could not be read; such files still get an empty entry.
        /// </summary>
        public static void ZipFiles(String inputFolderPath, String outputPathAndFile, String password,ref String Error)
        {
            IsCancel = false;
            ArrayList ar = GenerateFileList(inputFolderPath); // generate file list
            FileCountInput = ar.Count;
            FileCountOutput = 0;
            // Entry names are made relative to the parent of the input folder, so the folder's own
            // name stays the top level in the archive. Example: input C:\Data\Set has parent
            // C:\Data (length 7), plus 1 for the separator, so C:\Data\Set\a.txt becomes
            // Set\a.txt.
            int TrimLength = (Directory.GetParent(inputFolderPath)).ToString().Length;
            // A drive root such as C:\ already ends in a separator, so no extra character is
            // trimmed there.
            if(!Directory.GetParent(inputFolderPath).ToString().EndsWith(@":\"))
                TrimLength ++;

            // find number of chars to remove     // from orginal file path

            FileStream ostream;
            byte[] obuffer;
            // File.Create overwrites any existing archive at that path.
            ZipOutputStream oZipStream = new ZipOutputStream(File.Create(outputPathAndFile)); // create zip stream
            if (password != null && password != String.Empty)
                oZipStream.Password = password;
            oZipStream.SetLevel(9); // maximum compression
            ZipEntry oZipEntry;
            foreach (string Fil in ar) // for each file, generate a zipentry
            {
                if (IsCancel)
                {
                    Error = "UserCancel";
                    break;
                }
                FileCountOutput++;

                // The entry is added before any data, so directory markers and unreadable files
                // still appear, the latter with no content.
                oZipEntry = new ZipEntry(Fil.Remove(0, TrimLength));
                oZipStream.PutNextEntry(oZipEntry);

                // Paths ending in '/' come only from GenerateFileList's empty-directory markers
                // and carry no data.
                if (!Fil.EndsWith(@"/"))
                // if a file ends with '/' its a directory
                {
                    try
                    {
                        ostream = File.OpenRead(Fil);

                        // The whole file is read into one buffer sized to its length before being
                        // written to the zip stream.
                        obuffer = new byte[ostream.Length];
                        ostream.Read(obuffer, 0, obuffer.Length);
                        oZipStream.Write(obuffer, 0, obuffer.Length);
                        ostream.Close();
                        ostream.Dispose();
                    }
                    catch
                    {
                        // A failure while opening or reading is logged and added to Error, and the
                        // loop goes on with the next item.
                        Logger.writeToLogFile("Zip Error Filepath:" + Fil);
                        Error = Error + " - " + Fil +"\n \n";
                    }
                }
                oZipEntry = null;
            }
            // Finish writes the archive trailer before the stream is closed.
            oZipStream.Finish();
            oZipStream.Close();
            oZipStream.Dispose();
            ar = null;

            // A cancelled run leaves a partial archive, which is removed here.
            if (IsCancel)
                File.Delete(outputPathAndFile);


        }

        /// <param name="Dir"></param>
        /// <returns></returns>
        private static ArrayList GenerateFileList(string Dir)
        {
            // Files of this folder come first, then each subfolder's results in turn, depth first.
            // A folder with neither files nor subfolders is recorded as its path plus '/' so it
            // survives as an empty directory entry; a folder holding only subfolders gets no
            // marker of its own.
            ArrayList fils = new ArrayList();

            bool Empty = true;
            foreach (string file in Directory.GetFiles(Dir)) // add each file in directory
            {
                fils.Add(file);
                Empty = false;
            }

            if (Empty)
            {
                if (Directory.GetDirectories(Dir).Length == 0)
                // if directory is completely empty, add it
                {
                    fils.Add(Dir + @"/");
                }
            }

            foreach (string dirs in Directory.GetDirectories(Dir)) // recursive                                                                          
            {
                foreach (object obj in GenerateFileList(dirs))
                    fils.Add(obj);
            }

            return fils;    // return file list
        }


        /// <summary>
        /// Entries are read in archive order; directory entries are created and file entries are
        /// written in 2048-byte chunks, each only after passing the containment check.
        /// </summary>
        public static void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
        {
            ZipInputStream zipStream = new ZipInputStream(File.OpenRead(zipPathAndFile));
            if (password != null && password != String.Empty)
                zipStream.Password = password;

            ZipEntry ent;
            while ((ent = zipStream.GetNextEntry())!= null)
            {
                Logger.writeToLogFile("File:     " + ent.Name);
                if (ent.Name.EndsWith("/"))
                {
                    // Directory
                    string entryDirectory = outputFolder + @"\" + ent.Name;
                    // The trailing '/' is dropped to get a plain directory path; a backslash is
                    // appended only for the check, so an entry naming the output folder itself
                    // still passes.
                    entryDirectory = entryDirectory.TrimEnd(new char[] { '/' });
                    if (!IsInsideFolder(outputFolder, entryDirectory + @"\"))
                    {
                        Logger.writeToLogFile("Entry skipped, path outside output folder: " + ent.Name);
                        continue;
                    }
                    if(!Directory.Exists(entryDirectory))
                        Directory.CreateDirectory(entryDirectory);
                }
                else
                {
                    // Only the last path segment is tested for emptiness; the full entry name with
                    // its subfolders builds the target path.
                    string entryFileName = Path.GetFileName(ent.Name);

                    // Create the output folder
                    if (outputFolder != "")
                        Directory.CreateDirectory(outputFolder);

                    if (entryFileName != String.Empty)
                    {
                        // IndexOf finds ".ini" anywhere in the name, so names such as a.ini.bak or
                        // x.ini/y are not extracted either.
                        if (ent.Name.IndexOf(".ini") < 0)
                        {
                            string fullZipToPath = outputFolder + @"\" + ent.Name;
                            // Removes a space that follows any backslash; for example out + "\" +
                            // " a.txt" becomes out\a.txt.
                            fullZipToPath = fullZipToPath.Replace(@"\ ", @"\");
                            // The check runs after that rewrite, so the path tested is the one
                            // that will be written.
                            if (!IsInsideFolder(outputFolder, fullZipToPath))
                            {
                                Logger.writeToLogFile("Entry skipped, path outside output folder: " + ent.Name);
                                continue;
                            }

                            string Path = System.IO.Path.GetDirectoryName(fullZipToPath);
                            if (!Directory.Exists(Path))
                                Directory.CreateDirectory(Path);

                            // File.Create overwrites an existing file of the same name.
                            FileStream streamWriter = File.Create(fullZipToPath);

                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                // ZipInputStream.Read returns data of the current entry only and 0
                                // at its end, which ends the loop.
                                size = zipStream.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            streamWriter.Close();
                            streamWriter.Dispose();
                        }
                    }

                }
            }
            zipStream.Close();
            zipStream.Dispose();
            ent = null;
            // Runs only after the input stream has been closed.
            if (deleteZipFile)
                File.Delete(zipPathAndFile);
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            // Both paths are made absolute with GetFullPath, which resolves '..' segments, and the
            // base gets exactly one trailing backslash so a sibling such as out2 does not match
            // out. Example: folder out and path out\..\x.txt resolve to ...\out\ and ...\x.txt, so
            // the result is false. Case is ignored.
            string baseDir = Path.GetFullPath(folder.TrimEnd('\\', '/') + @"\");
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }
        
        // ################################

        public static double StatusInProzent
        {
            get
            {
                double StatusInProzent = 0;
                // Returns 0 before any run or for an empty list instead of dividing by zero.
                // Example: 3 of 12 items handled gives 25.
                if (FileCountInput > 0)
                    StatusInProzent = ((double)FileCountOutput / (double)FileCountInput) * 100;
                return StatusInProzent;
            }
        }

        public static void Cancel()
        {
            // Only sets the flag: the zip loop stops before its next item, and the partial archive
            // is then deleted.
            IsCancel = true;
        }
    }
}
