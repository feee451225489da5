/*
 * Repeats the five columns of CL_CSV_PointSymbolOut and adds code and description as columns 6 and
 * 7. This matches the column order of CL_CSV_PointKooPaL, with id in place of PointNr.
 */
using VectorDraw.Geometry;

namespace obmeno.PaL {
	public class CL_CSV_PointSymbolOutComplett {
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

		[LINQtoCSV.CsvColumn( FieldIndex = 6 )]
		public string code { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 7 )]
		public string description { get; set; }
	}
}
