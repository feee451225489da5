namespace obmeno.SLA
{
    /// <summary>
    /// Settings of the fill-layer assistant; LizenzServer chooses the licence server instead of
    /// the local licence for the protocol.
    /// </summary>
    public class CL_UserConfig
    {
        public bool LizenzServer { get; set; }

        /// <summary>
        /// <see cref="obmeno.Util.Cl_XmlSerDeser{T}"/>: an empty file name gives the defaults.
        /// </summary>
        public static CL_UserConfig DeserializeXML(string csFileName)
        {
            return obmeno.Util.Cl_XmlSerDeser<CL_UserConfig>.DeserializeXMLFile(csFileName);
        }
    }
}
