// Stand-in for the CAD library's constants namespace (VectorDraw.Professional.Constants): the library
// is a whole CAD system that no registry serves. The enumerations carry every spelling the callers
// use; spellings of the same setting share one value.
namespace VectorDraw.Professional.Constants
{
    public enum VdConstHorJust
    {
        vdTextHorLeft = 0, VdTextHorLeft = 0, vdHorLeft = 0, JustLeft = 0,
        vdTextHorCenter = 1, vdHorCenter = 1, JustCenter = 1,
        vdTextHorRight = 2, VdTextHorRight = 2, vdHorRight = 2, JustRight = 2,
    }

    public enum VdConstVerJust
    {
        vdTextVerBaseLine = 0, VdTextVerBaseLine = 0, vdVerBaseLine = 0,
        vdTextVerBottom = 1, JustBottom = 1,
        vdTextVerCen = 2, JustMiddle = 2,
        vdTextVerTop = 3, JustTop = 3,
    }

    public enum VdConstFill { VdFillModeNone = 0, vdFillOff = 0, VdFillModeSolid = 1, vdFillModeSolid = 1, vdFillOn = 1 }

    public enum VdConstPlineFlag { PlFlagOPEN = 0, clPlineNone = 0, PlFlagCLOSE = 1, PlineClose = 1, clPlineClosed = 1 }

    public enum VdConstSplineFlag { SFlagSTANDARD = 0, SFlagNONE = 0, SFlagFITTING = 1, SFlagQUADRATIC = 2, SFlagCUBIC = 3 }

    /// <summary>Line weights in hundredths of a millimetre; negative values follow the layer, block or default.</summary>
    public enum VdConstLineWeight
    {
        LW_DEFAULT = -3, Default = -3, LW_BYBLOCK = -2, LW_BYLAYER = -1,
        LW_0 = 0, cl005 = 5, cl009 = 9, cl013 = 13, cl015 = 15, cl018 = 18, cl020 = 20, cl025 = 25, cl030 = 30,
        cl035 = 35, cl040 = 40, cl050 = 50, cl053 = 53, cl060 = 60, cl070 = 70, cl080 = 80, cl090 = 90,
        cl100 = 100, LW_100 = 100, cl106 = 106, cl120 = 120, cl140 = 140, cl158 = 158, cl200 = 200, LW_200 = 200, cl211 = 211,
    }

    public enum VdConstDimTextVerJust { VdDimTextVerJustCenter = 0, VdDimTextVerJustAbove = 1, VdDimTextVerJustOutside = 2 }

    public enum VdConstAngDir { AngdirCounterClockWise = 0, AngdirClockWise = 1, VD_ANGDIR_CW = 1 }

    public enum VdConstImg { VdConstImgEmbed = 0, VdConstImgMonochrome = 1, ExtentsBorder = 2 }
}
