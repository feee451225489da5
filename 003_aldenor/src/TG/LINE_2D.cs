using aldenor.GEO;

/// <summary>
/// aldenor.TG Namespace
/// </summary>
///
namespace aldenor.TG {
/// <summary>
/// class to hold endpoints of line segment in 2 dimensions
/// </summary>
public class LINE_2D {
    public Point3D p1;
    public Point3D p2;

    /// <summary>
    /// Constructor:
    /// </summary>
    public LINE_2D() {
        p1 = new Point3D();
        p2 = new Point3D();
    }
    /// <summary>
    /// Constructor:
    /// </summary>
    public LINE_2D(Point3D Pkt1, Point3D Pkt2) {
        // The constructor copies X and Y into new points and forces Z to 0, so later changes to
        // Pkt1 or Pkt2 do not reach this line.
        p1 = new Point3D(Pkt1.X, Pkt1.Y, 0.0);
        p2 = new Point3D(Pkt2.X, Pkt2.Y, 0.0);
    }
    public void Set(double dX1, double dY1, double dX2, double dY2) {
        // Set writes into the existing p1 and p2 objects, so any caller holding those references
        // sees the change.
        p1.X = dX1; p1.Y = dY1; p1.Z = 0.0;
        p2.X = dX2; p2.Y = dY2; p2.Z = 0.0;
    }
    public void Set(Point3D Pkt1, Point3D Pkt2) {
        p1.X = Pkt1.X; p1.Y = Pkt1.Y; p1.Z = 0.0;
        p2.X = Pkt2.X; p2.Y = Pkt2.Y; p2.Z = 0.0;
    }
}
}
