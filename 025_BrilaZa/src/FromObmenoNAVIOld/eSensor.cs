/*
 * Byte-backed values from 0 to 21. Two values carry two names each: 3 is Notdefined3 and
 * AnbaugeraeteWechsel, and 14 is Schwenkloeffelsensor and LoeffelNeigungssensor, so ToString may
 * show either name. Unlike the address enums, 17 is Notdefined17, and 21 (Stiel2sensor) is added.
 */
namespace FromObmenoNAVIOld
{
    public enum eSensor : byte
    {
        None = 0,
        Fabrikneusensor = 1,
        OberwagenLaengsNeigungssensor = 2,
        Notdefined3 = 3,
        AnbaugeraeteWechsel = 3,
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
        Schwenkloeffelsensor = 14,
        LoeffelNeigungssensor = 14,
        Notdefined15 = 15,
        LoeffelRotatorsensor = 16,
        Notdefined17 = 17,
        RotatorSchwenksensor = 18,
        Notdefined19 = 19,
        Mastsensor = 20,
        Stiel2sensor = 21,
       
    }
}
