using System;

namespace obmeno.SLA
{
    /// <summary>
    /// Actions the fill-layer assistant reports to its host through Event_Aktion.
    /// </summary>
    public enum eAktion
    {
        None,
        AnythingChange,
        ProtokollON,
        ProtokollOFF,
        VisuON,
        VisuOFF,
        Mini
    }

    /// <summary>
    /// Event payload of Event_Aktion; the action is fixed at construction.
    /// </summary>
    public class Aktion : EventArgs
    {
        private eAktion _eAktion;

        public Aktion(eAktion eAktion)
        {
            _eAktion = eAktion;
        }

        public eAktion Response
        {
            get { return _eAktion; }
        }
    }
}
