namespace aldenor.DGM
{
  /// <summary>
  /// Ergebnis der DGM-Funktionen. Die Namen mehrerer Generationen stehen nebeneinander;
  /// gleichbedeutende Namen haben denselben Wert (OK = dgmError_None = DGM_NO_ERROR = R_OKAY).
  /// </summary>
  public enum DGM_Result
  {
    OK = 0,
    dgmError_None = 0,
    DGM_NO_ERROR = 0,
    R_OKAY = 0,

    ERR_Filename_NullOrEmpty = 1,
    ERR_OpeningSaveFile = 2,
    ERR_OpeningSaveFile_DA45 = 3,
    ERR_LessThan3Points = 4,
    ERR_SortingPoints_MultiplePointNo = 5,
    ERR_OpeningLoadFile = 6,
    ERR_Triangulation = 7,

    dgmError_NoDgmData = 20,
    dgmError_Import_CanceledByUser = 21,
    dgmError_melbeVikByNameFromDrawing_NoSelection = 22,
    dgmError_melbeVikByNameFromDrawing_NoEntities = 23,

    KEIN_SPEICHER = 40,
    DGM_CANCEL = 41,
    DGM_MASSENBERECHNUNG_FAILED = 42,
    DGM_PREPARING_FILES_ERROR = 43,
  }

  /// <summary>
  /// Was beim Neuzeichnen auf den DGM-Layern gelöscht wird (Namen mehrerer Generationen).
  /// </summary>
  public enum eDgmDelLayerItems
  {
    NOTHING = 0, Leave = 0, DelNothing = 0, DelNoItems = 0, eNichts = 0,
    ONLY_DGM = 1, Dgm = 1, DelOnlyDGM = 1, eDGMEntities = 1,
    LAYER_ALL = 2, All = 2, all = 2, DelAll = 2, eWhole = 2,
    DelLayerItems = 3,
    DelTextLines = 4,
  }

  /// <summary>
  /// Welche Layer gelöscht werden.
  /// </summary>
  public enum eDgmDelLayer
  {
    NONE = 0, reset = 0,
    IN_USE = 1, tmp_markedOnly = 1,
    ALL = 2, all = 2,
  }

  /// <summary>
  /// Art eines DGM-Polygons.
  /// </summary>
  public enum E_melbeVik_Poly
  {
    eNotDefined = 0,
    BRUCHKANTE = 1, MELBEVIK_POLY_BRUCH = 1, eLinienpolygon = 1, NORMAL_OHNE_DREIECKSKANTE = 1,
    MELBEVIK_POLY_RAND = 2, eRandpolygon = 2,
    INNEN_RANDKANTE = 3, eLochpolygon = 3,
  }

  /// <summary>
  /// Art der Höhenlinien-Definition.
  /// </summary>
  public enum E_ContourDefType
  {
    MinMaxStep = 0, eContourDef_PetaStep = 0,
    MinMax = 1, eContourDefHeight = 1,
    MinMaxWithStep2 = 2, eContourDef_IsoListeManuell = 2,
  }

  /// <summary>
  /// Textposition bei Blockplots.
  /// </summary>
  public enum eDgmBLOCK_PosText
  {
    BLOCK_TXT_UZ = 0,
  }

  /// <summary>
  /// Position der Attribute am Punktsymbol.
  /// </summary>
  public enum eDGM_PntSymAttrPosition
  {
    OberhalbRechts = 0,
    UnterhalbRechts = 1,
    UnterhalbLinks = 2,
    OberhalbLinks = 3,
  }

  /// <summary>
  /// Schwere der Meldungen in der Fehlerdatei.
  /// </summary>
  public enum DGM_ErrorLevel
  {
    None = 0,
    Warning = 1,
    Error = 2,
  }

  /// <summary>
  /// Art des Böschungsdialogs.
  /// </summary>
  public enum melbeVik_DlgParamBoeschung
  {
    FromPoly = 0,
    EinHorizont = 1,
    EineBerme = 2,
    NeigungNiveau = 3,
    BreiteNiveau = 4,
    BreiteFuss = 5,
    BoeschungFuss = 6,
  }

  /// <summary>
  /// Erweiterung der Profilspur.
  /// </summary>
  public enum eExtendProfilePoly
  {
    None = 0,
    Extend = 1,
    Auffuellen = 2,
  }

  /// <summary>
  /// Art der Polygon-Interpolation.
  /// </summary>
  public enum eInterpolieren
  {
    Gelaende = 0,
    EigenesGelaende_Aufdoppeln = 1,
    EigenesGelaende_Abtragen = 2,
  }

  /// <summary>
  /// Meldungsausgabe der Applikation.
  /// </summary>
  public delegate void melbeVik_App_Msg_Delegate(string csMsg);
}
