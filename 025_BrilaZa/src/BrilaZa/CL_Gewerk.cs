/*
 * Holds a named work folder below a site, with the names of its DXF, two DGM, Absteckpunkte,
 * Medien, Ebene and Layer files, and derives the folders that hold them. Two roots exist:
 * GewerkPath is built from the site and Name stored in the user configuration, while Path is set
 * by Set or by a scan. Create sets Path and makes the subfolders, StoreFilesInDirectory copies
 * files in, GetFilenamesFromDirectory reads the names back, and Load combines Set with the scan.
 * Several path getters create their folder when read.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BrilaZa
{
    public class CL_Gewerk
    {
        public enum eFile
        {
            Root = 0,
            Dxf = 1,
            Dgm1 = 2,
            Dgm2 = 3,
            Dgm = 4,
            Ebene = 5,
            Absteckpunkte = 6,
            PointAndLines = 7,
            Medien = 8,
            Layer = 9,
        }

        public DateTime Created { get; set; }
        public DateTime Changed { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public string Dxf { get; set; }
        public string Dgm1 { get; set; }
        public string Dgm2 { get; set; }
        public string Absteckpunkte { get; set; }
        public string Medien { get; set; }
        public string Ebene { get; set; }
        public string Layer { get; set; }

        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public CL_Gewerk()
        {
            Name = string.Empty;
            Path = string.Empty;
            Dxf = string.Empty;
            Dgm1 = string.Empty;
            Dgm2 = string.Empty;
            Ebene = string.Empty;
            Medien = string.Empty;
            Absteckpunkte = string.Empty;
            Layer = string.Empty;
            // Created takes the current time; Changed is not set by any method here.
            Created = DateTime.Now;
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public CL_Gewerk(string name)
        {
            Name = name;
            // DefaultPath reads the user configuration, so the folder depends on the site selected
            // there when this runs.
            Path = System.IO.Path.Combine(DefaultPath, name);
            Dxf = string.Empty;
            Dgm1 = string.Empty;
            Dgm2 = string.Empty;
            Ebene = string.Empty;
            Medien = string.Empty;
            Absteckpunkte = string.Empty;
            Layer = string.Empty;
            Created = DateTime.Now;
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public CL_Gewerk Clone()
        {
            // Copies every name property and Created; Changed stays at its default in the clone.
            CL_Gewerk clone = new CL_Gewerk();
            clone.Name = Name;
            clone.Path = Path;
            clone.Dxf = Dxf;
            clone.Dgm1 = Dgm1;
            clone.Dgm2 = Dgm2;
            clone.Ebene = Ebene;
            clone.Medien = Medien;
            clone.Absteckpunkte = Absteckpunkte;
            clone.Layer = Layer;
            clone.Created = Created;
            return clone;
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public void Copy(CL_Gewerk clFromGewerk)
        {
            Name = clFromGewerk.Name;
            Path = clFromGewerk.Path;
            Dxf = clFromGewerk.Dxf;
            Dgm1 = clFromGewerk.Dgm1;
            Dgm2 = clFromGewerk.Dgm2;
            Ebene = clFromGewerk.Ebene;
            Medien = clFromGewerk.Medien;
            Absteckpunkte = clFromGewerk.Absteckpunkte;
            Layer = clFromGewerk.Layer;
            Created = clFromGewerk.Created;
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public void Clear()
        {
            // Clear resets every name and Created, leaving Changed as it is.
            Name = string.Empty;
            Path = string.Empty;
            Dxf = string.Empty;
            Dgm1 = string.Empty;
            Dgm2 = string.Empty;
            Ebene = string.Empty;
            Medien = string.Empty;
            Layer = string.Empty;
            Absteckpunkte = string.Empty;
            Created = DateTime.Now;
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        // Pfade
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        internal string DefaultPath
        {
            // Read from the user configuration on every access. Example: site folder D and site
            // name S give D\S\Gewerk, and a Gewerk named G then lies at D\S\Gewerk\G through
            // GewerkPath.
            get { return System.IO.Path.Combine(CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.DefaultPath, CL_OBMENO_Pilot_Global.m_clUserConfig.Baustelle.Name, "Gewerk"); }
        }

        internal string GewerkPath
        {
            get { return System.IO.Path.Combine(DefaultPath, Name); }
        }

        internal string Default_PointAndLines
        {
            get { return "PointsAndLines.xml"; }
        }

        internal string PointsAndLinesPath
        {
            get { return System.IO.Path.Combine(GewerkPath, Default_PointAndLines); }
        }

        internal string DXF_Path
        {
            // The DXF file and the Absteckpunkte file lie directly in GewerkPath.
            get { return GewerkPath; }
        }

        internal string DGM1_Path
        {
            get
            {
                // Reading this property creates the DGM1 folder below GewerkPath when missing, so
                // even a read touches the disk; DGM2_Path and Medien_Path work the same way.
                string csPath = System.IO.Path.Combine(GewerkPath, "DGM1");
                if (!Directory.Exists(csPath))
                    Directory.CreateDirectory(csPath);
                return csPath;
            }
        }

        internal string DGM1_FilePath
        {
            get
            {
                // With Dgm1 empty, Combine returns the DGM1 folder itself.
                return System.IO.Path.Combine(DGM1_Path, Dgm1);
            }
        }

        internal string DGM2_Path
        {
            get
            {
                string csPath = System.IO.Path.Combine(GewerkPath, "DGM2");
                if (!Directory.Exists(csPath))
                    Directory.CreateDirectory(csPath);
                return csPath;
            }
        }

        internal string DGM2_FilePath
        {
            get
            {
                return System.IO.Path.Combine(DGM2_Path, Dgm2);
            }
        }

        internal string Absteckpunkte_Path
        {
            get { return GewerkPath; }
        }

        internal string Ebene_Path
        {
            get
            {
                // Ebene and EigeneDGM hang below Path, not GewerkPath; both point to the same
                // place only when Path was set from the site in the user configuration.
                string csPath = System.IO.Path.Combine(Path, "Ebene");
                if (!Directory.Exists(csPath))
                    Directory.CreateDirectory(csPath);
                return csPath;
            }
        }

        internal string DGM_Path
        {
            get
            {
                string csPath = System.IO.Path.Combine(Path, "EigeneDGM");
                if (!Directory.Exists(csPath))
                    Directory.CreateDirectory(csPath);
                return csPath;
            }
        }

        internal string Medien_Path
        {
            get
            {
                string csPath = System.IO.Path.Combine(GewerkPath, "Medien");
                if (!Directory.Exists(csPath))
                    Directory.CreateDirectory(csPath);
                return csPath;
            }
        }

        internal string Layer_FilePath
        {
            get
            {
                // The layer file takes the DXF name with its extension swapped: plan.dxf gives
                // plan.lay, and no DXF gives default.lay. A DXF name without a dot makes Substring
                // throw.
                if (string.IsNullOrEmpty(Dxf))
                    return System.IO.Path.Combine(GewerkPath, "default" + ".lay");
                else
                    return System.IO.Path.Combine(GewerkPath, Dxf.Substring(0, Dxf.LastIndexOf(".")) + ".lay");
            }
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        internal string GetFullFileName(eFile _eFile, string csFilename)
        {
            // Only Dgm1, Dgm2, Ebene and Medien get their own folder, created on read; every other
            // kind, Root included, resolves below Path.
            string csPath = Path;

            switch (_eFile)
            {
                case eFile.Dgm1:
                    csPath = DGM1_Path;
                    break;
                case eFile.Dgm2:
                    csPath = DGM2_Path;
                    break;
                case eFile.Ebene:
                    csPath = Ebene_Path;
                    break;
                case eFile.Medien:
                    csPath = Medien_Path;
                    break;
            }

            return System.IO.Path.Combine(csPath, csFilename);
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        internal string GetFullFileName(eFile _eFile)
        {
            // Ebene, Dgm and Layer get no file name here, so for them, as for Root, the result is
            // the bare folder.
            string csFilename = string.Empty;

            switch (_eFile)
            {
                case eFile.Root:
                    csFilename = string.Empty;
                    break;
                case eFile.Dxf:
                    csFilename = Dxf;
                    break;
                case eFile.Dgm1:
                    csFilename = Dgm1;
                    break;
                case eFile.Dgm2:
                    csFilename = Dgm2;
                    break;
                case eFile.Absteckpunkte:
                    csFilename = Absteckpunkte;
                    break;
                case eFile.PointAndLines:
                    csFilename = Default_PointAndLines;
                    break;
                case eFile.Medien:
                    csFilename = Medien;
                    break;
            }

            return GetFullFileName(_eFile, csFilename);
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        internal string Root_FilePath(string csFileName)
        {
            // Gives the same result as GetFullFileName with Root and that name.
            return System.IO.Path.Combine(Path, csFileName);
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        internal void Set(string csPathBaustelle, string csName)
        {
            Name = csName;
            // Set only changes Name and Path; the file names keep their values.
            Path = System.IO.Path.Combine(csPathBaustelle, "Gewerk", csName);
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        internal void Create(string csPathBaustelle, string csName)
        {
            // Clear runs first, so file names and Created are reset before the new folder is set.
            Clear();
            Set(csPathBaustelle, csName);

            // The DGM and media folders are created below Path, under the given site.
            if (!Directory.Exists(Path))
                Directory.CreateDirectory(Path);
            if (!Directory.Exists(System.IO.Path.Combine(Path, "DGM1")))
                Directory.CreateDirectory(System.IO.Path.Combine(Path, "DGM1"));
            if (!Directory.Exists(System.IO.Path.Combine(Path, "DGM2")))
                Directory.CreateDirectory(System.IO.Path.Combine(Path, "DGM2"));
            if (!Directory.Exists(Ebene_Path))
                Directory.CreateDirectory(Ebene_Path);
            if (!Directory.Exists(System.IO.Path.Combine(Path, "Medien")))
                Directory.CreateDirectory(System.IO.Path.Combine(Path, "Medien"));
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        internal void StoreFilesInDirectory(string absteckpunktePath, string dgm1Path, string dgm2Path, string dxfPath, string pointsAndLinesPath)
        {
            // None of the name properties is updated here; a later GetFilenamesFromDirectory reads
            // them back from disk.
            try
            {
                if (!string.IsNullOrEmpty(absteckpunktePath))
                {
                    // Files keep their source names and overwrite existing ones, except the
                    // points-and-lines file, which is always stored as PointsAndLines.xml. Each
                    // copy has its own try, so one failure is logged and the rest still run.
                    File.Copy(absteckpunktePath, System.IO.Path.Combine(Path, System.IO.Path.GetFileName(absteckpunktePath)), true);
                }
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: " + ex.Message);
            }

            try
            {
                if (!string.IsNullOrEmpty(pointsAndLinesPath))
                {
                    File.Copy(pointsAndLinesPath, System.IO.Path.Combine(Path, Default_PointAndLines), true);
                }
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: " + ex.Message);
            }

            try
            {
                if (!string.IsNullOrEmpty(dxfPath))
                {
                    File.Copy(dxfPath, System.IO.Path.Combine(Path, System.IO.Path.GetFileName(dxfPath)), true);
                }
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: " + ex.Message);
            }

            try
            {
                if (!string.IsNullOrEmpty(dgm1Path))
                {
                    // The DGM files go to DGM1_Path and DGM2_Path, which lie below GewerkPath and
                    // are created on read, while the other files go to Path.
                    File.Copy(dgm1Path, System.IO.Path.Combine(DGM1_Path, System.IO.Path.GetFileName(dgm1Path)), true);
                }
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: " + ex.Message);
            }

            try
            {
                if (!string.IsNullOrEmpty(dgm2Path))
                {
                    File.Copy(dgm2Path, System.IO.Path.Combine(DGM2_Path, System.IO.Path.GetFileName(dgm2Path)), true);
                }
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Copy fehlgeschlagen; Exception: " + ex.Message);
            }
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        internal void GetFilenamesFromDirectory(string csDirectoryPath)
        {
            try
            {
                // A missing folder returns before anything is changed; any exception in the scan
                // is swallowed and can leave the record partly updated.
                if (!Directory.Exists(csDirectoryPath))
                    return;

                // Only Dxf, both DGM names and Absteckpunkte are reset; Medien, Ebene and Layer
                // keep their earlier values.
                Path = csDirectoryPath;
                Dxf = string.Empty;
                Dgm1 = string.Empty;
                Dgm2 = string.Empty;
                Absteckpunkte = string.Empty;

                string csDgm1Path, csDgm2Path;

                foreach (string csFile in Directory.GetFiles(csDirectoryPath))
                {
                    // Extensions are compared in lower case; with several matches the last one in
                    // GetFiles order is kept.
                    if (System.IO.Path.GetExtension(csFile).ToLower() == ".dxf")
                    {
                        Dxf = System.IO.Path.GetFileName(csFile);
                    }

                    if (System.IO.Path.GetExtension(csFile).ToLower() == ".koo")
                    {
                        if (!csFile.EndsWith("PointsAndLines.csv"))
                            Absteckpunkte = System.IO.Path.GetFileName(csFile);
                    }
                }

                // The DGM subfolders are looked up below the scanned folder with Combine, not
                // through DGM1_Path, so scanning creates no folders.
                csDgm1Path = System.IO.Path.Combine(csDirectoryPath, "DGM1");
                if (Directory.Exists(csDgm1Path))
                {
                    foreach (string csFile in Directory.GetFiles(csDgm1Path))
                    {
                        // Both DGM folders are searched for the same .dg1 extension.
                        if (System.IO.Path.GetExtension(csFile).ToLower() == ".dg1")
                        {
                            Dgm1 = System.IO.Path.GetFileName(csFile);
                        }
                    }
                }

                csDgm2Path = System.IO.Path.Combine(csDirectoryPath, "DGM2");
                if (Directory.Exists(csDgm2Path))
                {
                    foreach (string csFile in Directory.GetFiles(csDgm2Path))
                    {
                        if (System.IO.Path.GetExtension(csFile).ToLower() == ".dg1")
                        {
                            Dgm2 = System.IO.Path.GetFileName(csFile);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public CL_Gewerk Load(string BaustellePath, string GewerkName)
        {
            // Load leaves the instance it is called on unchanged and returns a new record.
            CL_Gewerk gewerk = new CL_Gewerk();
            gewerk.Set(BaustellePath, GewerkName);
            // Reads from Path, which lies under the BaustellePath given to Set.
            gewerk.GetFilenamesFromDirectory(gewerk.Path);
            return gewerk;
        }
        /*------------------------------------------------------------------------------------------------------------------------------------------*/
        public List<string> DGMs()
        {
            List<string> dgmList = new List<string>();

            // Lists the .dg1 files one level below GewerkPath; files directly in it or deeper down
            // are not included, and a missing GewerkPath makes GetDirectories throw.
            foreach (string csDirectory in Directory.GetDirectories(GewerkPath))
            {
                // Contains tests the whole folder path, so the text anywhere in it, not only in
                // the last folder name, skips the folder.
                if (csDirectory.Contains("Baugrube"))
                {
                    continue;
                }

                foreach (string csFile in Directory.GetFiles(csDirectory))
                {
                    // This comparison is case-sensitive, unlike the scan in
                    // GetFilenamesFromDirectory, so a .DG1 file is not listed.
                    if (System.IO.Path.GetExtension(csFile) == ".dg1")
                    {
                        dgmList.Add(csFile);
                    }
                }
            }

            return dgmList;
        }
    }
}
