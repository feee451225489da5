/*
 * Pairs a Point3D with a point-number string, a double attribute and an integer flag, and supplies
 * an IComparer that orders such records by the attribute alone, for example for List.Sort. Every
 * constructor that receives a point stores its own copy, so later changes to the caller's Point3D
 * do not reach the record.
 */
using System.Runtime.CompilerServices;

namespace aldenor.GEO
{
  /// <summary>
  /// Represents a point with a point number, 3D coordinates, a numeric attribute and a flag.
  /// </summary>
  public class aldenorPointAttr
  {
    public string m_csPunktnr;
    public Point3D m_clPoint;
    public double m_dAttribut;
    public int m_nFlag;

    public aldenorPointAttr()
    {
      this.m_csPunktnr = "";
      this.m_clPoint = new Point3D();
      this.m_dAttribut = 0;
      this.m_nFlag = 0;
    }

    public aldenorPointAttr(Point3D clPoint)
    {
      this.m_csPunktnr = "";
      this.m_clPoint = new Point3D(clPoint);
      this.m_dAttribut = 0;
      this.m_nFlag = 0;
    }

    public aldenorPointAttr(Point3D clPoint, double dAttribut)
    {
      this.m_csPunktnr = "";
      this.m_clPoint = new Point3D(clPoint);
      this.m_dAttribut = dAttribut;
      this.m_nFlag = 0;
    }

    public aldenorPointAttr(aldenorPointAttr clPoint)
    {
      this.m_csPunktnr = clPoint.m_csPunktnr;
      this.m_clPoint = new Point3D(clPoint.m_clPoint);
      this.m_dAttribut = clPoint.m_dAttribut;
      this.m_nFlag = clPoint.m_nFlag;
    }
  }

  public class CL_aldenorPointAttr_Comparer : System.Collections.Generic.IComparer<aldenorPointAttr>
  {
    #region IComparer<T> Members

    /// <summary>
    /// Sorts ascending by m_dAttribut; equal attributes return 0, and a NaN attribute also returns
    /// 0 against any value because both tests are false.
    /// </summary>
    public int Compare(aldenorPointAttr clPoint1, aldenorPointAttr clPoint2)
    {
      if (clPoint1.m_dAttribut < clPoint2.m_dAttribut)
        return -1;
      if (clPoint1.m_dAttribut > clPoint2.m_dAttribut)
        return 1;
      return 0;
    }

    #endregion
  }
}
