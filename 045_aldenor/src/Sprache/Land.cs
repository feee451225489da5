using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using aldenor.Language;

namespace OBMENO_Sprache
{
    /// <summary>
    /// Ländereinstellung: Ländercode ("de-DE"), Sprache der Texttabellen (Wieland) und Flagge.
    /// Code und Wieland gehören zusammen: wer das eine setzt, setzt das andere mit.
    /// </summary>
    public class Land
    {
        /// <summary>
        /// Die wählbaren Länder; das erste ist die Vorgabe für einen unbekannten Code.
        /// </summary>
        internal static readonly Land[] Laender = new Land[]
        {
            new Land("de-DE", eAldenorLanguage.DE),
            new Land("en-GB", eAldenorLanguage.EN),
            new Land("en-US", eAldenorLanguage.EN),
            new Land("fr-FR", eAldenorLanguage.FR),
            new Land("it-IT", eAldenorLanguage.IT),
            new Land("es-ES", eAldenorLanguage.ES),
            new Land("pl-PL", eAldenorLanguage.PL),
            new Land("cz-CZ", eAldenorLanguage.CZ),
            new Land("ru-RU", eAldenorLanguage.RU)
        };

        private static Dictionary<string, Image> m_Flaggen = new Dictionary<string, Image>();

        private string m_Code;
        private eAldenorLanguage m_Wieland;

        public Land()
            : this(Laender[0].m_Code, Laender[0].m_Wieland)
        {
        }

        private Land(string Code, eAldenorLanguage Wieland)
        {
            m_Code = Code;
            m_Wieland = Wieland;
        }

        /// <summary>
        /// Ländercode "sprache-LAND"; ein unbekannter Code wählt das erste Land der Liste.
        /// </summary>
        public string Code
        {
            get { return m_Code; }
            set { Uebernehmen(Kandidat => string.Equals(Kandidat.m_Code, value, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>
        /// Sprache der Texttabellen; eine andere Sprache als die des aktuellen Codes wählt das erste
        /// Land dieser Sprache.
        /// </summary>
        public eAldenorLanguage Wieland
        {
            get { return m_Wieland; }
            set
            {
                if (value != m_Wieland)
                    Uebernehmen(Kandidat => Kandidat.m_Wieland == value);
            }
        }

        /// <summary>
        /// Übernimmt Code und Sprache des ersten passenden Landes, sonst des ersten der Liste.
        /// </summary>
        private void Uebernehmen(Predicate<Land> passt)
        {
            Land Eintrag = Array.Find(Laender, passt) ?? Laender[0];
            m_Code = Eintrag.m_Code;
            m_Wieland = Eintrag.m_Wieland;
        }

        /// <summary>
        /// Flagge des Landes, 64 Pixel
        /// </summary>
        public Image Bild_64
        {
            get
            {
                lock (m_Flaggen)
                {
                    Image Bild;
                    if (!m_Flaggen.TryGetValue(m_Code, out Bild))
                    {
                        using (Stream Datei = typeof(Land).Assembly.GetManifestResourceStream("OBMENO_Sprache.Flaggen." + m_Code + ".png"))
                        using (Image Geladen = Image.FromStream(Datei))
                            Bild = new Bitmap(Geladen);
                        m_Flaggen.Add(m_Code, Bild);
                    }
                    return Bild;
                }
            }
        }

        /// <summary>
        /// Sucht das erste Land, dessen Landteil des Codes ("DE" aus "de-DE") passt; null, wenn keines.
        /// </summary>
        internal static Land Landteil(string Kennung)
        {
            return Array.Find(Laender, Kandidat => string.Equals(Kandidat.m_Code.Substring(3), Kennung, StringComparison.OrdinalIgnoreCase));
        }
    }
}
