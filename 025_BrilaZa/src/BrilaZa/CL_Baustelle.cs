/*
 * Holds a named record with a folder path and the names of two files found in it: one file with
 * extension .loc, .utm or .loc_trans kept in Lokalisierung, and one .koo file kept in Festpunkte.
 * Load builds a record from a name under DefaultPath and fills the file names by scanning that
 * folder, while StoreFilesInDirectory copies given files into Path. CL_Gewerk reads DefaultPath
 * and Name of the record held in the user configuration to place its own folders below it.
 */
using System;
using System.IO;

namespace BrilaZa
{
    public class CL_Baustelle
    {
        public enum eFile
        {
            Festpunkte = 0,
            Lokalisierung = 1,
            CheckPoints = 2,
            None = 3,
        }

        public DateTime Created { get; set; }
        /// <summary>
        /// No method in this class sets Changed; only callers assign it.
        /// </summary>
        public DateTime Changed { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public string Lokalisierung { get; set; }
        public string Festpunkte { get; set; }

        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public CL_Baustelle()
        {
            Name = string.Empty;
            Path = string.Empty;
            Lokalisierung = string.Empty;
            Festpunkte = string.Empty;
            // Created takes the current time, so every new record starts as created now.
            Created = DateTime.Now;
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public CL_Baustelle(string name)
        {
            Name = name;
            // DefaultPath ends with a backslash, so Combine just appends the name.
            Path = System.IO.Path.Combine(DefaultPath, name);
            Lokalisierung = string.Empty;
            Festpunkte = string.Empty;
            Created = DateTime.Now;
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public CL_Baustelle Clone()
        {
            // The clone is built through the parameterless constructor; Changed is not copied and
            // stays at its default.
            CL_Baustelle clone = new CL_Baustelle();
            clone.Name = Name;
            clone.Path = Path;
            clone.Lokalisierung = Lokalisierung;
            clone.Festpunkte = Festpunkte;
            clone.Created = Created;
            return clone;
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public void Copy(CL_Baustelle clFromBaustelle)
        {
            // Overwrites five values from the source; Changed keeps its own value.
            Name = clFromBaustelle.Name;
            Path = clFromBaustelle.Path;
            Lokalisierung = clFromBaustelle.Lokalisierung;
            Festpunkte = clFromBaustelle.Festpunkte;
            Created = clFromBaustelle.Created;
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public void Clear()
        {
            Name = string.Empty;
            Path = string.Empty;
            Lokalisierung = string.Empty;
            Festpunkte = string.Empty;
            // Clear also resets Created to the current time; Changed is left as it is.
            Created = DateTime.Now;
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        internal string DefaultPath
        {
            get { return "C:\\obmeno-pilot-data\\current\\Baustelle\\"; }
        }

        internal string Default_CheckPoints
        {
            get { return "CheckPoints.xml"; }
        }

        internal string BaustellenPath
        {
            // Built from Name, not from Path, so it differs from Path once
            // GetFilenamesFromDirectory has pointed Path at another folder.
            get { return System.IO.Path.Combine(DefaultPath, Name); }
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        internal void GetFilenamesFromDirectory(string csDirectoryPath)
        {
            // Any exception during the scan is swallowed, which can leave the record partly
            // updated.
            try
            {
                // A missing folder returns before anything is changed.
                if (!Directory.Exists(csDirectoryPath))
                    return;

                // Path takes the scanned folder and both file names are reset, so a file type that
                // is absent ends up empty; Name is not touched.
                Path = csDirectoryPath;
                Lokalisierung = string.Empty;
                Festpunkte = string.Empty;

                foreach (string csFile in Directory.GetFiles(Path))
                {
                    // Extensions are compared in lower case, so .LOC matches too; when several
                    // files match, the last one in GetFiles order is kept.
                    if (System.IO.Path.GetExtension(csFile).ToLower() == ".loc")
                    {
                        Lokalisierung = System.IO.Path.GetFileName(csFile);
                    }
                    else if (System.IO.Path.GetExtension(csFile).ToLower() == ".utm")
                    {
                        Lokalisierung = System.IO.Path.GetFileName(csFile);
                    }
                    else if (System.IO.Path.GetExtension(csFile).ToLower() == ".loc_trans")
                    {
                        Lokalisierung = System.IO.Path.GetFileName(csFile);
                    }

                    if (System.IO.Path.GetExtension(csFile).ToLower() == ".koo")
                    {
                        Festpunkte = System.IO.Path.GetFileName(csFile);
                    }
                }
            }
            catch
            {
            }
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        internal void StoreFilesInDirectory(string festpunktePath, string lokalisierungsPath)
        {
            // If the folder cannot be created, the method returns without copying or logging.
            if (!Directory.Exists(Path))
            {
                try
                {
                    Directory.CreateDirectory(Path);
                }
                catch
                {
                    return;
                }
            }

            try
            {
                if (!string.IsNullOrEmpty(festpunktePath))
                {
                    // Each copy keeps the source file name, overwrites an existing file and has
                    // its own try, so a failed first copy is logged and the second still runs.
                    File.Copy(festpunktePath, System.IO.Path.Combine(Path, System.IO.Path.GetFileName(festpunktePath)), true);
                }
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: " + ex.Message);
            }

            try
            {
                if (!string.IsNullOrEmpty(lokalisierungsPath))
                {
                    File.Copy(lokalisierungsPath, System.IO.Path.Combine(Path, System.IO.Path.GetFileName(lokalisierungsPath)), true);
                }
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: " + ex.Message);
            }
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public CL_Baustelle Load(string _Name)
        {
            // Load ignores the instance it is called on and returns a new record for the given
            // name.
            CL_Baustelle baustelle = new CL_Baustelle(_Name);
            baustelle.GetFilenamesFromDirectory(baustelle.BaustellenPath);
            return baustelle;
        }
    }
}
