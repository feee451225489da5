/*
 * Keeps the in-memory list of layer records for the current Gewerk, loads them from the XML files
 * in its Grenzflächen folder, and builds the label, file name, id and colour of new layers.
 * CreateLayer combines CreateLayerBezeichnung, CreateDateiName and GetNextFarbe into a new,
 * unsaved record. Lookups are linear scans of Layers that return the first match. GetNextFarbe and
 * its private helpers read Layers each time, so the colour offered depends on which layers the
 * list holds at the moment of the call.
 */
using System.Collections.Generic;
using System.Linq;
using EvdaVex.Xml.Xml_Layer;
using obmeno.Util;

namespace EvdaVex
{
    public class ControlLayers
    {
        /// <summary>
        /// Reassigning the property swaps the whole list reference, so code that still holds the
        /// previous list does not see later loads or additions.
        /// </summary>
        public List<XML_Layer_HobA> Layers
        {
            get { return layers; }
            set { layers = value;  }
        }
        private List<XML_Layer_HobA> layers;
        /// <summary>
        /// Prefix of every layer label built by CreateLayerBezeichnung.
        /// </summary>
        private string csLayerPreIndex = "HobA__";
        /// <summary>
        /// Prefix of every layer file name built by CreateDateiName.
        /// </summary>
        private string csDateinamePreIndex = "Layer__";

        /// <summary>
        /// Initialisiere Klasse ControlLayers mit leerer Layerliste
        /// </summary>
        public ControlLayers()
        {
            this.Layers = new List<XML_Layer_HobA>();
        }

        /// <summary>
        /// Lade alle XML Layer Dateien aus dem Gewerkordner
        /// </summary>
        public void LoadLayersFromXmlFiles()
        {
            // Starts from an empty list so that repeated loads replace the records instead of
            // adding to them.
            this.Layers = new List<XML_Layer_HobA>();
            string grenzflaechenPath = Global.GetGrenzflaechenPath(Global.Gewerkname);
            if (System.IO.Directory.Exists(grenzflaechenPath))
            {
                // Every file in the folder and its subfolders is read, whatever its extension, and
                // each becomes one layer record.
                string[] dateien = System.IO.Directory.GetFiles(grenzflaechenPath, "*.*", System.IO.SearchOption.AllDirectories);
                foreach (string file in dateien)
                {
                    // Dateipfad is always the root Grenzflächen folder, even for a file found in a
                    // subfolder; only the bare file name comes from the path.
                    XML_Layer_HobA tmpXmlLayer = new XML_Layer_HobA { Dateiname = System.IO.Path.GetFileName(file), Dateipfad = grenzflaechenPath };
                    tmpXmlLayer.Deserialize();
                    this.Layers.Add(tmpXmlLayer);
                }
            }
            else
                this.Layers = new List<XML_Layer_HobA>();
        }

        /// <summary>
        /// Appends without checking for an existing layer with the same Bezeichnung or
        /// Identifikator.
        /// </summary>
        public void AddLayer(XML_Layer_HobA layer)
        {
            this.Layers.Add(layer);
        }

        /// <summary>
        /// Example: "A" and "B" give "HobA__A__B" before it is passed through
        /// DeleteInvalidCharsInWindowsFilename. GetOrCreateLayer and SetCurrentLayer use this
        /// string as the lookup key.
        /// </summary>
        public string CreateLayerBezeichnung(string bezeichnungHomogenbereichOben, string bezeichnungHomogenbereichUnten)
        {
            obmeno.Util.CheckTextInput checkTextInput = new CheckTextInput();
            string bezeichnung = checkTextInput.DeleteInvalidCharsInWindowsFilename(
                    csLayerPreIndex + 
                    bezeichnungHomogenbereichOben + 
                    "__" + 
                    bezeichnungHomogenbereichUnten);
            return bezeichnung;
        }

        /// <summary>
        /// Erstellt einen gültigen Dateinamen auf Grundlage von
        /// - bezeichnungHomogenbereichOben:    Benennung Homogenbereich Oben
        /// - bezeichnungHomogenbereichUnten:   Benennung Homogenbereich Unten
        /// - id:                               6-stellige ID auf basis des Unix Zeitstempels (im Select Homogenbereich, für den Fall, dass bereits ein Konstrukt mit dem selben Namen vorhanden ist)
        /// </summary>
        public string CreateDateiName(string bezeichnungHomogenbereichOben, string bezeichnungHomogenbereichUnten, string id)
        {
            obmeno.Util.CheckTextInput checkTextInput = new CheckTextInput();
            // Example: "A", "B" and id "123456" give "Layer__A__B__123456.xml" before the cleaning
            // step. The id keeps two layers with the same pair of names apart on disk.
            string bezeichnung = checkTextInput.DeleteInvalidCharsInWindowsFilename(
                csDateinamePreIndex + 
                bezeichnungHomogenbereichOben + 
                "__" + 
                bezeichnungHomogenbereichUnten + 
                "__" + 
                id +
                ".xml");
            return bezeichnung;
        }

        /// <summary>
        /// Compares with ordinal string equality and returns the index of the first match. It
        /// returns -1 when no layer matches or the list is empty.
        /// </summary>
        public int GetLayerIndexByBezeichnung(string bezeichnung)
        {
            int result = -1;
            for (int cnt = 0; cnt < this.Layers.Count; cnt++)
            {
                if (this.Layers[cnt].Bezeichnung == bezeichnung)
                {
                    result = cnt;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Same scan as the Bezeichnung lookup, keyed on Identifikator. UpdateLayer relies on it to
        /// find the slot it overwrites.
        /// </summary>
        public int GetLayerIndexByIdentifikator(string identifikator)
        {
            int result = -1;
            for (int cnt = 0; cnt < this.Layers.Count; cnt++)
            {
                if (this.Layers[cnt].Identifikator == identifikator)
                {
                    result = cnt;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when no layer carries the label, so callers must test for null before use.
        /// </summary>
        public XML_Layer_HobA GetLayer(string bezeichnung)
        {
            XML_Layer_HobA result = null;
            int index = GetLayerIndexByBezeichnung(bezeichnung);
            if (index > -1)
                result = this.Layers[index];
            return result;
        }

        /// <summary>
        /// Builds a layer record but does not add it to Layers. Because it is not in the list yet,
        /// the colour is chosen against the existing layers only.
        /// </summary>
        public XML_Layer_HobA CreateLayer(string bezeichnungHomogenbereichOben, string bezeichnungHomogenbereichUnten)
        {
            XML_Layer_HobA tmpLayer;
            Konstrukte.UnixTimestamp unixTimestamp = new Konstrukte.UnixTimestamp();

            obmeno.Util.Hash_Divisionsrest Hasher = new obmeno.Util.Hash_Divisionsrest(6);
            // The id is a hash of the current Unix time in seconds.
            var id = Hasher.GetHashAsString(unixTimestamp.GetCurrentUnixTimestampInSeconds());
            string bezeichnung = this.CreateLayerBezeichnung(bezeichnungHomogenbereichOben, bezeichnungHomogenbereichUnten);
            string dateiname = this.CreateDateiName(bezeichnungHomogenbereichOben, bezeichnungHomogenbereichUnten, id);

            tmpLayer = new XML_Layer_HobA()
            {
                Bezeichnung = bezeichnung,
                Identifikator = id,
                Farbe = this.GetNextFarbe(),
                Dateiname = dateiname,
                Dateipfad = Global.GetGrenzflaechenPath(Global.Gewerkname),
                VersionHobA = "1.0"
            };
            return tmpLayer;
        }

        /// <summary>
        /// A layer created here is only returned. The caller must pass it to AddLayer, as
        /// SetCurrentLayer does, or later lookups will not find it.
        /// </summary>
        public XML_Layer_HobA GetOrCreateLayer(string bezeichnungHomogenbereichOben, string bezeichnungHomogenbereichUnten)
        {
            var bezeichnung = this.CreateLayerBezeichnung(bezeichnungHomogenbereichOben, bezeichnungHomogenbereichUnten);
            var layer = this.GetLayer(bezeichnung);
            if (layer == null)
                layer = this.CreateLayer(bezeichnungHomogenbereichOben, bezeichnungHomogenbereichUnten);
            return layer;
        }

        /// <summary>
        /// Replaces the stored record whose Identifikator matches and returns its index. When
        /// nothing matches it returns -1 and adds nothing.
        /// </summary>
        public int UpdateLayer(XML_Layer_HobA layer)
        {
            int index = this.GetLayerIndexByIdentifikator(layer.Identifikator);
            if (index >= 0)
                this.Layers[index] = layer;
            return index;
        }
        /// <summary>
        /// First it picks the first palette colour that no layer uses. If every palette colour is
        /// in use, it picks the first palette colour whose use count equals the lowest count among
        /// palette colours. Example: palette [A,B,C] and layers A,A,B,C,C give counts A=2, B=1,
        /// C=2; the minimum is 1, so B is returned.
        /// </summary>
        public Konstrukte.Farbe GetNextFarbe()
        {
            var colors = new Konstrukte.Farbe();
            var result = new Konstrukte.Farbe();
            var colorsInUseWithAmount = GetColorsInUseAndTheirAmount();
            var colorList = colors.CreateFarblisteFix();
            // Fallback result when neither loop finds a colour.
            result = colorList[0];

            int minAmountOfOfficialColorsInUse = GetMinAmountOfOfficialColorsInUse( colorsInUseWithAmount);
            var distinctColorsInUse = GetColorsInUseDistinct();
            bool success = false;
            // as the first step try to find a not used color at all
            foreach (var color in colorList)
            {
                if (color.IsInList(distinctColorsInUse) == false)
                {
                    result = color;
                    success = true;
                    break;
                }
            }
            // if all colors are in use, check for the minimum amount of use
            if (success == false)
            {
                foreach (var color in colorList)
                {
                    // Reset for each palette colour so that a match is only reported for the
                    // colour being checked.
                    success = false;
                    foreach (var usedColor in colorsInUseWithAmount)
                    {
                        if (color.IsEqual(usedColor.Key) && usedColor.Value == minAmountOfOfficialColorsInUse)
                        {
                            result = color;
                            success = true;
                            break;
                        }
                    }
                    if (success)
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Lists one entry per layer, duplicates included, as the base for counting.
        /// </summary>
        private List<Konstrukte.Farbe> GetColorsInUse()
        {
            var colorsInUse = new List<Konstrukte.Farbe>();
            foreach (var layer in Layers) colorsInUse.Add(layer.Farbe);
            return colorsInUse;
        }

        /// <summary>
        /// Keeps the first occurrence of each colour, with equality decided by Farbe.IsInList.
        /// </summary>
        private List<Konstrukte.Farbe> GetColorsInUseDistinct()
        {
            var colorsInUse = new List<Konstrukte.Farbe>();
            foreach (var layer in Layers) if (layer.Farbe.IsInList(colorsInUse) == false) colorsInUse.Add(layer.Farbe);
            return colorsInUse;
        }

        /// <summary>
        /// Pairs each distinct colour with the number of layers using it. Example: layers A,A,B
        /// give [(A,2),(B,1)].
        /// </summary>
        private List<KeyValuePair<Konstrukte.Farbe, int>> GetColorsInUseAndTheirAmount()
        {
            var colorsInUseAndTheirAmount = new List<KeyValuePair<Konstrukte.Farbe, int>>();

            var allColorsInUse = GetColorsInUse();
            var allColorsInUseDistinct = GetColorsInUseDistinct();
            foreach(var singleDistinctColor in allColorsInUseDistinct)
            {
                var colorWithAmount = new KeyValuePair<Konstrukte.Farbe, int>(singleDistinctColor, singleDistinctColor.GetAmountInList(allColorsInUse));
                colorsInUseAndTheirAmount.Add(colorWithAmount);
            }
            return colorsInUseAndTheirAmount;
        }

        /// <summary>
        /// Counts only colours that are both in the palette and in use; colours outside the palette
        /// are ignored. The inner break keeps one entry per palette colour. It returns 0 when no
        /// palette colour is in use.
        /// </summary>
        private int GetMinAmountOfOfficialColorsInUse(List<KeyValuePair<Konstrukte.Farbe, int>> allColorsInUse)
        {
            int result = 0;
            var farbe = new Konstrukte.Farbe();
            var officialColorsList = farbe.CreateFarblisteFix();

            List<KeyValuePair<Konstrukte.Farbe, int>> officialColorsInUse = new List<KeyValuePair<Konstrukte.Farbe, int>>();
            
            foreach (var officialColor in officialColorsList)
                foreach(var usedColor in allColorsInUse)
                    if(officialColor.IsEqual(usedColor.Key))
                    {
                        officialColorsInUse.Add(usedColor);
                        break;
                    }

            if (officialColorsInUse.Count > 0)      
                result = officialColorsInUse.Min(x => x.Value);
                
            return result;
        }

     }
}
