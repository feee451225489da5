using Microsoft.Win32;

namespace obmeno.Util
{
    public interface ITeamviewer
    {
        string GetTeamViewerID();
    }

    /// <summary>
    /// TeamViewer-ID dieses Rechners: die ClientID der TeamViewer-Installation in der Registry
    /// (64- oder 32-Bit-Zweig); leer, wenn TeamViewer nicht installiert ist.
    /// </summary>
    public sealed class TeamViewer : ITeamviewer
    {
        public static readonly TeamViewer Instance = new TeamViewer();

        private TeamViewer()
        {
        }

        public string GetTeamViewerID()
        {
            foreach (string csKey in new string[] { @"SOFTWARE\TeamViewer", @"SOFTWARE\WOW6432Node\TeamViewer" })
            {
                using (RegistryKey rKey = Registry.LocalMachine.OpenSubKey(csKey))
                {
                    object ID = rKey?.GetValue("ClientID");
                    if (ID != null)
                        return ID.ToString();
                }
            }
            return string.Empty;
        }
    }
}
