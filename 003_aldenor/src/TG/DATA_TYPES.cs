using aldenor.GEO;

/// <summary>
/// aldenor.TG Namespace
/// </summary>
///
namespace aldenor.TG
{
///   <summary>
///   Class:    IMP_LINE_2D
///   Purpose:  data set for implicit line
///             a, b, c in ax + by + c = 0; where b = -1
///	Methods:
///	   Constructor
///   </summary>
public class IMP_LINE_2D {
	/// <summary>
	/// The class summary says b is fixed at -1, but the constructor leaves all three coefficients
	/// at zero until a caller sets them.
	/// </summary>
	internal double a;
	internal double b;
	internal double c;

	internal IMP_LINE_2D() {
		a = 0.0;
		b = 0.0;
		c = 0.0;
	}
}
///   <summary>
///   Class:    PM_LINE_2D
///   Purpose:  data set for parametric line defined as
///             xo + s*dx and yo + s*dy
///	Methods:
///	   Constructor
///   </summary>
public class PM_LINE_2D {
    /// <summary>
    /// A point on the line is (xo + s*dx, yo + s*dy); for example xo=1, dx=2, s=3 gives x=7.
    /// </summary>
    internal double xo;
    internal double yo;
    internal double dx;
    internal double dy;

	internal PM_LINE_2D() {
		xo = 0.0;
		yo = 0.0;
		dx = 0.0;
		dy = 0.0;
	}
}
///   <summary>
///	  class:    VECTOR_3D
///	  Purpose:  hold data for a vector having magnitude, direction and 
///               component widths.
///   </summary>
    public class VECTOR_3D {
	  /// <summary>
	  /// These fields are private and nothing here sets or reads them, so a new instance only
	  /// carries zeros.
	  /// </summary>
	  private double d;
	  private double m;
	  private double x;
	  private double y;
	  private double z;
	
      public VECTOR_3D() { }
}
///   <summary>
///   Class:    CIRCLE_2D
///   Purpose:  defines a circle in 2-d space
///   </summary>
public class CIRCLE_2D {
	public Point3D cp;
	public double rad;

	public CIRCLE_2D() {
		cp = new Point3D();
		rad = 0.0;
	}
}

///   <summary>
///	  class:    POLY_2D
///	  Purpose:  Hold 2 dimentional data points for creating polygons
///   </summary>
public class POLY_2D {
	/// <summary>
	/// seqnr is the caller's ordering key for polygon vertices and is not checked for uniqueness.
	/// </summary>
	internal int seqnr;
	internal Point3D pnt;
	
	public POLY_2D() {
		seqnr = 0;
		pnt   = new Point3D();
	}
	public POLY_2D(double dX, double dY, int nSeqNr) {
		seqnr = nSeqNr;
		// Z is forced to 0 here and in Set, so a 2D vertex always has Z equal to 0.
		pnt = new Point3D(dX, dY, 0.0);
	}
	public double X { get { return pnt.X; } }
	public double Y { get { return pnt.Y; } }
	public double Z { get { return pnt.Z; } }

	public void Set(double dX, double dY, int nSeqNr) {
		seqnr = nSeqNr;
		pnt.Set(dX, dY, 0.0);
	}
}
///   <summary>
///	  class:    POLY_3D
///	  Purpose:  Hold 3 dimensional data points for creating polygons
///   </summary>
public class POLY_3D {
	internal int seqnr;
	internal Point3D pnt;

	public POLY_3D() {
		seqnr = 0;
		pnt = new Point3D();
	}

	public POLY_3D(double dX, double dY, double dZ, int nSeqNr) {
		seqnr = nSeqNr;
		// Unlike POLY_2D, this class has no X, Y or Z accessors; read pnt directly.
		pnt = new Point3D(dX, dY, dZ);
	}

	public void Set(double dX, double dY, double dZ, int nSeqNr) {
		seqnr = nSeqNr;
		pnt.Set(dX, dY, dZ);
	}
}
}
