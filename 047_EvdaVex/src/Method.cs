namespace EvdaVex
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using obmeno.PaL;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Shapes;
    using System.Windows.Media;
    using System.Xml.Serialization;
    using System.Windows.Documents;

    #endregion

    internal static class Method
    {
        #region Methods.

        #region Private Methods.

        /// <summary> 
        /// Liest alle XMLs aus dem Ordner "Homogenbereiche" und speichert jede XML in einem "Homogenbereich_ansicht"
        ///         in die Liste "FillList"
        /// </summary>
        /// <param name="gewerk" Name des gleichnamigen Ornders, in den die XMLs sich befinden./>
        /// <returns> 
        /// Eine Liste mit Homogenbereich_ansicht[List Homogenbereich_ansicht].
        /// </returns>
        internal static List<Homogenbereich_ansicht> FillList(string gewerk)
        {
            try
            {
                // Liste für die Ansicht des HBAs,
                // da jeder HBA in user.controller von Typ Homogenbereich_ansicht sein muss.
                List<Homogenbereich_ansicht> homogenbereiche = new List<Homogenbereich_ansicht>();

                // Die bestehenden XMLs werden abgefragt und die enthaltene Informationen gespeichert.
                LoadXMLs(gewerk);

                int marginId = 0;
                int marginLine = 0;

                // Jeder HBA bekommt seine Position in der Übersicht, drei HBAs pro Spalte.
                foreach (Homogenbereich_ansicht hba in Global.hba)
                {
                    // Index 0 to 2 get a left margin of 5 and index 3 onward get 300 per full
                    // group of three plus 5, so index 3 gets 305 and index 6 gets 605; the rows
                    // get 5, 175 and 345.
                    hba.Margin = new System.Windows.Thickness((marginId - 2) <= 0 ? 5 : (300 * ((int)(marginId / 3))) + 5, marginLine == 0 ? 5 : (170 * marginLine) + 5, 5, 5);
                    hba.MaxHeight = 160;
                    hba.MaxWidth = 329;
                    hba.btnContent.Visibility = Visibility.Hidden;
                    hba.HorizontalAlignment = HorizontalAlignment.Left;
                    hba.VerticalAlignment = VerticalAlignment.Top;
                    homogenbereiche.Add(hba);
                    marginId++;
                    marginLine++;
                    // marginLine wraps after three entries so every fourth view starts again at
                    // the top of the next column.
                    if (marginLine == 3)
                    {
                        marginLine = 0;
                    }
                }
                return homogenbereiche;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        
        internal static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            try
            {

                // get parent item
                DependencyObject parentObject = VisualTreeHelper.GetParent(child);

                // we've reached the end of the tree
                if (parentObject == null) return null;

                // check if the parent matches the type we're looking for
                T parent = parentObject as T;
                if (parent != null)
                    return parent;
                // The search climbs one level per call until a parent of type T or the root is
                // reached; it returns null when no ancestor matches.
                return FindParent<T>(parentObject);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary> 
        /// Die Grids in der minimalansicht wurden geleert.
        /// Um die HBAs erneut zu laden und anzeigen, wurden hier die HBAs in diesen Grids wieder hinzugefügt.
        /// Schlägt das fehl, werden die ersten beiden HBAs des Gewerks angezeigt.
        /// </summary>
        /// <params name="gdHBAOben" Die NomogenbereichsGrid oben in der minimalansicht; />
        /// <params name="gdHBAUnten" Die NomogenbereichsGrid unten in der minimalansicht;/>
        /// <params name="oben, unten" Die HBA_Grid wich noch nicht geleert wurden. Um die HBAs zu bekommen./>
        internal static void Loading(Grid oben, Grid unten, ref Grid gdHBAOben, ref Grid gdHBAUnten)
        {
            try
            {
                // Reloading rebuilds Global.hba with new view objects, so the lookups below match
                // by Benennung and not by object reference.
                LoadXMLs(Global.Gewerkname);

                Homogenbereich_ansicht hbaAnsichte = null;
                Homogenbereich_ansicht hbaAnsichte2 = null;
                foreach (Homogenbereich_ansicht item in oben.Children)
                {
                    // When a grid holds several children, only the last one is kept; First throws
                    // when no reloaded view has that Benennung, which sends control to the catch
                    // block.
                    hbaAnsichte = Global.hba.First(x => x.Benennung == item.Benennung);
                }
                foreach (Homogenbereich_ansicht item in unten.Children)
                {
                    hbaAnsichte2 = Global.hba.First(x => x.Benennung == item.Benennung);
                }

                // Die beidin Homogenbereich_ansicht Grids werden geleert.
                gdHBAOben.Children.Clear();
                gdHBAUnten.Children.Clear();

                //Die zwei Homogenbereich_ansicht Objekte wieder in die Grids hinzufügen.
                gdHBAOben.Children.Add(hbaAnsichte);
                gdHBAUnten.Children.Add(hbaAnsichte2);
            }
            catch (Exception ex)
            {

                // The fallback shows the first two sorted views and needs at least two zone
                // folders, otherwise indexing Global.hba throws out of the catch block.
                LoadXMLs(Global.Gewerkname);
                gdHBAOben.Children.Add(Global.hba[0]);
                gdHBAUnten.Children.Add(Global.hba[1]);
            }
        }

        /// <summary> 
        ///Liest die XMLs aus den Ordnern der Homogenbereiche des entsprechenden Gewerks.
        ///Der Pfad des ersten Bildes wird aus dem Ordner Bilder ermittelt.
        ///Ausgelesene Information werden in die globale Variable und eine Variable vom Typ SerializationNHBA, zum deserialisiren gesettet.
        /// </summary>
        public static void LoadXMLs(string gewerk)
        {
            try
            {
                // Global.actAll ends up holding the last file read, and it stays null when the
                // folder has no subdirectories.
                Global.actAll = null;
                Global.hba.Clear();
                Global.xmlAll.Clear();
                foreach (string directory in Directory.EnumerateDirectories(Global.GetHomogenbereichePath(gewerk)))
                {
                    // Only the last path segment is used as the folder name for building the XML
                    // and picture paths.
                    string dirInfo = directory.Split('\\').Last();
                    string xmlPath = Global.GetHomogenbereichXmlPath(gewerk, dirInfo);
                    Global.actAll = NLocSerialize.DeSerializeFromXML(xmlPath);
                    Global.xmlAll.Add(Global.actAll);
                    //set ansicht attribute

                    string bildpath = null;
                    // Only the first picture entry is used; with no picture the view gets a null
                    // picture path.
                    if (Global.actAll.Bild.Count > 0)
                        bildpath = System.IO.Path.Combine(Global.GetHomogenbereichBilderPath(gewerk, dirInfo), Global.actAll.Bild[0].Imipath);

                    List<Merkmal> listeMerkmal = new List<Merkmal>();
                    if (Global.actAll.Merk.Count > 0)
                        listeMerkmal = Global.actAll.Merk;

                    // Bez[0] must exist in every file; an empty Bez list throws and the whole load
                    // fails after the earlier entries were already added.
                    Global.hba.Add(new Homogenbereich_ansicht(xmlPath, bildpath, listeMerkmal, Global.actAll.Bez[0].Own));
                }
                // Sorting happens after all folders are read, so the final order does not depend
                // on directory enumeration order.
                Global.SortHbaAlle();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary> 
        ///Liest eine einzelne XML und erstellt daraus eine Homogenbereich_ansicht.
        ///Das Bild wird im Ordner Bilder neben der XML gesucht.
        ///Existiert die XML nicht, wird eine leere Ansicht zurückgegeben.
        /// </summary>
        public static Homogenbereich_ansicht LoadXML(string path)
        {
            // A null or missing path produces a default view instead of an exception.
            if (path != null && File.Exists(path))
            {
                SerializationNHBA a = NLocSerialize.DeSerializeFromXML(path);

                string bildpath = null;
                List<Merkmal> listeMerkmal = new List<Merkmal>();
                if (a.Bild.Count > 0)
                {
                    // Here the picture is looked up in a Bilder folder beside the XML file, not
                    // through the Global path helpers used by LoadXMLs.
                    bildpath = System.IO.Path.Combine(Directory.GetParent(path).FullName, "Bilder", a.Bild[0].Imipath);
                }
                if (a.Merk.Count > 0)
                {
                    listeMerkmal = a.Merk;
                }
                return new Homogenbereich_ansicht(path, bildpath, listeMerkmal, a.Bez[0].Own);
            }
            else
            {
                Homogenbereich_ansicht leer = new Homogenbereich_ansicht();
                leer.ToDefault();
                return leer;
            }
        }

        /// <summary> 
        ///Tauscht die Homogenbereich_Ansicht Objekte zwischen den Grid.
        /// </summary>
        public static void SwitchGrid(ref Grid gdup, ref Grid gddown)
        {
            Homogenbereich_ansicht holduper = null;
            Homogenbereich_ansicht holddown = null;
            // Each loop keeps the last child of its grid; an empty grid leaves null, and the other
            // grid then stays empty after the swap.
            foreach (Homogenbereich_ansicht item in gddown.Children)
            {
                holduper = item;
            }
            foreach (Homogenbereich_ansicht item in gdup.Children)
            {
                holddown = item;
            }
            gdup.Children.Clear();
            gddown.Children.Clear();
            if (holduper != null)
                gdup.Children.Add(holduper);
            if (holddown != null)
                gddown.Children.Add(holddown);

            // The global references are updated so that later code sees the swapped order.
            Global.HbaOben = holduper;
            Global.HbaUnten = holddown;
        }

        /// <summary> 
        /// Die Pfade der zuletzt verwendeten HBAs und der beiden angezeigten HBAs werden
        /// für das aktuelle Gewerk an die Funktion AddOrUpdateXmlClass(XMLClass) übergeben.
        /// Dann wird die Konfiguration in die Datei HBAAnsichtConfig.xml geschrieben.
        /// </summary>
        public static bool Serializ(XMLConfig xmlConfig, ref Homogenbereich_ansicht hbup, ref Homogenbereich_ansicht hbdown, List<Homogenbereich_ansicht> homogenbereichAnsichten)
        {
            try
            {
                List<string> listPath = new List<string>();
                foreach (Homogenbereich_ansicht item in homogenbereichAnsichten)
                {
                    listPath.Add(item.Path);
                }

                // hbup and hbdown must not be null, otherwise reading Path throws and the method
                // returns false.
                XMLClass xmlConfigClass = new XMLClass(Global.Gewerkname, hbup.Path, hbdown.Path, listPath);

                // The entry for the current trade is added or replaced, so other trades keep their
                // saved settings.
                xmlConfig.AddOrUpdateXmlClass(xmlConfigClass);

                var path = "C:/obmeno-pilot-data/" + Global.Tool + "/";
                var filename = "HBAAnsichtConfig.xml";
                // The folder is created first so that writing the file does not fail on a fresh
                // machine.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return obmeno.Util.Cl_XmlSerDeser<XMLConfig>.SerializeXmlFile(path + filename, xmlConfig);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print("XML {0}", ex);
                return false;
            }
        }

        /// <summary> 
        /// Überprüft erstmal ob die XML existiert, dann wird die zurückgegeben.
        /// </summary>
        public static XMLConfig Deserializ()
        {
            try
            {
                // A missing file and a file that cannot be read both give null, so callers must
                // handle null.
                if (File.Exists("C:/obmeno-pilot-data/" + Global.Tool + "/HBAAnsichtConfig.xml"))
                {
                    return obmeno.Util.Cl_XmlSerDeser<XMLConfig>.DeserializeXMLFile("C:/obmeno-pilot-data/" + Global.Tool + "/HBAAnsichtConfig.xml");
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #endregion

        #endregion
    }
}
