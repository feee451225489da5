/*
 * Maps one CSV row to ten properties through LINQtoCSV: a text code, double X, Y and Z, then six
 * text columns, each placed by its FieldIndex from 1 to 10.
 */
using VectorDraw.Geometry;

namespace obmeno.PaL {
	class CL_CSV_PointKooAll {
		[LINQtoCSV.CsvColumn( FieldIndex = 1 )]
		public string code { get; set; }

		/// <summary>
		/// The coordinates are doubles, so LINQtoCSV must parse them as numbers, unlike the text
		/// columns.
		/// </summary>
		[LINQtoCSV.CsvColumn( FieldIndex = 2 )]
		public double pX { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 3 )]
		public double pY { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 4 )]
		public double pZ { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 5 )]
		public string layer { get; set; }

		/// <summary>
		/// The columns from symbol_type to isArea stay strings, so values such as closed or isArea
		/// are kept as written, not turned into flags.
		/// </summary>
		[LINQtoCSV.CsvColumn( FieldIndex = 6 )]
		public string symbol_type { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 7 )]
		public string scale_width { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 8 )]
		public string linecolor { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 9 )]
		public string closed { get; set; }

		[LINQtoCSV.CsvColumn( FieldIndex = 10 )]
		public string isArea { get; set; }
	}
}
