/*
 * Supplies the radio modem's channel table and looks up a channel's frequency in it.
 * FillFunkkanalliste creates a fixed 16-entry table only when none exists yet. GetFrequenz then
 * searches whatever table the data holds, so the fill has to run before any lookup.
 */
using System.Collections.Generic;

namespace obmeno.Receiver.Konfig
{
    class CL_Global_iRTK5
    {


        #region Funkkanal Frequenz ist dynamisch
        // Frequenzliste füllen
        internal static CL_Receiver_Data.Receiver_Data FillFunkkanalliste(CL_Receiver_Data.Receiver_Data _Data)
        {
            // Only a null list is filled. An existing list, even an empty one, is kept as it is,
            // so a second call never overwrites or duplicates channels that are already loaded.
            if (_Data.Einstellungen_Funkmodem.Kanalliste == null)
            {
                _Data.Einstellungen_Funkmodem.Kanalliste = new List<CL_Receiver_Data.Receiver_Funkmodemkanal>();
                // Every entry uses the same value for RX and TX, and the channels are numbered 1
                // to 16. The list follows channel order, not frequency order: channel 9 and
                // channels 15 and 16 do not continue the ascending values of their neighbours.
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 1, RX = 448.500, TX = 448.500 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 2, RX = 448.525, TX = 448.525 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 3, RX = 448.550, TX = 448.550 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 4, RX = 448.575, TX = 448.575 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 5, RX = 448.600, TX = 448.600 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 6, RX = 448.625, TX = 448.625 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 7, RX = 448.650, TX = 448.650 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 8, RX = 448.675, TX = 448.675 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 9, RX = 433.100, TX = 433.100 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 10, RX = 433.500, TX = 433.500 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 11, RX = 433.525, TX = 433.525 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 12, RX = 433.550, TX = 433.550 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 13, RX = 433.575, TX = 433.575 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 14, RX = 433.600, TX = 433.600 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 15, RX = 433.200, TX = 433.200 });
                _Data.Einstellungen_Funkmodem.Kanalliste.Add(new CL_Receiver_Data.Receiver_Funkmodemkanal() { Kanal = 16, RX = 433.300, TX = 433.300 });
            }
            // The filled data comes back through the return value, so callers should keep that
            // result.
            return _Data;
        }

        /// <summary>
        /// Returns the RX value of the first entry whose Kanal matches. After the fill, channel 9
        /// gives 433.100, while an unlisted channel such as 17 gives NaN. Callers must test for
        /// that with double.IsNaN, because NaN never compares equal to anything, itself included.
        /// </summary>
        internal static double GetFrequenz(int _nKanal, CL_Receiver_Data.Receiver_Data _Data)
        {
            // A null Kanalliste makes this foreach throw, which is why FillFunkkanalliste has to
            // run first.
            foreach (CL_Receiver_Data.Receiver_Funkmodemkanal fk in _Data.Einstellungen_Funkmodem.Kanalliste)
            {
                if (fk.Kanal == _nKanal) return fk.RX;
            }
            return double.NaN;
        }

        #endregion Funkkanal Frequenz ist dynamisch






    }



}
