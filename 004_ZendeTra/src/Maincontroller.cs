/*
 * Keeps program-wide state in one lazily created object reached through Daten. That state covers
 * the stored parameters, layer and layer-group maps, the current VectorDraw document, drawing and
 * UI toggles, recently used colours and the language settings. The first read of Daten creates the
 * instance and points its language component at an embedded resource, so all later readers share
 * that setup. Assigning LayerCombiListe also replaces both group maps. GruppenDatei derives a file
 * name from the current document, so aktuellesDokument has to be set before it is read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;

namespace ZendeTra
{
    /// <summary>
    /// Der Zentralcontroller für das Prgramm. Soll vorallem dazu verwendet werden globale Variablen/-Werte zu beherbergen
    /// </summary>
    class Maincontroller
    {
        #region Attribute
        /// <summary>
        /// The only instance; it stays null until Daten is first read.
        /// </summary>
        private static Maincontroller Instanz;
        
        private Parameter m_Parameter = new Parameter();
        /// <summary>
        /// Layers keyed by a string, filled and read by callers; this class never adds to it
        /// itself.
        /// </summary>
        private Dictionary<string, vdLayer> m_ListeLayer = new Dictionary<string, vdLayer>();
        private LayerCombi m_LayerCombiListe = new LayerCombi();
        /// <summary>
        /// This map and the next are replaced whenever LayerCombiListe is assigned, so values set
        /// through their own setters last only until then.
        /// </summary>
        private Dictionary<string, einEintrag> m_GruppeLayer = new Dictionary<string, einEintrag>();
        private Dictionary<string, string> m_LayerGruppe = new Dictionary<string, string>();
        private string m_PlanVerzeichniss = "";
        private string m_GruppenDatei = "";
        
        /// <summary>
        /// Must be set before GruppenDatei is read, because that getter dereferences it.
        /// </summary>
        private vdDocument m_aktuellesDokument;

        private bool m_PunktfangAn = false;
        private Color m_AktiveFarbe = Color.Black;
        private Color m_AusgewaehlteFarbe = Color.Black;
        private string m_AktiverLayer = "";
        private string m_AktiverStrich = "";
        private bool m_Navi = false;
        private bool m_OBMENOLayer = true;
        private bool m_Alle = false;
        private bool m_IstEinPC = false;
        private vdLayer m_ausgewaehlterLayer;
        private bool m_SpalteSichtbar = true;
        /// <summary>
        /// All column flags start true, so every column starts out enabled until a caller clears
        /// one.
        /// </summary>
        private bool m_SpalteAktiv = true;
        private bool m_SpalteGesperrt = true;
        private bool m_SpalteLinieFarbe = true;
        private bool m_SpalteLoeschen = true;
        private bool m_LinieFarbeAendern = false;
        /// <summary>
        /// Recently used colours stored as integers; it starts empty and callers fill it.
        /// </summary>
        private List<int> m_letzteFarben = new List<int>();

        /// <summary>
        /// Created together with the instance; Daten then sets its DLL name and resource stream
        /// before anyone else can reach it.
        /// </summary>
        private OBMENO_Sprache.FRM_Sprache m_Laendereinstellung = new OBMENO_Sprache.FRM_Sprache();
        #endregion
        #region Konstrukt
        public static Maincontroller Daten
        {
            get
            {
                // Only the first call creates and configures the instance; every later call
                // returns that same object.
                if (Instanz == null)
                {
                    Instanz = new Maincontroller();
                    Instanz.Laendereinstellung.DLLName = "VD_UserInterface";
                    // Wraps the embedded resource bytes in a MemoryStream that the language
                    // component reads its texts from.
                    Instanz.Laendereinstellung.ResourceStream = new System.IO.MemoryStream(Properties.Resources.aldenorOBMENO_Resources_VD_UserInterface);
                }
                return Instanz;
            }
        }
        #endregion
        #region Eigenschaften
        public Parameter ParameterDaten
        {
            get { return m_Parameter; }
            set { m_Parameter = value; }
        }
        public Dictionary<string, vdLayer> ListeLayer
        {
            get { return m_ListeLayer; }
            set { m_ListeLayer = value; }
        }
        public LayerCombi LayerCombiListe
        {
            get { return m_LayerCombiListe; }
            set
            {
                m_LayerCombiListe = value;
                // Both maps are rebuilt by calling static methods on LayerCombi, not methods of
                // the newly assigned value.
                m_GruppeLayer = LayerCombi.GruppeLayer();
                m_LayerGruppe = LayerCombi.LayerGruppe();
            }
        }
        public Dictionary<string, einEintrag> GruppeLayer
        {
            get { return m_GruppeLayer; }
            set { m_GruppeLayer = value; }
        }
        public Dictionary<string, string> LayerGruppe
        {
            get { return m_LayerGruppe; }
            set { m_LayerGruppe = value; }
        }
        public string PlanVerzeichniss
        {
            get { return m_PlanVerzeichniss; }
            set { m_PlanVerzeichniss = value; }
        }
        public string GruppenDatei
        {
            get
            {
                // Stays empty when the document has no file name yet, for example a drawing that
                // has never been saved.
                string ausgabe = "";

                // A null aktuellesDokument makes this access throw a NullReferenceException.
                if (!string.IsNullOrEmpty(m_aktuellesDokument.FileName))
                {
                    // Example: a document file named Haus.vdml gives "Haus Layer Gruppen.xml",
                    // with no directory part.
                    ausgabe = System.IO.Path.GetFileNameWithoutExtension(m_aktuellesDokument.FileName) + " Layer Gruppen.xml";
                }

                return ausgabe;
            }
        }
        public vdDocument aktuellesDokument
        {
            get { return m_aktuellesDokument; }
            set { m_aktuellesDokument = value; }
        }

        public bool PunktfangAn
        {
            get { return m_PunktfangAn; }
            set { m_PunktfangAn = value; }
        }
        /// <summary>
        /// Builds a new Color on every read, with the same values as Konstante.FarbeButtonAktiv.
        /// </summary>
        public Color FarbeButtonAktiv { get { return Color.FromArgb(255, 204, 0); } }
        public Color FarbeButtonInaktiv { get { return Color.WhiteSmoke; } }
        public Color FarbeOBMENO { get { return Color.FromArgb(226, 0, 26); } }
        public Color AktiveFarbe
        {
            get { return m_AktiveFarbe; }
            set { m_AktiveFarbe = value; }
        }
        public Color AusgewaehlteFarbe
        {
            get { return m_AusgewaehlteFarbe; }
            set { m_AusgewaehlteFarbe = value; }
        }
        public string AktiverLayer
        {
            get { return m_AktiverLayer; }
            set { m_AktiverLayer = value; }
        }
        public string AktiverStrich
        {
            get { return m_AktiverStrich; }
            set { m_AktiverStrich = value; }
        }
        public bool Navi
        {
            get { return m_Navi; }
            set { m_Navi = value; }
        }
        public bool OBMENOLayer
        {
            get { return m_OBMENOLayer; }
            set { m_OBMENOLayer = value; }
        }
        public bool Alle
        {
            get { return m_Alle; }
            set { m_Alle = value; }
        }
        public bool IstEinPC
        {
            get { return m_IstEinPC; }
            set { m_IstEinPC = value; }
        }
        public vdLayer ausgewaehlterLayer
        {
            get { return m_ausgewaehlterLayer; }
            set { m_ausgewaehlterLayer = value; }
        }
        public bool SpalteSichtbar
        {
            get { return m_SpalteSichtbar; }
            set { m_SpalteSichtbar = value; }
        }
        public bool SpalteAktiv
        {
            get { return m_SpalteAktiv; }
            set { m_SpalteAktiv = value; }
        }
        public bool SpalteGesperrt
        {
            get { return m_SpalteGesperrt; }
            set { m_SpalteGesperrt = value; }
        }
        public bool SpalteLinieFarbe
        {
            get { return m_SpalteLinieFarbe; }
            set { m_SpalteLinieFarbe = value; }
        }
        public bool SpalteLoeschen
        {
            get { return m_SpalteLoeschen; }
            set { m_SpalteLoeschen = value; }
        }
        public bool LinieFarbeAendern
        {
            get { return m_LinieFarbeAendern; }
            set { m_LinieFarbeAendern = value; }
        }
        public OBMENO_Sprache.FRM_Sprache Laendereinstellung
        {
            get { return m_Laendereinstellung; }
            set { m_Laendereinstellung = value; }
        }
        public List<int> letzteFarben
        {
            get { return m_letzteFarben; }
            set { m_letzteFarben = value; }
        }
        #endregion
    }
}
