/*
 * Holds one set of contact details, a logo file name and image, and a list of staff names, in a
 * shape XmlSerializer can write and read back.
 */
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Collections.Generic;
using TelsaNex;
using OBMENOMessageBoxen;

namespace MidaRex
{
    public class Daten
    {
        public string Name { get; set; }
        public string Strasse { get; set; }
        public string Telefon { get; set; }

        public string PLZ { get; set; }
        public string Ort { get; set; }
        /// <summary>
        /// Read-only, so XmlSerializer does not write it; a null PLZ yields " Ort" with a leading
        /// space.
        /// </summary>
        public string PLZ_Ort { get { return PLZ + " " + Ort; } }

        public string LogoName { get; set; }

        /// <summary>
        /// Not written to XML, so only LogoName is stored and the image has to be reloaded after
        /// reading.
        /// </summary>
        [XmlIgnore]
        public Image LogoBild { get; set; }

        public List<string> Mitarbeiter
        {
            get { return m_Mitarbeiter; }
            set { m_Mitarbeiter = value; }
        }
        /// <summary>
        /// Starts as an empty list, so Mitarbeiter is not null unless the setter is given null.
        /// </summary>
        internal List<string> m_Mitarbeiter = new List<string>();
    }
}
