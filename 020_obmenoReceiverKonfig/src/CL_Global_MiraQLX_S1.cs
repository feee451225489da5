/*
 * Supplies a default table of 16 UHF radio channels for the receiver data and looks up a channel's
 * frequency in it. FillFunkkanalliste creates the table only when
 * Einstellungen_Funkmodem.Kanalliste is null. GetFrequenz walks whatever list is stored there, so
 * the fill must run, or the list be set some other way, before any lookup.
 */
namespace obmeno.Receiver.Konfig
{
    using System.Collections.Generic;

    internal class CL_Global_MiraQLX_S1
    {
        /// <summary>
        /// An existing list is left untouched, even an empty one, and _Data is returned after the
        /// change so the call can be used inline.
        /// </summary>
        internal static CL_Receiver_Data.Receiver_Data FillFunkkanalliste(CL_Receiver_Data.Receiver_Data _Data)
        {
            if (_Data.Einstellungen_Funkmodem.Kanalliste == null)
            {
                // Each entry uses the same value for RX and TX. Channels 1 to 8 step by 0.025 from
                // 448.500 to 448.675, and channel 9 is 433.100. Channels 10 to 14 step by 0.025
                // from 433.500 to 433.600, and channels 15 and 16 sit at 433.200 and 433.300.
                _Data.Einstellungen_Funkmodem.Kanalliste = new List<CL_Receiver_Data.Receiver_Funkmodemkanal>();
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 1, RX = 448.500, TX = 448.500 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 2, RX = 448.525, TX = 448.525 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 3, RX = 448.550, TX = 448.550 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 4, RX = 448.575, TX = 448.575 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 5, RX = 448.600, TX = 448.600 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 6, RX = 448.625, TX = 448.625 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 7, RX = 448.650, TX = 448.650 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 8, RX = 448.675, TX = 448.675 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 9, RX = 433.100, TX = 433.100 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 10, RX = 433.500, TX = 433.500 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 11, RX = 433.525, TX = 433.525 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 12, RX = 433.550, TX = 433.550 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 13, RX = 433.575, TX = 433.575 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 14, RX = 433.600, TX = 433.600 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 15, RX = 433.200, TX = 433.200 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal { Kanal = 16, RX = 433.300, TX = 433.300 });
            }
            return _Data;
        }
        /// <summary>
        /// Returns the RX value of the first entry whose Kanal equals _nKanal, so with the default
        /// table channel 10 gives 433.5. A number not in the list yields double.NaN, and a null
        /// Kanalliste makes the foreach throw a NullReferenceException.
        /// </summary>
        internal static double GetFrequenz(int _nKanal, CL_Receiver_Data.Receiver_Data _Data)
        {
            foreach (var _ReceiverFunkmodemkanal in _Data.Einstellungen_Funkmodem.Kanalliste)
            {
                if (_ReceiverFunkmodemkanal.Kanal == _nKanal)
                    return _ReceiverFunkmodemkanal.RX;
            }
            return double.NaN;
        }
    }
}
