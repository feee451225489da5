/*
 * Declares the license-check contract and the enums it uses: lock-library status codes, the host
 * UI framework, license kinds and the product list. The older overloads without an eParentAssembly
 * argument, and Check_Demo, can still be called but are marked Obsolete. Callers therefore get
 * compiler warnings that point them to the overloads taking eParentAssembly or to Check_Demo_bool.
 */
using System.Collections.Generic;
using aldenor.Language;

namespace obmeno.LizenzServer.Model
{
    /// <summary>
    /// Return Codes SGLock Interface
    /// </summary>
    public enum SGL_Return
    {
        /// <summary>
        /// These are the same numbers as the SGL_ int constants in SGLock, so a native status value
        /// can be cast straight to this enum.
        /// </summary>
        eSGL_SUCCESS = 0,
        eSGL_DGL_NOT_FOUND = 1,
        eSGL_LPT_BUSY = 2,
        eSGL_LPT_OPEN_ERROR = 3,
        eSGL_NO_LPT_PORT_FOUND = 4,
        eSGL_AUTHENTICATION_REQUIRED = 5,
        eSGL_AUTHENTICATION_FAILED = 6,
        eSGL_FUNCTION_NOT_SUPPORTED = 7,
        eSGL_PARAMETER_INVALID = 8,
        eSGL_SIGNATURE_INVALID = 9,
        eSGL_USB_BUSY = 10
    }

    /// <summary>
    /// Passed to the newer Check_ overloads to say whether the calling application is Windows Forms
    /// or WPF.
    /// </summary>
    public enum eParentAssembly
    {
        WindowsForms = 0,
        WPF = 1
    }

    public interface ILizenzServer_Model
    {
        /// <summary>
        /// Obsolete without the error flag only produces a compiler warning, so existing callers of
        /// these overloads still build.
        /// </summary>
        [System.Obsolete("This Method ist deprecated, please use this Method with the parameter of eAssembly")]
        bool Check_Lizenz_Verdichter(string _csSeriennummer, eProgram _eProgramm, System.Version _csVersion, eAldenorLanguage _eAldenorLanguage);

        [System.Obsolete("This Method ist deprecated, please use this Method with the parameter of eAssembly")]
        bool Check_Lizenz_Rover_S1(string _csSeriennummer, eProgram _eProgramm, System.Version _csVersion, eAldenorLanguage _eAldenorLanguage);

        [System.Obsolete("This Method ist deprecated, please use this Method with the parameter of eAssembly")]
        bool Check_Lizenz(eProgram _eProgramm, System.Version _csVersion, eAldenorLanguage _eAldenorLanguage);

        /// <summary>
        /// Unlike its replacement Check_Demo_bool, this returns the full eLizenz kind rather than a
        /// yes or no answer.
        /// </summary>
        [System.Obsolete("This Method ist deprecated, please use this Method Check_Demo_bool")]
        eLizenz Check_Demo(eProgram _eProgramm, System.Version _csVersion);

        bool Check_Lizenz_Verdichter(string _csSeriennummer, eProgram _eProgramm, System.Version _csVersion, eAldenorLanguage _eAldenorLanguage, eParentAssembly _eAssembly);

        bool Check_Lizenz_Rover_S1(string _csSeriennummer, eProgram _eProgramm, System.Version _csVersion, eAldenorLanguage _eAldenorLanguage, eParentAssembly _eAssembly);

        bool Check_Lizenz_Rover_S2(string _csSeriennummer, eProgram _eProgramm, System.Version _csVersion, eAldenorLanguage _eAldenorLanguage, eParentAssembly _eAssembly);

        bool Check_Lizenz(eProgram _eProgramm, System.Version _csVersion, eAldenorLanguage _eAldenorLanguage, eParentAssembly _eAssembly);

        bool Check_Demo_bool(eProgram _eProgramm, System.Version _csVersion);

        string Get_Rechner_ID();

        string Get_Rechner_ID_New();

        string Get_Dongle_ID();
        string Get_TeamViewerID();

        /// <summary>
        /// The second overload differs only by a ref flag that the implementation can set for the
        /// caller.
        /// </summary>
        LicenseXML Get_All_License(bool _bOnline);

        LicenseXML Get_All_License(bool _bOnline, ref bool _bDownloadSuccesfull);

        License GetLicense(string ID);

        List<LicenseLizenz> GetDemo();
    }

    /// <summary>
    /// Check the validity of the License
    /// </summary>
    public enum eLizenz
    {
        /// <summary>
        /// Demo through Leasing count up from 0 to 5 and None is 6. Unlike eProgram.None, the
        /// no-license value here is not zero, so default(eLizenz) means Demo.
        /// </summary>
        Demo = 0,
        Demo_expired,
        Kauf,
        Miete,
        Teststellung,
        Leasing,
        None
    }

    public enum eProgram
    {
        /// <summary>
        /// Values count up implicitly, so OBMENO_HBA is 21. Inserting an entry before it shifts
        /// all later numbers.
        /// </summary>
        None = 0,
        OBMENO_PILOT,
        OBMENO_NAVI,
        BRILAZA,
        OBMENO_3D_Planmanager,
        OBMENO_PAL,
        OBMENO_BASIS,
        OBMENO_LOC,
        OBMENO_CONVERT,
        OBMENO_Volumenassistent,
        OBMENO_Schüttlagenassistent,
        OBMENO_Baugrubenassistent,
        OBMENO_HBA_Assistent,
        OBMENO_VA_Assistent,
        OBMENO_CoPilot,
        OBMENO_VP_Verdichter_Protokoll,
        OBMENO_UserSymbols,
        OBMENO_WLAN,
        OBMENO_Fernwartung,
        OBMENO_CLeverX,
        OBMENO_Transdienst,
        OBMENO_HBA,
        /// <summary>
        /// Pinned to 25, which leaves 22 to 24 unused. OBMENO_AMA follows as 26 and
        /// OBMENO_Rover_Tilt as 27.
        /// </summary>
        Windows = 25,
        OBMENO_AMA,
        OBMENO_Rover_Tilt
    }
}
