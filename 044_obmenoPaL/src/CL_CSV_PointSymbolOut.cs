/*
 * Describes a five-column CSV row through LINQtoCSV: a text id, double X, Y and Z, and a layer,
 * ordered by each FieldIndex.
 */
using VectorDraw.Geometry;

namespace obmeno.PaL {
	public class CL_CSV_PointSymbolOut {
		[LINQtoCSV.CsvColumn( FieldIndex = 1 )]
		public string id { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 2 )]
		public double pX { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 3 )]
		public double pY { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 4 )]
		public double pZ { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 5 )]
		public string layer { get; set; }
	}
}
