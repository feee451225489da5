using System;
using aldenor.TG;

namespace aldenor.GEO
{
	/// <summary>
	/// Summary description for aldenorGeo_Line3D.
	/// </summary>
	public class Line3D
	{
		public	double		dDX;
		public 	double		dDY;
		public 	double		dDZ;
		public 	bool 		bUndef;
		/// <summary>
		/// Both end points are always allocated, so Clear and the constructor can call Set on them
		/// without null checks.
		/// </summary>
		public  Point3D		Pkt0 = new Point3D();
		public	Point3D		Pkt1 = new Point3D();

		public Line3D()
		{
			this.Clear();
		}

		/// <summary>
		/// Deep copy: the end points are new Point3D instances, so changing the clone never moves
		/// this line.
		/// </summary>
		public Line3D Clone()
		{
			Line3D clLine = new Line3D();
			clLine.Pkt0 = new Point3D(this.Pkt0);
			clLine.Pkt1 = new Point3D(this.Pkt1);
			clLine.dDX = this.dDX;
			clLine.dDY = this.dDY;
			clLine.dDZ = this.dDZ;
			clLine.bUndef = this.bUndef;

			return (clLine);
		}
		/// <summary>
		/// Initialisierung mit zwei Punkten
		/// </summary>
		/// <param name="PktVon">VonPunkt</param>
		/// <param name="PktNach">NachPunkt</param>
		public Line3D(
			Point3D PktVon,
			Point3D PktNach
			)
		{
			//.....default initialisierung..........................
			this.Clear();

			//					.....setze die Koordinaten 2004-07-15
			Pkt0.Set(PktVon);
			Pkt1.Set(PktNach);

			// The direction is normalised to length 1, e.g. from (0,0,0) to (3,0,4) gives L = 5
			// and dDX = 0.6, dDZ = 0.8.
			double	x,
				y,
				z;
			double	L = 1.0;

			//...........hole die Differenzen............
			x = PktNach.X - PktVon.X;
			y = PktNach.Y - PktVon.Y;
			z = PktNach.Z - PktVon.Z;

			//.....Auswertung
			if ((x == 0.0) && (y == 0.0) && (z == 0.0))
			{
				// Identical points leave the direction at zero and bUndef true from Clear, but the
				// end points are still stored.
				return;
			}

			// 2004-07-15
			L = x*x + y*y + z*z;

			// Guard for a squared length that still comes out as zero, so the division below never
			// divides by zero.
			if (L == 0.0)
			{
				return;
			}

			L = 1/Math.Sqrt(L);

			this.dDX = x * L;
			this.dDY = y * L;
			this.dDZ = z * L;
			this.bUndef = false;

		}// end of constructor+------------------------ Punkt

		/// <summary>
		/// Resets to an undefined line; bUndef stays true until a non-zero direction has been
		/// computed.
		/// </summary>
		private void Clear()
		{
			this.Pkt0.Set(0.0, 0.0, 0.0);
			this.Pkt1.Set(0.0, 0.0, 0.0);
			this.dDX = 0.0;
			this.dDY = 0.0;
			this.dDZ = 0.0;
			this.bUndef = true;
		}

		/// <summary>
		/// Schnittpunkt mit einer anderen 2-dimensionalen Geraden
		/// </summary>
		/// <param name="clLine2">Andere Gerade</param>
		/// <param name="clIntPnt">Schnittpunkt (wenn ermittelt)</param>
		/// <returns>Erfolgsmeldung</returns>
		public	bool	Intersect(
			Line3D	clLine2,
			Point3D	clIntPnt)
		{
			LINE_2D	clLine1 = new LINE_2D();
			LINE_2D	clISLine2 = new LINE_2D();

			clLine1.p1.Set(this.Pkt0);;
			clLine1.p2.Set(this.Pkt1);
			clISLine2.p1.Set(clLine2.Pkt0);
			clISLine2.p2.Set(clLine2.Pkt1);

			return (CLgtcTG.intersect_ls(clLine1, clISLine2, clIntPnt));
		}// end of Intersect

		/// <summary>
		/// Schnittpunkt mit einer anderen 2-dimensionalen Geraden
		/// </summary>
		/// <param name="clLine2">Andere Gerade</param>
		/// <param name="clIntPnt">Schnittpunkt (wenn ermittelt)</param>
		/// <param name="nWhere">Wo Schnittpunkt?</param>
		/// <returns>Erfolgsmeldung</returns>
		public	bool	Intersect_Where(
			Line3D	clLine2,
			Point3D	clIntPnt,
			out int nWhere)
		{
			LINE_2D	clLine1 = new LINE_2D();
			LINE_2D	clISLine2 = new LINE_2D();

			clLine1.p1.Set(this.Pkt0);;
			clLine1.p2.Set(this.Pkt1);
			clISLine2.p1.Set(clLine2.Pkt0);
			clISLine2.p2.Set(clLine2.Pkt1);

			return (CLgtcTG.intersect_ls_where(clLine1, clISLine2, clIntPnt, out nWhere));
		}// end of Intersect_Where
	}
}
