/*
 * Declares the named integer constants used across the IxveVo interop surface. These cover fill
 * and pen styles, grips, text justification, image display, line weights, units, object kinds,
 * print settings and extended-property types. Each enum carries a TypeIdentifier and a Guid
 * attribute. With these, the runtime can treat it as the same type as an equivalently identified
 * enum in another assembly. The numeric values are therefore the contract: renaming a member is
 * harmless, but changing a value or the order of implicitly numbered members changes what callers
 * and the other side receive.
 */
namespace IxveVo {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Enumeration for fill modes.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstFill")]
    [GuidAttribute("3CB62B15-727E-40E2-BFD3-926619695343")]
    public enum VdConstFill {
        
        /// <summary>
        /// Every member here takes an implicit value, from VdFillModeNone = 0 up to
        /// VdFillModeUnknown = 12. Inserting a member in the middle would shift every later value
        /// by one.
        /// </summary>
        VdFillModeNone,
        
        VdFillModeSolid,
        
        VdFillModeHatchBDiagonal,
        
        VdFillModeHatchCross,
        
        VdFillModeHatchDiagCross,
        
        VdFillModeHatchFDiagonal,
        
        VdFillModeHatchHorizontal,
        
        VdFillModeHatchVertical,
        
        VdFillModeImage,
        
        VdFillModeSingleHatch,
        
        VdFillModeDoubleHatch,
        
        VdFillModeHatchBlock,
        
        VdFillModeUnknown,
    }
    
    /// <summary>
    /// Enumeration for setting the grips visibility scope.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstGripBlock")]
    [GuidAttribute("001D02C7-1394-43D9-9785-703D5F6DF9A6")]
    public enum VdConstGripBlock {
        
        /// <summary>
        /// GripSTANDARD is 0 and GripALLENTITIES is implicitly 1. The explicit 2 and 4 that follow
        /// mean 3 has no name. Because there is no Flags attribute, a value such as 2 | 4 = 6 is
        /// legal to cast but prints as "6".
        /// </summary>
        GripSTANDARD,
        
        GripALLENTITIES,
        
        GripBOUNDARY = 2,
        
        GripAttrib = 4,
    }
    
    /// <summary>
    /// Enumeration for grip snap.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstGripSnap")]
    [GuidAttribute("087A432B-17F0-46CA-89E6-89FE19A43E3E")]
    public enum VdConstGripSnap {
        
        /// <summary>
        /// The implicit values are OFF = 0 and ON = 1, so default(VdConstGripSnap) is GripSnapOFF.
        /// </summary>
        GripSnapOFF,
        
        GripSnapON,
    }
    
    /// <summary>
    /// Enumeration for entity highlight method.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstHighLight")]
    [GuidAttribute("67CC729D-805F-40E2-82CF-BE6FC3C905E7")]
    public enum VdConstHighLight {
        
        /// <summary>
        /// The members are declared out of numeric order. VdHightLightShowNormal, listed last, is
        /// 0, so default(VdConstHighLight) is ShowNormal and not Dot.
        /// </summary>
        VdHightLightDot = 1,
        
        VdHightLightInvisible = 2,
        
        VdHightLightShowNormal = 0x0,
    }
    
    /// <summary>
    /// Enumeration for text horizontal justification.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstHorJust")]
    [GuidAttribute("F56C2643-9281-45B0-8C4C-42AA15998B0C")]
    public enum VdConstHorJust {
        
        /// <summary>
        /// These values are sparse and explicit: Left = 0, Right = 2, Center = 6, Aligned = 0x67
        /// (103) and Fit = 0x69 (105). Left is the default value. Any new member needs an explicit
        /// number so it does not collide with these.
        /// </summary>
        VdTextHorCenter = 0x6,
        
        VdTextHorLeft = 0x0,
        
        VdTextHorRight = 0x2,
        
        VdTextHorAligned = 0x67,
        
        VdTextHorFit = 0x69,
    }
    
    /// <summary>
    /// Enumeration for showing the images.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstImg")]
    [GuidAttribute("73313562-F5D3-479A-899B-E95FC0060068")]
    public enum VdConstImg {
        
        /// <summary>
        /// Only Rect (0) and All (1) are small consecutive values; the rest are explicit hex
        /// values. The listed values overlap bitwise, for example 0x11 | 0x9 = 0x19 and 0x5 | 0x9 =
        /// 0xD. Because each such combination is itself a named member, it prints as a name rather
        /// than a number.
        /// </summary>
        VdImageShowRect = 0,
        
        VdImageShowAll = 1,
        
        VdImageShowImage = 0x11,
        
        VdImageShowAllTransparent = 0x9,
        
        VdImageShowImageTransparent = 0x19,
        
        VdImageWithClip = 0x5,
        
        VdImageWithClipAndTransparent = 0xD,
        
        VdImageWithClipNoBorder = 0x15,
    }
    
    /// <summary>
    /// Enumeration for setting boolean intersection's operand.
    ///<p><h4>ACAD compatible!</h4></p>
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstInters")]
    [GuidAttribute("9B1442F6-49F8-4CCD-ABB4-FCC02DD2F5FC")]
    public enum VdConstInters {
        
        /// <summary>
        /// Implicit values 0 to 3 in declaration order, with VdIntOnBothOperands as the default.
        /// </summary>
        VdIntOnBothOperands,
        
        VdIntExtendThis,
        
        VdIntExtendArg,
        
        VdIntExtendBoth,
    }
    
    /// <summary>
    /// Enumeration for setting the lineweights display status.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstLWDisplay")]
    [GuidAttribute("9300308D-6887-4295-96A0-05C82977CF7E")]
    public enum VdConstLWDisplay {
        
        /// <summary>
        /// OFF = 0 and ON = 1, so a zero-initialised field reads as LWDispOFF.
        /// </summary>
        LWDispOFF,
        
        LWDispON,
    }
    
    /// <summary>
    /// Enumeration for lineweights values.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstLineWeight")]
    [GuidAttribute("9A2FCC8A-CDF5-4DC8-B0E3-272F0C41E2D1")]
    public enum VdConstLineWeight {
        
        /// <summary>
        /// The three negative values are sentinels distinct from any width. Every non-negative
        /// member's value equals the number in its name, for example LW_25 = 25 and LW_211 = 211.
        /// Code that sorts or compares weights numerically will place all three sentinels below
        /// LW_0.
        /// </summary>
        LW_DOCUMENTDEFAULT = -3,
        
        LW_BYBLOCK = -2,
        
        LW_BYLAYER = -1,
        
        LW_0 = 0,
        
        LW_5 = 5,
        
        LW_9 = 9,
        
        LW_13 = 13,
        
        LW_15 = 15,
        
        LW_18 = 18,
        
        LW_20 = 20,
        
        LW_25 = 25,
        
        LW_30 = 30,
        
        LW_35 = 35,
        
        LW_40 = 40,
        
        LW_50 = 50,
        
        LW_53 = 53,
        
        LW_60 = 60,
        
        LW_70 = 70,
        
        LW_80 = 80,
        
        LW_90 = 90,
        
        LW_100 = 100,
        
        LW_106 = 106,
        
        LW_120 = 120,
        
        LW_140 = 140,
        
        LW_158 = 158,
        
        LW_200 = 200,
        
        LW_211 = 211,
    }
    
    /// <summary>
    /// Enumeration for unit display format.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstLunits")]
    [GuidAttribute("689543FC-9B2E-4DD0-84AA-8380CD127217")]
    public enum VdConstLunits {
        
        /// <summary>
        /// Numbering starts at 1, so lu_Decimal = 2 through lu_windesk = 6. default(VdConstLunits)
        /// is 0, which matches no member. An uninitialised field therefore fails Enum.IsDefined and
        /// prints as "0".
        /// </summary>
        lu_Scientific = 1,
        
        lu_Decimal,
        
        lu_Engineering,
        
        lu_Architectural,
        
        lu_Fractional,
        
        lu_windesk,
    }
    
    /// <summary>
    /// Enumeration for the pen used on screen drawing. 
    ///<p><h4>GDI Supported!</h4></p>
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstMixMode")]
    [GuidAttribute("1E850E93-BD6C-440A-8CB8-16C5A7CAEBE2")]
    public enum VdConstMixMode {
        
        /// <summary>
        /// Only two explicit values exist, 0xD (13) and 0x7 (7). The default value 0 is not a named
        /// member.
        /// </summary>
        COPYPEN = 0xD,
        
        INVERSE_PEN = 0x7,
    }
    
    /// <summary>
    /// Enumeration for all objects types.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstObjectType")]
    [GuidAttribute("6B65F2F3-5FE5-4D54-A374-F622787A8AD2")]
    public enum VdConstObjectType {
        
        /// <summary>
        /// There are 31 members, numbered contiguously from 0x1 to 0x1F. Zero is left unnamed, so
        /// default(VdConstObjectType) matches no object kind.
        /// </summary>
        OBJ_XPROPERTY = 0x1,
        
        OBJ_POLYLINE = 0x2,
        
        OBJ_LINE = 0x3,
        
        OBJ_ARC = 0x4,
        
        OBJ_CIRCLE = 0x5,
        
        OBJ_TEXT = 0x6,
        
        OBJ_ATTRIB = 0x7,
        
        OBJ_ELLIPSE = 0x8,
        
        OBJ_IMAGE = 0x9,
        
        OBJ_RECT = 0xA,
        
        OBJ_DIMENSION = 0xB,
        
        OBJ_POINT = 0xC,
        
        OBJ_3DFACE = 0xD,
        
        OBJ_POLYFACE = 0xE,
        
        OBJ_POLYHATCH = 0xF,
        
        OBJ_VIEWPORT = 0x10,
        
        OBJ_INSERT = 0x11,
        
        OBJ_BLOCK = 0x12,
        
        OBJ_DIMSTYLE = 0x13,
        
        OBJ_LAYER = 0x14,
        
        OBJ_LAYOUT = 0x15,
        
        OBJ_TEXTSTYLE = 0x16,
        
        OBJ_XYZ = 0x17,
        
        OBJ_XYZLIST = 0x18,
        
        OBJ_MATRIX = 0x19,
        
        OBJ_VDRENDER = 0x1A,
        
        OBJ_FILTEROBJECT = 0x1B,
        
        OBJ_VDCOLOR = 0x1C,
        
        OBJ_HATCHPATTERN = 0x1D,
        
        OBJ_PRINTER = 0x1E,
        
        OBJ_LINETYPE = 0x1F,
    }
    
    /// <summary>
    /// Enumeration for pen types.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstPen")]
    [GuidAttribute("56E2423C-65CF-400D-99B0-3AEDB877273C")]
    public enum VdConstPen {
        
        /// <summary>
        /// VdPenByLayer = 0x3E7 (999) and VdPenByBlock = 0x3E6 (998) sit far above the rest.
        /// </summary>
        VdPenByLayer = 0x3E7,
        
        VdPenByBlock = 0x3E6,
        
        /// <summary>
        /// The basic pen styles run 0 to 5. The named line types follow, running contiguously from
        /// 0x64 (100) for CENTER to 0x7B (123) for PHANTOMX2. That makes 24 line-type members.
        /// VdPenSolid = 0 is the default value.
        /// </summary>
        VdPenSolid = 0x0,
        
        VdPenDash = 0x1,
        
        VdPenDot = 0x2,
        
        VdPenDashDot = 0x3,
        
        VdPenDashDotDot = 0x4,
        
        VdPenInvisible = 0x5,
        
        VdLineTypeCENTER = 0x64,
        
        VdLineTypeDASHDOT = 0x65,
        
        VdLineTypeDASHED = 0x66,
        
        VdLineTypeHIDDEN = 0x67,
        
        VdLineTypeHIDDEN2 = 0x68,
        
        VdLineTypeBORDER = 0x69,
        
        VdLineTypeBORDER2 = 0x6A,
        
        VdLineTypeBORDERX2 = 0x6B,
        
        VdLineTypeCENTER2 = 0x6C,
        
        VdLineTypeCENTERX2 = 0x6D,
        
        VdLineTypeDASHDOT2 = 0x6E,
        
        VdLineTypeDASHDOTX2 = 0x6F,
        
        VdLineTypeDASHED2 = 0x70,
        
        VdLineTypeDASHEDX2 = 0x71,
        
        VdLineTypeDIVIDE = 0x72,
        
        VdLineTypeDIVIDE2 = 0x73,
        
        VdLineTypeDIVIDEX2 = 0x74,
        
        VdLineTypeDOT = 0x75,
        
        VdLineTypeDOT2 = 0x76,
        
        VdLineTypeDOTX2 = 0x77,
        
        VdLineTypeHIDDENX2 = 0x78,
        
        VdLineTypePHANTOM = 0x79,
        
        VdLineTypePHANTOM2 = 0x7A,
        
        VdLineTypePHANTOMX2 = 0x7B,
    }
    
    /// <summary>
    /// Enumeration for setting perspective display mode.
    ///<p><h4>ACAD compatible!</h4></p>
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstPerspectiveMod")]
    [GuidAttribute("CAEF3254-C4A2-4970-B267-4E3AE3EDD7C3")]
    public enum VdConstPerspectiveMod {
        
        /// <summary>
        /// OFF = 0 and ON = 1, in declaration order.
        /// </summary>
        PerspectOFF,
        
        PerspectON,
    }
    
    /// <summary>
    /// Enumeration for polyline's closed flag.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstPlineFlag")]
    [GuidAttribute("9BE69B06-5C70-4920-A917-25F6E448E9E5")]
    public enum VdConstPlineFlag {
        
        /// <summary>
        /// OPEN = 0 and CLOSE = 1, so a zero-initialised flag reads as an open polyline.
        /// </summary>
        PlFlagOPEN,
        
        PlFlagCLOSE,
    }
    
    /// <summary>
    /// Enumeration for print mode.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstPrintMode")]
    [GuidAttribute("ECDAB684-FAD6-4B57-A72F-B61ABE8A7530")]
    public enum VdConstPrintMode {
        
        /// <summary>
        /// All eleven members are implicit, running from SCREEN = 0 to MODE_BOUNDINGBOX = 10.
        /// Reordering them or inserting a member changes the number passed for every later mode.
        /// </summary>
        SCREEN,
        
        PRINT_PREVIEW,
        
        PRINT_PRINTER,
        
        PRINT_PREVIEW_PAPER,
        
        PRINT_PRINTER_PAPER,
        
        PRINT_FORMAT,
        
        SCREEN_ACTION_HIGHLIGHT,
        
        SCREEN_ACTION,
        
        SCREEN_SELECT,
        
        MODE_EXPLODE,
        
        MODE_BOUNDINGBOX,
    }
    
    /// <summary>
    /// This enumeration specifies paper orientation when printing.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstPrintOrient")]
    [GuidAttribute("687F57DE-84B7-4FB4-8C9F-353BE722520E")]
    public enum VdConstPrintOrient {
        
        /// <summary>
        /// Portrait is explicitly 1, and Landscape is therefore 2. The default value 0 matches
        /// neither orientation.
        /// </summary>
        VD_ORIENT_PORTRAIT = 1,
        
        VD_ORIENT_LANDSCAPE,
    }
    
    /// <summary>
    /// Enumeration for setting 3DFACE's perimeter edges of triangle visibility.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstShowEdge")]
    [GuidAttribute("20591AF2-461E-4008-A4DA-B0E4B7A64FBA")]
    public enum VdConstShowEdge {
        
        /// <summary>
        /// EdgeOFF = 0 and EdgeON = 1.
        /// </summary>
        EdgeOFF,
        
        EdgeON,
    }
    
    /// <summary>
    /// This enum has no summary. Its members take implicit values: IsoLEFT = 0, IsoTOP = 1 and
    /// IsoRIGHT = 2.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstSnapIso")]
    [GuidAttribute("5589B474-23ED-40BD-A26B-44051897921E")]
    public enum VdConstSnapIso {
        
        IsoLEFT,
        
        IsoTOP,
        
        IsoRIGHT,
    }
    
    /// <summary>
    /// Enumeration for setting snap cursor style.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstSnapStyle")]
    [GuidAttribute("9172E82D-CD8E-4038-A3C0-84C32276D74C")]
    public enum VdConstSnapStyle {
        
        /// <summary>
        /// STANDARD = 0 and ISOMETRIC = 1, so the standard style is the default.
        /// </summary>
        SnapSTANDARD,
        
        SnapISOMETRIC,
    }
    
    /// <summary>
    /// Enumeration for entity drawing space.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstSpaceMode")]
    [GuidAttribute("04CABC08-3AED-4C06-AD23-7B480D92B9CC")]
    public enum VdConstSpaceMode {
        
        /// <summary>
        /// MODEL = 0 and PAPER = 1, so an uninitialised value reads as model space.
        /// </summary>
        SPACEMOD_MODEL,
        
        SPACEMOD_PAPER,
    }
    
    /// <summary>
    /// Enumeration for spline entity type.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstSplineFlag")]
    [GuidAttribute("CB66D448-C085-4804-9D50-38C5BA2771C7")]
    public enum VdConstSplineFlag {
        
        /// <summary>
        /// STANDARD, FITTING and CONTROLPOINTS are implicitly 0, 1 and 2. QUADRATIC then jumps to
        /// 4, so 3 has no name.
        /// </summary>
        SFlagSTANDARD,
        
        SFlagFITTING,
        
        SFlagCONTROLPOINTS,
        
        SFlagQUADRATIC = 0x4,
    }
    
    /// <summary>
    /// Enumeration for setting text style's specific properties.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstTextstyleFlag")]
    [GuidAttribute("16843E82-768B-48EE-8BC3-96E0F9ADFE8F")]
    public enum VdConstTextstyleFlag {
        
        /// <summary>
        /// LEFTTORIGHT is 0 and value 1 is unused. BACKWARD_UPSIDEDOWN = 6 is exactly BACKWARD |
        /// UPSIDEDOWN (2 | 4). Because of that, combining the two members by bitwise OR yields a
        /// named value.
        /// </summary>
        LEFTTORIGHT,
        
        BACKWARD = 0x2,
        
        UPSIDEDOWN = 0x4,
        
        BACKWARD_UPSIDEDOWN = 0x6,
    }
    
    /// <summary>
    /// Enumeration for text vertical justification.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstVerJust")]
    [GuidAttribute("409066FB-8F40-409A-A5EC-3FE791AA3E79")]
    public enum VdConstVerJust {
        
        /// <summary>
        /// The members are declared out of numeric order: Top = 0, Bottom = 8, BaseLine = 0x18 (24)
        /// and Cen = 0x64 (100). Top is the default value.
        /// </summary>
        VdTextVerBaseLine = 0x18,
        
        VdTextVerCen = 0x64,
        
        VdTextVerBottom = 0x8,
        
        VdTextVerTop = 0x0,
    }
    
    /// <summary>
    /// Enumeration for xrecordset data property.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstXPropType")]
    [GuidAttribute("A171263B-3547-4CC1-8E07-91850C8D3F44")]
    public enum VdConstXPropType {
        
        /// <summary>
        /// All values are explicit and non-contiguous, running from 0x3E8 (1000) to 0x42F (1071).
        /// The default value 0 is not a member, and any addition needs its own explicit number.
        /// </summary>
        XD_STRING = 0x3E8,
        
        XD_BINDATA = 0x3EC,
        
        XD_OBJHANDLE = 0x3ED,
        
        XD_POINT = 0x3F2,
        
        XD_WORLDPOS = 0x3F3,
        
        XD_WORLDDISP = 0x3F4,
        
        XD_WORLDDIR = 0x3F5,
        
        XD_REAL = 0x410,
        
        XD_DIST = 0x411,
        
        XD_SCALE = 0x412,
        
        XD_INT = 0x42E,
        
        XD_LONG = 0x42F,
    }
    
    /// <summary>
    /// Enumeration for setting Xref display status.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdConstXrefFlag")]
    [GuidAttribute("3C22D046-0170-4F25-9266-9615C934DCB7")]
    public enum VdConstXrefFlag {
        
        /// <summary>
        /// XrefOFF = 0 and XrefON = 1.
        /// </summary>
        XrefOFF,
        
        XrefON,
    }
    
    /// <summary>
    /// Enumeration for drop effect.
    /// </summary>
    [TypeIdentifierAttribute("2728E79C-B4F6-4823-B383-C873FE35FB97", "IxveVo.VdDropEffect")]
    [GuidAttribute("44764CF7-D0FC-48A8-BAF9-CE1441717C98")]
    public enum VdDropEffect {
        
        /// <summary>
        /// The values are implicit, 0 to 3. VdDropEffect_Copy_Move = 3 equals Copy | Move (1 | 2),
        /// so that bitwise combination also maps back to a named member.
        /// </summary>
        VdDropEffect_None,
        
        VdDropEffect_Copy,
        
        VdDropEffect_Move,
        
        VdDropEffect_Copy_Move,
    }
}
