using System;
using static obmeno.Receiver.Konfig.CL_Receiver_Data;

namespace obmeno.Receiver.Konfig
{
    namespace Konfig_Receiver_EventArgs
    {
        /// <summary>
        /// Sendet die Receiver-Daten
        /// </summary>
        public class Receiver_Daten : EventArgs
        {
            /// <summary>
            /// Holds the reference passed in. Response hands back that same object, not a copy.
            /// </summary>
            private Receiver_Data _Daten;

            /// <summary>
            /// Sendet die Receiver-Daten
            /// </summary>
            /// <param name="Daten"></param>
            public Receiver_Daten(Receiver_Data Daten)
            {
                _Daten = Daten;
            }

            /// <summary>
            /// Enthält die Returnwerte
            /// </summary>
            public Receiver_Data Response
            {
                get { return _Daten; }
            }
        }

        /// <summary>
        /// Sendet die Receiver-Akku-Daten
        /// </summary>
        public class Akku_Daten : EventArgs
        {
            /// <summary>
            /// Event payload for battery data. The given Receiver_Akku is kept as passed.
            /// </summary>
            private Receiver_Akku _Akku;

            /// <summary>
            /// Sendet die Receiver-Daten
            /// </summary>
            /// <param name="Akku"></param>
            public Akku_Daten(Receiver_Akku Akku)
            {
                _Akku = Akku;
            }

            /// <summary>
            /// Enthält die Returnwerte
            /// </summary>
            public Receiver_Akku Response
            {
                get { return _Akku; }
            }
        }

        /// <summary>
        /// Sendet die Receiver-EBM-Daten
        /// </summary>
        public class EBM_Daten : EventArgs
        {
            /// <summary>
            /// Event payload for level (EBM) data. It wraps the Receiver_Libelle passed to the
            /// constructor.
            /// </summary>
            private Receiver_Libelle _EBM;

            /// <summary>
            /// Sendet die Receiver-Daten
            /// </summary>
            /// <param name="EBM"></param>
            public EBM_Daten(Receiver_Libelle EBM)
            {
                _EBM = EBM;
            }

            /// <summary>
            /// Enthält die Returnwerte
            /// </summary>
            public Receiver_Libelle Response
            {
                get { return _EBM; }
            }
        }
    }
}
