/*
 * Parses text from Hemisphere receivers by first identifying the model, then handing each later
 * line to that model's own parser. Praser is the entry point. While Receivertyp is Unknown, each
 * line goes to PraserReceiverTyp, which sets the type once a model reply appears. From then on,
 * lines go to the S631 parser.
 */
using System;
using System.Text.RegularExpressions;

namespace obmeno.Receiver.Konfig
{
    /// <summary>
    ///  wird für jeden Empfänger von Hemisphere benötigt zum Parsen
    /// </summary>
    internal static class CL_Receiver_Praser_Hemisphere
    {

        #region Manager

        internal static CL_Receiver_Data.Receiver_Data Praser(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // The manufacturer is set before any check, so even a missing-field error line, which
            // returns at once, marks the data as Hemisphere.
            _Data.Hersteller = eReceiverHersteller.Hemisphere;

            if (_str.StartsWith("ERROR:Message missing field") == true) return _Data;

            switch (_Data.Receivertyp)
            {
                case eReceiverType.Unknown:
                    return (PraserReceiverTyp(_str, ref _Data, _CL_Receiver));

                case eReceiverType.S631:
                    return (CL_Receiver_Parser_S631.Praser(_str, ref _Data, _CL_Receiver));
            }


            return (_Data);
        }

        internal static CL_Receiver_Data.Receiver_Data PraserReceiverTyp(string _str, ref CL_Receiver_Data.Receiver_Data _Data, CL_Receiver _CL_Receiver)
        {
            // Take a line like @GNSS,X,DEVICE.INFO.MODEL,OK,S631*5C. The greedy Source group
            // backtracks until State and Message hold only word characters, so Source becomes
            // DEVICE.INFO.MODEL and Message becomes S631.
            Regex regex = new Regex(@"(@GNSS,(?<Kind>\w*),(?<Source>[\w\W]*),(?<State>[\w]*),(?<Message>[\w]*)[*](?<CRC>[\w]*))", RegexOptions.Singleline);
            MatchCollection match1 = regex.Matches(_str);
            if (match1.Count > 0)
            {
                foreach (Match m1 in match1)
                {
                    string source = m1.Result("${Source}");    // DEVICE.INFO.MODEL 
                    string message = m1.Result("${Message}");  // S631

                    switch (source)
                    {
                        case "DEVICE.INFO.MODEL":
                            switch (message)
                            {
                                case "S631":
                                    // S631 is the only model recognised here. Any other model name
                                    // leaves the type Unknown, so detection keeps running on later
                                    // lines.
                                    _Data.Receivertyp = eReceiverType.S631;
                                    _Data.Libelle.HasEBM = true;
                                    break;
                            }
                            break;

                    }

                }

            }

            return _Data;

        }


        #endregion


    }

}
