using System;
using System.Reflection;

namespace obmeno.Korrekturdatendienst
{
    /// <summary>
    /// Schaltet für HttpWebRequest das nachsichtige Lesen der Antwortkopfzeilen ein
    /// (useUnsafeHeaderParsing), damit die nicht ganz HTTP-konformen Antworten eines
    /// NTRIP-Servers (Quelltabelle) gelesen werden können.
    /// </summary>
    internal static class CUUHP_CS
    {
        /// <summary>
        /// true, wenn die Einstellung gesetzt ist; sonst false und der Grund in strFehlermeldung
        /// </summary>
        internal static bool UseUnsafeHeaderParsing(ref string strFehlermeldung)
        {
            Assembly NetAssembly = Assembly.GetAssembly(typeof(System.Net.Configuration.SettingsSection));
            Type SettingsTyp = NetAssembly.GetType("System.Net.Configuration.SettingsSectionInternal");
            if (SettingsTyp == null)
            {
                strFehlermeldung = "SettingsSectionInternal nicht gefunden";
                return false;
            }

            object Einstellungen = SettingsTyp.InvokeMember("Section", BindingFlags.Static | BindingFlags.GetProperty | BindingFlags.NonPublic, null, null, new object[] { });
            FieldInfo UnsafeHeaderParsing = SettingsTyp.GetField("useUnsafeHeaderParsing", BindingFlags.NonPublic | BindingFlags.Instance);
            if (Einstellungen == null || UnsafeHeaderParsing == null)
            {
                strFehlermeldung = "useUnsafeHeaderParsing nicht gefunden";
                return false;
            }

            UnsafeHeaderParsing.SetValue(Einstellungen, true);
            return true;
        }
    }
}
