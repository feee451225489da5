/*
 * Event arguments that carry a single action code, chosen from a fixed list of actions, to whoever
 * handles the event; the code is set once in the constructor and then only read.
 */
using System;

using System.Windows;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Controls;
using System.Windows.Forms;



namespace obmeno.Receiver.UserControls
{
    public class Aktion : EventArgs
    {
        public enum eAktion
        {
            None,
            Reconnect,
            Disconnect,
            Connect,
            StartSplashScreen,
            StopSplashScreen,
            CanNavigate,
            SaveUHF,
            KorrekturdatenTimeOut,
            KorrekturdatenStarten,


        }
        /// <summary>
        /// Set only by the constructor and exposed read-only through DoAktion.
        /// </summary>
        private eAktion _eAktions;


        public Aktion(eAktion eAktions)
        {
            _eAktions = eAktions;

        }

  public eAktion DoAktion
        {
            get { return _eAktions; }
        }
    }

}
