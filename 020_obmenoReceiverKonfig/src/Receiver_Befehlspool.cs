using static obmeno.Receiver.Konfig.CL_Receiver_Data;

// ReSharper disable once CheckNamespace
namespace obmeno.Receiver.Konfig
{
    /// <summary>
    /// Tags a queued command, so that a reply can be matched to the radio setting it concerns.
    /// </summary>
    internal enum eBefehl
    {
        /// <summary>
        /// Dieser Befehl dient im Befehlspool zur identifizierung der Befehle
        /// </summary>
        None,

        /// <summary>
        /// Dieser Befehl dient im Befehlspool zur identifizierung der Befehle
        /// </summary>
        Protokoll,

        /// <summary>
        /// Dieser Befehl dient im Befehlspool zur identifizierung der Befehle
        /// </summary>
        Funkkanal,

        /// <summary>
        /// Dieser Befehl dient im Befehlspool zur identifizierung der Befehle
        /// </summary>
        Funkkanalliste
    }

    /// <summary>
    /// Action to run around a command. Reconnect is needed after a COM port change, since the link
    /// to the receiver no longer matches.
    /// </summary>
    internal enum eAktion
    {
        None,

        /// <summary>
        /// Nach COM-Port-Änderung muss die Verbindung zwischen DLL und Receiver neu gestartet werden
        /// </summary>
        Reconnect,

        /// <summary>
        /// Protokoll ausschalten
        /// </summary>
        StopSplash,

        /// <summary>
        /// Protokoll einschalten
        /// </summary>
        StartSplash
    }

    /// <summary>
    /// A struct, so entries are copied on assignment and when taken out of a list. To change an
    /// entry, write it back into the list.
    /// </summary>
    internal struct ToSendBefehl
    {
        /// <summary>
        /// Der Befehl, der zum Receiver geschickt werden soll
        /// </summary>
        public string Befehl;
        /// <summary>
        /// der Parser versucht in der Antwort eine Changenummer zu finden, hier wird eine neue gesetzt
        /// </summary>
        public string Antwort;
        /// <summary>
        /// Will der Befehl auf eine Antwort warten, steht hier die Antwort drin
        /// </summary>
        public eBefehl EBefehl;
        /// <summary>
        /// Zeit zum warten, nach diesem Befehl, wenn null. dann wird nicht gewartet
        /// </summary>
        public int WaitTime;
        /// <summary>
        /// Zeit timeout, für Aufklärung ob es überhaupt Empfangen wurde
        /// </summary>
        public int TimeOut;
    }
}
