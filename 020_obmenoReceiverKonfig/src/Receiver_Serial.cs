/*
 * Enumerations that name receiver settings: output rate, radio-link protocol, receiver model and
 * maker, correction-data source, modulation, position mode, sensitivity and two status codes. Each
 * radio protocol value is a group base from eRadioProtocol_Offset plus a small index, so every
 * group keeps to its own numeric range. Several enums give extra names to an existing value. Such
 * an alias compares equal to its target, so a test on one name also matches the others.
 */
namespace obmeno.Receiver.Konfig
{
    /// <summary>
    /// Each member's value matches the number in its name, so casting to int yields that number
    /// directly; Hz_05 gives 5.
    /// </summary>
    public enum eReceiverOutputRate
    {
        Hz_01 = 1,
        Hz_02 = 2,
        Hz_05 = 5,
        Hz_10 = 10,
        ReceiverOutputRate_100_Hz = 100
    };

    /// <summary>
    /// Each member is its group's base plus an index. For example, base 10 plus 5 gives 15, and
    /// base 90 plus 23 gives 113. Indexes within a group are neither contiguous nor always
    /// ascending, so the numbers carry meaning, not the declaration order.
    /// </summary>
    public enum eRadioProtocol
    {
        //Spectra
        Spectra_transparent = eRadioProtocol_Offset.Spectra + 0,
        Spectra_TrimTalk_450S = eRadioProtocol_Offset.Spectra + 1,
        Spectra_not_used = eRadioProtocol_Offset.Spectra + 2,
        Spectra_SATEL = eRadioProtocol_Offset.Spectra + 3,
        Spectra_TrimMarkII_IIe = eRadioProtocol_Offset.Spectra + 4,
        Spectra_TT450S_HW = eRadioProtocol_Offset.Spectra + 5,
        Spectra_TRIMMARK3 = eRadioProtocol_Offset.Spectra + 6,
        Spectra_Transparent_FST = eRadioProtocol_Offset.Spectra + 7,
        Spectra_U_Link = eRadioProtocol_Offset.Spectra + 8,

        Altus_SATELLINE_3AS = eRadioProtocol_Offset.MiraQLX_3G + 0,//(SATEL 25k baud)
        Altus_PacCrest_4FSK = eRadioProtocol_Offset.MiraQLX_3G + 1,
        Altus_PacCrest_GMSK = eRadioProtocol_Offset.MiraQLX_3G + 2,
        Altus_Trimtalk450s_P = eRadioProtocol_Offset.MiraQLX_3G + 3,
        Altus_Trimtalk450s_T = eRadioProtocol_Offset.MiraQLX_3G + 4,
        Altus_PacCrest__GMSK = eRadioProtocol_Offset.MiraQLX_3G + 5,

        Septentio_PacCrest_GMSK = eRadioProtocol_Offset.AsteRx_U  + 0,
        Septentio_PacCrest_4FSK = eRadioProtocol_Offset.AsteRx_U  + 1,
        Septentio_PacCrest_FST = eRadioProtocol_Offset.AsteRx_U  + 2,
        Septentio_SATEL = eRadioProtocol_Offset.AsteRx_U  + 3,
        Septentio_TRIMTALK450S_P = eRadioProtocol_Offset.AsteRx_U  + 4,
        Septentio_TRIMTALK450S_T = eRadioProtocol_Offset.AsteRx_U  + 5,

        /// <summary>
        /// This group's base is 30 and the next group's is 31, so only the indexes keep them apart.
        /// These members land on 32, 35, 36, 37 and 38, while the next group spans 41 to 58, below
        /// the following base of 60. Any new index in either group must be checked against the
        /// other group's values.
        /// </summary>
        HiTargetSatel_TRIMTALK450S = eRadioProtocol_Offset.HiTarget_Satel + 2,
        HiTargetSatel_PacCrest_FST = eRadioProtocol_Offset.HiTarget_Satel + 5,
        HiTargetSatel_PacCrest_GMSK = eRadioProtocol_Offset.HiTarget_Satel + 6,
        HiTargetSatel_PacCrest_4FSK = eRadioProtocol_Offset.HiTarget_Satel + 7,
        HiTargetSatel_SATELLINE_3AS = eRadioProtocol_Offset.HiTarget_Satel + 8,

        HiTargetHiTarget_HiTarget19200 = eRadioProtocol_Offset.HiTarget_HiTarget + 10,
        HiTargetHiTarget_HiTarget9600 = eRadioProtocol_Offset.HiTarget_HiTarget + 11,
        HiTargetHiTarget_TRIMTALK450S = eRadioProtocol_Offset.HiTarget_HiTarget + 12,
        HiTargetHiTarget_TRIMTALK_3 = eRadioProtocol_Offset.HiTarget_HiTarget + 13,
        HiTargetHiTarget_TRANSEOT = eRadioProtocol_Offset.HiTarget_HiTarget + 14,
        HiTargetHiTarget_SOUTH19200 = eRadioProtocol_Offset.HiTarget_HiTarget + 19,
        HiTargetHiTarget_SOUTH9600 = eRadioProtocol_Offset.HiTarget_HiTarget + 20,
        HiTargetHiTarget_CHC19200 = eRadioProtocol_Offset.HiTarget_HiTarget + 21,
        HiTargetHiTarget_CHC9600 = eRadioProtocol_Offset.HiTarget_HiTarget + 22,
        HiTargetHiTarget_SATEL_3AS_25k = eRadioProtocol_Offset.HiTarget_HiTarget + 26,
        HiTargetHiTarget_SATEL_3AS_12_5k = eRadioProtocol_Offset.HiTarget_HiTarget + 27,


        //Septentrio
        SeptentrioU3_PCCGMSK = eRadioProtocol_Offset.AsteRx_U3 + 0,
        SeptentrioU3_TRIMTALK450S = eRadioProtocol_Offset.AsteRx_U3 + 1,
        SeptentrioU3_PCC4FSK = eRadioProtocol_Offset.AsteRx_U3 + 2,
        SeptentrioU3_PCCFST = eRadioProtocol_Offset.AsteRx_U3 + 3,
        SeptentrioU3_SATEL = eRadioProtocol_Offset.AsteRx_U3 + 4,
        SeptentrioU3_TRIMMARK_III = eRadioProtocol_Offset.AsteRx_U3 + 5,

        /// <summary>
        /// Members are listed out of numeric order. Their values run from 70 to 88, which stays
        /// below the next base of 90.
        /// </summary>
        Hemisphere_SATEL = eRadioProtocol_Offset.Hemisphere + 0,
        Hemisphere_PC1 = eRadioProtocol_Offset.Hemisphere + 2,
        Hemisphere_PC5 = eRadioProtocol_Offset.Hemisphere + 12,
        Hemisphere_TrimTalk1 = eRadioProtocol_Offset.Hemisphere + 11,
        Hemisphere_TrimTalk2 = eRadioProtocol_Offset.Hemisphere + 3,
        Hemisphere_PacCreast4FSK = eRadioProtocol_Offset.Hemisphere + 1,
        Hemisphere_South9600 = eRadioProtocol_Offset.Hemisphere + 4,
        Hemisphere_South19200 = eRadioProtocol_Offset.Hemisphere + 10,
        Hemisphere_TrimMask_III = eRadioProtocol_Offset.Hemisphere + 9,
        Hemisphere_900m_Hopping = eRadioProtocol_Offset.Hemisphere + 15,
        Hemisphere_GEO_FHSS = eRadioProtocol_Offset.Hemisphere + 17,
        Hemisphere_Freewave_900m =
            eRadioProtocol_Offset.Hemisphere + 18,


        proNIVO_SATEL = eRadioProtocol_Offset.proNIVO + 0,
        proNIVO_PCC_EOT_4FSK = eRadioProtocol_Offset.proNIVO + 1,
        proNIVO_PCC_EOT_GMSK = eRadioProtocol_Offset.proNIVO + 2,
        proNIVO_TrimTalk_450S_T = eRadioProtocol_Offset.proNIVO + 3,
        proNIVO_South_9600 = eRadioProtocol_Offset.proNIVO + 4,
        proNIVO_TrimTalk_450S_P = eRadioProtocol_Offset.proNIVO + 5,
        proNIVO_HiTarget_9600 = eRadioProtocol_Offset.proNIVO + 6,
        proNIVO_HiTarget_19200 = eRadioProtocol_Offset.proNIVO + 7,
        proNIVO_TrimMask_II = eRadioProtocol_Offset.proNIVO + 8,
        proNIVO_TrimMask_III = eRadioProtocol_Offset.proNIVO + 9,
        proNIVO_SOUTH_19200 = eRadioProtocol_Offset.proNIVO + 10,
        proNIVO_TrimTalk1 = eRadioProtocol_Offset.proNIVO + 11,
        proNIVO_PC5 = eRadioProtocol_Offset.proNIVO + 12,
        proNIVO_GEOTALK = eRadioProtocol_Offset.proNIVO + 13,
        proNIVO_GEOMARK = eRadioProtocol_Offset.proNIVO + 14,
        proNIVO_SATEL_8FSK = eRadioProtocol_Offset.proNIVO + 21,
        proNIVO_SATEL_16FSK = eRadioProtocol_Offset.proNIVO + 22,
        proNIVO_SATEL_4FSK = eRadioProtocol_Offset.proNIVO + 23,

        /// <summary>
        /// Sits at 999, far above the highest group value of 113, so it cannot collide with an
        /// offset-plus-index value.
        /// </summary>
        None = 999,
    };

    /// <summary>
    /// Bases for eRadioProtocol; moving one changes every protocol value built on it and can make
    /// groups overlap.
    /// </summary>
    public enum eRadioProtocol_Offset
    {
        Spectra = 0,
        MiraQLX_3G = 10,
        AsteRx_U = 20,
        HiTarget_Satel = 30,
        HiTarget_HiTarget = 31,
        AsteRx_U3 = 60,
        Hemisphere = 70,
        proNIVO = 90,
    };

    /// <summary>
    /// Members after SP_80 take implicit values counting up by one: SP_60 is 2, MiraQLX_3G is 7 and
    /// Aceinna is 27. Inserting or reordering a member shifts every later value, which alters any
    /// number already stored or sent for a type.
    /// </summary>
    public enum eReceiverType
    {
        Unknown         = 0,

        //Spectra
        SP_80           = 1,
        SP_60,

        PM_800,
        
        OBMENO_Basis_V1,
        OBMENO_Basis_V2,
        GARMENIX_3L,
        MiraQLX_3G,
        OBMENO_ReceiverBox_V1,
        OBMENO_ReceiverBox_V2,

        OBMENO_U3,

        MiraQLX_II,
        MiraQLX_S1,
        iRTK5,
        S631,
        MiraQLX_S2,

        // further types the screens name; no parser here detects them
        NoReceiver,
        SOKKIA_GRX_3,
        OBMENO_QUANTUM_LT,
        MDL100,
        MDL400RTK,
        TPS1230GG,
        Javad,
        Unistrong,
        Trimble,
        SimpleV1,
        Foif,
        Aceinna,

        // the names the screens read detected types under: the tilt receivers with GNPOS output
        // (iRTK5, S631) and with INS.NAVI output (MiraQLX_S2)
        UNKNOWN = Unknown,
        /// <summary>
        /// These aliases share their targets' values. A switch cannot carry case labels for both an
        /// alias and its target, and Enum.ToString may return either name for that value.
        /// </summary>
        M2Plus = iRTK5,
        S2 = S631,
        R2Plus = MiraQLX_S2,
    };

    /// <summary>
    /// Values are explicit and leave gaps, so unlisted numbers are not named members. The alias
    /// further down equals 3 and cannot be told apart from its target at run time.
    /// </summary>
    public enum eReceiverHersteller
    {
        Unkown          = 0,
        Spectra         = 1,
        Septentrio      = 2,
        HiTarget        = 3,
        Hemisphere      = 4,
        proNIVO         = 5,

        // further makers the screens name; no parser here detects them
        OBMENO          = 7,
        Ixdalin         = 11,

        // the correction-data service wraps its data for HiTarget receivers (clKDD.Starten_GEO)
        u_blox          = HiTarget,
    };

    /// <summary>
    /// The twelve alias names collapse onto the six base values: five equal 3 and four equal 4.
    /// Code can only tell which base value a field carries, not which alias was assigned. A
    /// zero-initialised field reads as NichtAbgerufen.
    /// </summary>
    public enum eKorrekturdaten
    {
        NichtAbgerufen  = 0,
        Unknown         = 1,
        SIM             = 2,
        Verbindung      = 3,
        Funkmodem       = 4,
        Empfang_Off     = 5,

        // the names the callers use for the sources above: corrections over the link to the
        // program (its correction-data service sends them) or from the radio modem
        NONE                    = NichtAbgerufen,
        UNKOWN                  = Unknown,
        WIRELESS                = SIM,
        PAD                     = Verbindung,
        Korrekturdatendienst    = Verbindung,
        ManuellTCP_Scheme_2     = Verbindung,
        INTERN                  = Verbindung,
        VRS                     = Verbindung,
        UHF                     = Funkmodem,
        Empfang_UHF             = Funkmodem,
        NEUTRASS                = Funkmodem,
        SAPOS_HEPOS             = Funkmodem
    }

    public enum eModulation
    {
        None    = 0,
        /// <summary>
        /// The leading underscore is needed because a C# identifier cannot begin with a digit.
        /// </summary>
        _4FSK   = 1,
        GMSK    = 2
    };

    /// <summary>
    /// The default value 0 is Unkown, so a field that was never set reads as Unkown and as each of
    /// its aliases.
    /// </summary>
    public enum ePositionMode
    {
        Unkown = 0,
        Rover = 1,
        Basis = 2,
        GNSSAntenna = 3,
        AutonomeLösung = 4,
        Eingabe = 5,
        SSR = 6,

        // the names the callers use for the modes above
        Unknown = Unkown,
        /// <summary>
        /// These aliases share their targets' values, so a field set to FROVER compares equal to
        /// Rover and to every other name with value 1.
        /// </summary>
        NONE = Unkown,
        RTK_Rover = Rover,
        RoverMode = Rover,
        Roving_UHF_Empfangen = Rover,
        FROVER = Rover,
    }
    
    /// <summary>
    /// Values rise from OFF to HIG, so numeric comparisons, such as checking that a level is at
    /// least LOW, follow the declared order.
    /// </summary>
    public enum eSensitivity
    {
        OFF = 0,
        LOW = 1,
        MED = 2,
        HIG = 3,
    }

    /// <summary>
    /// None is 99 rather than 0, so a field left at its default holds 0 and reads as
    /// AttitudeInitializationNotCompleted, not None. None only appears where it is assigned
    /// explicitly.
    /// </summary>
    public enum eEMBInitializationStatus
    {
        None = 99,
        AttitudeInitializationNotCompleted = 0,
        AttitudeInitializationCompleted = 1,
        HeadingAngleInitializationCompleted = 2,
    };

    /// <summary>
    /// Same arrangement as the status above: the default 0 reads as Unavailable, while None is 99
    /// and must be assigned explicitly.
    /// </summary>
    public enum eEMBDataAvailableStatus
    {
        None = 99,
        Unavailable = 0,
        Available = 1,
        NonRTKCompensation = 2,
    };
}
