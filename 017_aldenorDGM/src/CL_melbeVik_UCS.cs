using System.IO;
using aldenor.GEO;

namespace aldenor.DGM
{
  /// <summary>
  /// Benutzerkoordinatensystem (Ursprung und Achsen), wie es im Kopf der binären DG3-Dateien der
  /// Versionen 3 und 4 steht.
  /// </summary>
  public class CL_melbeVik_UCS
  {
    public Point3D Origin = new Point3D(0.0, 0.0, 0.0);
    public Point3D AxisX = new Point3D(1.0, 0.0, 0.0);
    public Point3D AxisY = new Point3D(0.0, 1.0, 0.0);
    public Point3D AxisZ = new Point3D(0.0, 0.0, 1.0);

    /// <summary>
    /// Liest Ursprung und die drei Achsen (je X, Y, Z als double).
    /// </summary>
    public void Load(BinaryReader clReader)
    {
      foreach (Point3D clPkt in new[] { Origin, AxisX, AxisY, AxisZ })
      {
        clPkt.X = clReader.ReadDouble();
        clPkt.Y = clReader.ReadDouble();
        clPkt.Z = clReader.ReadDouble();
      }
    }
  }

  public partial class CL_melbeVik
  {
    /// <summary>
    /// Benutzerkoordinatensystem des DGM.
    /// </summary>
    public CL_melbeVik_UCS UCS { get; } = new CL_melbeVik_UCS();
  }
}
