/*
 * Result codes, with Success as 0 and failures grouped by hundreds.
 */
namespace obmeno.PaL.VDTools
{
    public enum obmenoResult { Success = 0, FileNotFound = 100, ErrorReadingFile = 101, ErrorOpenFile=102, ErrorFileFormat=103, 
                            SymbolTableEmpty = 200, PointSymbolNotFound = 201, ErrorInsertingPoint = 202}

}
