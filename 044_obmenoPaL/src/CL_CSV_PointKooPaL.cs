/*
 * Maps one seven-column CSV row to a point number, double X, Y and Z, a layer, a code and a
 * description, ordered by FieldIndex.
 */
using VectorDraw.Geometry;

namespace obmeno.PaL {
	internal class CL_CSV_PointKooPaL {

		[LINQtoCSV.CsvColumn( FieldIndex = 1 )]
		public string PointNr { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 2 )]
		public double pX { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 3 )]
		public double pY { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 4 )]
		public double pZ { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 5 )]
		public string layer { get; set; }

		/// <summary>
		/// Here code is column 6, after layer, while CL_CSV_PointKooAll puts code in column 1.
		/// </summary>
		[LINQtoCSV.CsvColumn( FieldIndex = 6 )]
		public string code { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 7 )]
		public string  description { get; set; }
	}
}
