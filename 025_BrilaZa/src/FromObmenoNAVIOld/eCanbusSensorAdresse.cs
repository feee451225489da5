/*
 * Byte-backed addresses running from 130 to 150 without gaps. Each entry is 130 above the entry in
 * the same position of eModbusSensorAdresse, so None is 130 rather than 0. The Notdefined names
 * fill 137, 141, 143, 145 and 149.
 */
namespace FromObmenoNAVIOld
{
    public enum eCanbusSensorAdresse : byte
    {
        None = 130,
        Fabrikneusensor = 131,
        OberwagenLaengsNeigungssensor = 132,
        WerkzeugwechselSensor = 133,
        OberwagenQuerNeigungssensor = 134,
        Schwenkauslegersensor = 135,
        Auslegersensor = 136,
        Notdefined7 = 137,
        Verstellauslegersensor = 138,
        Ausleger3sensor = 139,
        Stielsensor = 140,
        Notdefined11 = 141,
        Loeffelsensor = 142,
        Notdefined13 = 143,
        Schwenkloeffel = 144,
        Notdefined15 = 145,
        LoeffelRotatorsensor = 146,
        HeadingSensor = 147,
        RotatorSchwenksensor = 148,
        Notdefined19 = 149,
        MastSensor = 150,
    }
}
