/*
 * Byte-backed addresses from 0 to 20, one name per value. None is 0, the default, and the
 * Notdefined entries hold 7, 11, 13, 15 and 19.
 */
namespace FromObmenoNAVIOld
{
    public enum eModbusSensorAdresse : byte
    {
        None = 0,
        Fabrikneusensor = 1,
        OberwagenLaengsNeigungssensor = 2,
        WerkzeugwechselSensor = 3,
        OberwagenQuerNeigungssensor = 4,
        Schwenkauslegersensor = 5,
        Auslegersensor = 6,
        Notdefined7 = 7,
        Verstellauslegersensor = 8,
        Ausleger3sensor = 9,
        Stielsensor = 10,
        Notdefined11 = 11,
        Loeffelsensor = 12,
        Notdefined13 = 13,
        Schwenkkloeffel = 14,
        Notdefined15 = 15,
        LoeffelRotatorsensor = 16,
        HeadingSensor = 17,
        RotatorSchwenksensor = 18,
        Notdefined19 = 19,
        MastSensor = 20,
    }
}
