/*
 * Carries GNSS receiver results to event handlers. Each *_Data class wraps one record from the
 * RegEx.Parser namespace and returns it through a read-only Response property. GNSS_Ex carries
 * only an eGNSS_EX tag, and GGA_String carries a plain string. None of the wrappers check or
 * convert anything, so every handler reads exactly the value given to the constructor.
 */
using obmeno.Receiver.GNSS.Parser;
using System;

namespace obmeno.Receiver.GNSS
{
    /// <summary>
    /// Tags naming which parsed message a GNSS_Ex event refers to. Only GGA, GST, GSV, GSA, GMP,
    /// GNPOS and HDT are raised here, so GEINS and INSNAVI results are not named through this
    /// enum.
    /// </summary>
    public enum eGNSS_EX { GGA, GST, GSV, GSA, GMP, GNPOS, HDT,
        /// <summary>
        /// The tags after HDT are numbered on from 7. Each alias below reuses the value of the tag
        /// it is set equal to. A switch therefore cannot have separate cases for GGA and no_GGA,
        /// and ToString on such a value may return either name.
        /// </summary>
        error, no_INSNAVI, Datenformatfehler, ComPort, TCP, Empfangen,
        // the names the callers read the raised losses under
        no_GGA = GGA, GGA_ResponseException = GGA, no_GST = GST, GST_ResponseException = GST,
        GSV_ResponseException = GSV, no_GNPOS = GNPOS }

    /// <summary>
    /// Constellation of a satellite, from the talker of its GSV sentence (GP, GL, GA, GB/BD, GQ);
    /// Undef for any other.
    /// </summary>
    public enum eSatelliteTyp { Undef, GPS, GLONASS, Galileo, BeiDou, QZSS }
}

namespace obmeno.Receiver.GNSS.RegEx.GNSS_Events
{
    /// <summary>
    /// The wrapped record types are structs. The constructor stores a copy, and each read of
    /// Response returns another copy, so changing fields in a handler leaves the stored record as
    /// it was.
    /// </summary>
    public class GGA_Data : EventArgs
    {
        private RegEx.Parser.GGA_Data _GGA;
        public GGA_Data(RegEx.Parser.GGA_Data GGA) 
        {
            _GGA = GGA;
        }
        public RegEx.Parser.GGA_Data Response
        { get { return _GGA; } }
    }
    public class GST_Data : EventArgs
    {
        private RegEx.Parser.GST_Data _GST;
        public GST_Data(RegEx.Parser.GST_Data GST)
        {
            _GST = GST;
        }
        public RegEx.Parser.GST_Data Response
        { get { return _GST; } }
    }
    /// <summary>
    /// GSV_Data is a struct, but it holds a List, so every copy still shares one SatList. A handler
    /// that adds or removes satellites changes the list that every other handler sees.
    /// </summary>
    public class GSV_Data : EventArgs
    {
        private RegEx.Parser.GSV_Data _GSV;
        public GSV_Data(RegEx.Parser.GSV_Data GSV)
        {
            _GSV = GSV;
        }
        public RegEx.Parser.GSV_Data Response
        { get { return _GSV; } }
    }
    /// <summary>
    /// Copies of GSA_Data share the same Satellites array in the same way, so writing into it in
    /// one handler shows in all of them.
    /// </summary>
    public class GSA_Data : EventArgs
    {
        private RegEx.Parser.GSA_Data _GSA;
        public GSA_Data(RegEx.Parser.GSA_Data GSA)
        {
            _GSA = GSA;
        }
        public RegEx.Parser.GSA_Data Response
        { get { return _GSA; } }
    }
    public class GMP_Data : EventArgs
    {

        private RegEx.Parser.GMP_Data _GMP;
        public GMP_Data(RegEx.Parser.GMP_Data GMP)
        {
            _GMP = GMP;
        }
        public RegEx.Parser.GMP_Data Response
        { get { return _GMP; } }
    }
    public class GNPOS_Data : EventArgs
    {
        private RegEx.Parser.GNPOS_Data _GNPOS;
        public GNPOS_Data(RegEx.Parser.GNPOS_Data GNPOS)
        {
            _GNPOS = GNPOS;
        }
        public RegEx.Parser.GNPOS_Data Response
        { get { return _GNPOS; } }
    }
    public class GEINS_Data : EventArgs
    {
        private RegEx.Parser.GEINS_Data _GEINS;
        public GEINS_Data(RegEx.Parser.GEINS_Data GEINS)
        {
            _GEINS = GEINS;
        }
        public RegEx.Parser.GEINS_Data Response
        { get { return _GEINS; } }
    }
    public class INSNAVI_Data : EventArgs
    {
        private RegEx.Parser.INSNAVI_Data _INSNAVI;
        public INSNAVI_Data(RegEx.Parser.INSNAVI_Data INSNAVI)
        {
            _INSNAVI = INSNAVI;
        }
        public RegEx.Parser.INSNAVI_Data Response
        { get { return _INSNAVI; } }
    }
    public class HDT_Data : EventArgs
    {

        private RegEx.Parser.HDT_Data _HDT;
        public HDT_Data(RegEx.Parser.HDT_Data HDT)
        {
            _HDT = HDT;
        }
        public RegEx.Parser.HDT_Data Response
        { get { return _HDT; } }
    }

    /// <summary>
    /// Message is the only thing a handler receives; no text or exception travels with it. An alias
    /// such as no_GST arrives as the same value as GST.
    /// </summary>
    public class GNSS_Ex : EventArgs
    {
      
        private eGNSS_EX _EX;
        public GNSS_Ex(eGNSS_EX EX)
        {
            _EX = EX;
        }
        public eGNSS_EX Message
        { get { return _EX; } }
    }

    /// <summary>
    /// Unlike the classes above, the string is passed through unparsed, and a null given to the
    /// constructor comes back as null.
    /// </summary>
    public class GGA_String : EventArgs
    {
        private string _GGA;
        public GGA_String(string GGA)
        {
            _GGA = GGA;
        }
        public string Response
        { get { return _GGA; } }
    }

}
