/*
 * Declares option enums for point description, date handling, decimal and separator characters,
 * plus numeric XData identifiers for point and line kinds.
 */
namespace obmeno.PaL
{
    /// <summary>
    /// Members without explicit values count from 0 in declared order, so inserting or reordering
    /// changes their integer values.
    /// </summary>
    public enum ePointDescription{ likePaL, koo_short, koo_long, koo_elaborated, PaL }
    public enum eDateMode { Keep, New }
    public enum eDezimalChar { Komma, Punkt }
    public enum eSeparatorChar { Leerzeichen, Tabulator, Semikolon, Komma, Punkt }

    /// <summary>
    /// Kinds are grouped by hundreds, with subkinds in tens inside a group; for example,
    /// PointMeasured 110 sits under Point 100.
    /// </summary>
    public enum eOBMENO_XDataID {  Unkown         = 0,
                                Temp           = 10,
                                Point          = 100,
                                PointMeasured  = 110,
                                PointOfLineMeasured  = 115,
                                PointCalculated= 120,
                                ReferencePoint = 130,
                                StakeOutPoint  = 140,
                                Line           = 200,
                                LineMeasured   = 210,
                                LineCalculated = 220,
                                DGM            = 300,
                                CheckPoint     = 400 }
    
}
