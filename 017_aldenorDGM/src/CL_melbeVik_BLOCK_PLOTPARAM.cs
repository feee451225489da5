using aldenor.DGM;



namespace aldenor.DGM
{
    /// <summary>
    /// Plain settings holder for numeric value block plotting; fields are public and read directly,
    /// only the Z factor and the exclusive flag also have properties.
    /// </summary>
    public class CL_melbeVik_BLOCK_PLOTPARAM
    {
        public bool m_bInProzent;       // Text in Prozent f nachgeschriebenen Ziffern
        public bool m_bExklusiv;        // Nachgeschriebene Ziffern nicht dar stellen
        internal double m_dFaktorZ;     // Anpassungsfaktor Z-Wert
        public bool m_bMitText;         // Text zu den Symbolen aus AULN schreiben
        public double m_dTextHoehe;     // Textzeichenh he f Symbolenl ternung 
        public eDgmBLOCK_PosText m_ePosition;
        public string m_szBlkLayer;     // Layer mit Blockeinf gung
        public bool m_bUseView;
        public string m_szView;         // Gibt an, ob der Ziffernblock dem aktuellen RhWerteblock nur in einem bestimmten View schreiben soll

        public bool m_bBegrenzt;    // Grenzwerte der Ziffern-Liste ber cksichtigen, wenn true
        public int m_nMinRsp;       // Grenzwert RSP oder RSF. Welcher von beiden, ist beim Auslesen der RhWerte geregelt
        public int m_nMaxRsp;
        public int m_nMinHze;       // dito HZE
        public int m_nMaxHze;
        public int m_nMinZ;         // Grenzwerte Z-Wert-Liste
        public int m_nMaxZ;
        public int m_nNiveau;       // (Hause-)Niveau der Z-Werte. Wird in der Z-Liste von allen Z-Zifferneintr gen abgezogen. normal 0

        public int m_nXedKennungBlk;     // Werden Blockreferenzen nur dann geplottet, wenn Sie das gleiche XEDAPPID oder lediglich eine XED enthalten? -> 0 = egal; 1=XEDGleich; 2=Ohne XED
        public int m_nXedKennungTxt;     // Bei Bl cken mit XED-Inhalt den XED-Text lesen und per m_szGruppentextwerte die Beschriftung ersetzen. 1 = XED vollst. lesen; 2 = Lediglich den letzen Teil nach dem . lesen alles davor weglassen
        public int m_nVolAtt_Id;          // An dieser Spaltenposition sucht man die Textwerte der Titelgruppen

        public bool m_bOnlyDefinedValues;

        public CL_melbeVik_BLOCK_PLOTPARAM()
            : base()
        {
            m_bInProzent = false;
            m_bExklusiv = false;
            // A factor of 1.0 leaves Z values unchanged; 0 would flatten every Z value to zero.
            m_dFaktorZ = 1.0;
            m_bMitText = false;
            m_dTextHoehe = 5.0;
            m_ePosition = eDgmBLOCK_PosText.BLOCK_TXT_UZ;
            m_szBlkLayer = string.Empty;
            m_bUseView = false;
            m_szView = string.Empty;
            m_bBegrenzt = false;
            // All min/max limits start at 1 as placeholders; they only take effect when
            // m_bBegrenzt is true, so real limits must be set before enabling it.
            m_nMinRsp = 1;      // Werte in Eingabeskala mit an dieser Stelle nicht bekannt
            m_nMaxRsp = 1;      // Wird beim Initialisieren von RhEP und aldenorREC berichtigt.
            m_nMinHze = 1;
            m_nMaxHze = 1;
            m_nMinZ = 1;
            m_nMaxZ = 1;
            // Zero means no level is subtracted from the Z entries, e.g. Niveau 100 turns a Z
            // entry of 350 into 250.
            m_nNiveau = 0;
            m_nXedKennungBlk = 0;
            m_nXedKennungTxt = 0;
            // -1 marks that no column position has been chosen yet.
            m_nVolAtt_Id = -1;
            m_bOnlyDefinedValues = false;
        }

        /// <summary>
        /// Wraps m_dFaktorZ, which is internal and so not reachable directly from outside the
        /// assembly.
        /// </summary>
        public double ScaleFactorZ
        {
            get { return m_dFaktorZ; }
            set { m_dFaktorZ = value; }
        }

        public bool ShowExklusiv
        {
            get { return m_bExklusiv; }
            set { m_bExklusiv = value; }
        }
    }
}
