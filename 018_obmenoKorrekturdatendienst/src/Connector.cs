using System.Collections.Generic;
using obmeno.Korrekturdatendienst;
using OBMENO_Sprache;

namespace Connector
{
    /// <summary>
    /// Gemeinsamer Zustand des Korrekturdatendienstes: die gewählte und alle gespeicherten
    /// Parameter, die Spracheinstellung, die Daten vom und zum Rover sowie die Status- und
    /// Stop-Merker, über die sich die Threads von Kommunikation abstimmen.
    /// </summary>
    public static class Daten
    {
        // Parameter
        public static obmeno.Korrekturdatendienst.Daten Parameter { get; set; } = new obmeno.Korrekturdatendienst.Daten();
        public static DatenListe ParameterListe { get; set; } = new DatenListe();
        public static List<string> ListeNamen { get; set; } = new List<string>();

        // Sprache
        public static FRM_Sprache Laendereinstellung { get; set; } = new FRM_Sprache();

        // Rover
        public static eRoverType RoverType { get; set; } = eRoverType.Unknown;
        public static string GGAvonRover { get; set; } = string.Empty;
        public static string AllesVonRover { get; set; } = string.Empty;

        // Korrekturdaten
        public static byte[] Korrektur { get; set; }
        public static string KorrekturText { get; set; } = string.Empty;

        // Status: 0 offline, 1 verbinde, 2 online
        public static int NTRIPStatus { get; set; }
        public static int GGAStatus { get; set; }
        public static int RoverStatus { get; set; }

        // Merker der Threads
        public static bool KorrekturStop { get; set; }
        public static bool RoverStop { get; set; }
        public static bool ServerStop { get; set; }
        public static bool RestartStop { get; set; }
        public static bool KorrekturRestart { get; set; }
        public static bool KorrekturNeustart { get; set; }
        public static bool RestartAnforderung { get; set; }
        public static bool RoverFehler { get; set; }
        public static bool IsThis { get; set; }
        public static bool VerbindungsTest { get; set; }
    }
}
