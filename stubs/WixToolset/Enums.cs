// Stand-in for the enums and the Hresult helper of WixToolset.BootstrapperApplicationApi, the installer engine's API
// that 041_SetupUI's bootstrapper application is written against. That package is not served here; this holds only
// the members 041 uses, with the numbers the engine gives them.
namespace WixToolset.BootstrapperApplicationApi
{
    public enum Display
    {
        None = 2,
        Passive = 3,
        Full = 4
    }

    public enum LaunchAction
    {
        Unknown = 0,
        Layout = 2,
        Uninstall = 4,
        Install = 6,
        Repair = 8,
        UpdateReplace = 9
    }

    public enum ResumeType
    {
        None = 0,
        Suspend = 4
    }

    public enum RegistrationType
    {
        None = 0,
        Full = 2
    }

    public enum RelationType
    {
        None = 0,
        Upgrade = 2
    }

    public enum LogLevel
    {
        Verbose = 2,
        Error = 4
    }

    public enum CacheResolveOperation
    {
        None = 0,
        Local = 1,
        Download = 2
    }

    public enum BOOTSTRAPPER_CACHEACQUIRECOMPLETE_ACTION
    {
        None = 0,
        Retry = 1
    }

    public enum ErrorType
    {
        HttpServerAuthentication = 3,
        HttpProxyAuthentication = 4
    }

    /// <summary>
    /// Answers to the engine; the numbers are those of the Win32 message box (IDOK, IDCANCEL, IDYES, IDNO), so a
    /// MessageBoxResult converts by cast.
    /// </summary>
    public enum Result
    {
        None = 0,
        Ok = 1,
        Cancel = 2,
        Yes = 6,
        No = 7,
        TryAgain = 10
    }

    public static class Hresult
    {
        public static bool Succeeded(int status)
        {
            return status >= 0;
        }
    }
}
