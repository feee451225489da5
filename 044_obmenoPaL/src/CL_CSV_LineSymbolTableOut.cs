using LINQtoCSV;

namespace obmeno.PaL
{
    /// <summary>
    /// One row of the exported line table, written semicolon-separated without a header; FieldIndex
    /// fixes the column order, which matches the order LoadUserSymbolTableFromFile reads back.
    /// </summary>
    public class CL_CSV_LineSymbolTableOut
    {
        /// <summary> Col Nr: 1, Symbol </summary>
        [CsvColumn(FieldIndex = 1)]
        public string Code { get; set; }
        /// <summary> Col Nr: 2, Linetype </summary>
        [CsvColumn(FieldIndex = 2)]
        public string LineTyp { get; set; }
        /// <summary> Col Nr: 3, Width </summary>
        [CsvColumn(FieldIndex = 3)]
        public double Width { get; set; }
        /// <summary> Col Nr: 4, Layername </summary>
        [CsvColumn(FieldIndex = 4)]
        public string Layer { get; set; }
        /// <summary> Col Nr: 5, Colorname </summary>
        [CsvColumn(FieldIndex = 5)]
        public string Color { get; set; }
        /// <summary> Col Nr: 6, Path </summary>
        [CsvColumn(FieldIndex = 6)]
        public string Path { get; set; }

    }
}
