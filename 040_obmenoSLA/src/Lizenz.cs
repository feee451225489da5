// The local licence library (namespace OBMENOLizenz) is not part of this code base; this file holds
// the members 040 calls. No local licence and no key exist here, so every product reads as not
// bought: the protocol stays locked, as on a computer without the licence.
namespace OBMENOLizenz
{
    public enum LizenzProdukte
    {
        DCP,
        OBMENO_SLA
    }

    public enum LizenzStatus
    {
        Nein_Fehler,
        Nein_nicht_Gekauft,
        Lizenz_Nichts,
        Lizenz_Demo,
        Lizenz_Protokoll,
        Lizenz_Vollversion
    }

    public static class Lizenz
    {
        /// <summary>
        /// Licence state of a product for a program version.
        /// </summary>
        public static LizenzStatus WelcheLizenz(LizenzProdukte eProdukt, string csVersion)
        {
            return LizenzStatus.Nein_nicht_Gekauft;
        }
    }
}
