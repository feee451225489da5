/*
 * Serves as both a 3D point and a 3D vector with public X, Y and Z, offering distances, dot and
 * cross products, unit normals, on-line and in-triangle tests, height interpolation, offsets by
 * direction and rotations about axis-parallel lines. Most methods change the point in place, while
 * MidPoint, Clone, Copy, the one-argument Kreuzprodukt and Normaleneinheitsvektor return new
 * objects. Tests without a tolerance compare coordinates exactly, and the tolerance variants
 * compare distances. Triangle interpolation runs PunktInDreieck, built on aldenorGeo and CLgtcTG
 * helpers, before Interpoliere computes Z.
 */
using System;
using System.Collections.Generic;

using aldenor;
using aldenor.TG;
using aldenor.Matrix;

namespace aldenor.GEO
{
  [Serializable()]
  public class Point3D
  {
    // Fields
    public double X = 0.0;
    public double Y = 0.0;
    public double Z = 0.0;

    // Constructors
    public Point3D()
    {
      this.X = 0;
      this.Y = 0;
      this.Z = 0;
    }
    public Point3D(double dX, double dY, double dZ)
    {
      this.X = dX;
      this.Y = dY;
      this.Z = dZ;
    }

    public Point3D(Point3D clPkt)
    {
      this.X = clPkt.X;
      this.Y = clPkt.Y;
      this.Z = clPkt.Z;
    }

    /// <summary>
    /// Reads elements 0, 1 and 2; a shorter array throws IndexOutOfRangeException and extra
    /// elements are ignored.
    /// </summary>
    public Point3D(double[] dVector)
    {
      this.X = dVector[0];
      this.Y = dVector[1];
      this.Z = dVector[2];
    }

    /// <summary>
    /// Coordinates are compared exactly, with no tolerance; the exact-type check means an instance
    /// of a derived type never equals a plain Point3D.
    /// </summary>
    public override bool Equals(System.Object obj)
    {
      // If parameter is null return false.
      if (obj == null || this.GetType() != obj.GetType())
      {
        return false;
      }

      // Return true if the fields match:
      Point3D clPkt = (Point3D)obj;

      return (this.X == clPkt.X) && (this.Y == clPkt.Y) && (this.Z == clPkt.Z);
    }

    /// <summary>
    /// Two null references are equal and a single null is unequal; otherwise the same exact-type
    /// and exact-coordinate test as Equals applies.
    /// </summary>
    public static bool operator ==(Point3D p1, Point3D p2)
    {
      try
      {
        if ((Object)p1 == null || (Object)p2 == null)
        {
          if ((Object)p1 == null && (Object)p2 == null)
            return true;
          return false;
        }

        if (p1.GetType() != p2.GetType())
          return false;

        // Return true if the fields match:
        return p1.X == p2.X && p1.Y == p2.Y && p1.Z == p2.Z;
      }
      catch (Exception ex)
      {
        System.Diagnostics.Debug.Write(ex);
        return false;
      }
    }

    public static bool operator !=(Point3D p1, Point3D p2)
    {
      return !(p1 == p2);
    }


    /// <summary>
    /// XOR of the three coordinate hashes: equal points share a hash as Equals requires, and
    /// permutations such as (1,2,3) and (3,2,1) collide.
    /// </summary>
    public override int GetHashCode()
    {
      return (this.X.GetHashCode() ^ this.Y.GetHashCode() ^ this.Z.GetHashCode());
    }

    public Point3D Clone()
    {
      Point3D clPkt = new Point3D();

      clPkt.X = this.X;
      clPkt.Y = this.Y;
      clPkt.Z = this.Z;

      return clPkt;
    }

    // IDENTITY 
    public bool IDENT_2D(Point3D clWithPoint)
    {
      // Exact test that ignores Z; the dEpsilon overloads below accept any distance up to and
      // including the tolerance.
      return this.X == clWithPoint.X && this.Y == clWithPoint.Y;
    }

    public bool IDENT_2D(Point3D clWithPoint, double dEpsilon)
    {
      return this.Distance2D(clWithPoint) <= dEpsilon;
    }

    public bool IDENT_3D(Point3D clWithPoint)
    {
      return this.X == clWithPoint.X && this.Y == clWithPoint.Y && this.Z == clWithPoint.Z;
    }

    public bool IDENT_3D(Point3D clWithPoint, double dEpsilon)
    {
      return this.Distance3D(clWithPoint) <= dEpsilon;
    }

    /// <summary>
    /// True only at the origin; it says nothing about null references.
    /// </summary>
    public bool IsNull
    {
      get
      {
        return (this.X == 0.0 && this.Y == 0.0 && this.Z == 0.0);
      }
    }


    public void Set(double dX, double dY, double dZ)
    {
      this.X = dX;
      this.Y = dY;
      this.Z = dZ;
    }

    public void Set(double[] dPkt)
    {
      this.X = dPkt[0];
      this.Y = dPkt[1];
      this.Z = dPkt[2];
    }

    public void Set(Point3D dPkt)
    {
      this.X = dPkt.X;
      this.Y = dPkt.Y;
      this.Z = dPkt.Z;
    }

    /// <summary>
    /// Math.Round without a MidpointRounding rounds halves to even: 2.5 at 0 decimals becomes 2 and
    /// 3.5 becomes 4.
    /// </summary>
    public void Round(int nDecimals)
    {
      this.X = System.Math.Round(this.X, nDecimals);
      this.Y = System.Math.Round(this.Y, nDecimals);
      this.Z = System.Math.Round(this.Z, nDecimals);
    }

    // Addition linear
    public void Add(Point3D dPkt)
    {
      this.X += dPkt.X;
      this.Y += dPkt.Y;
      this.Z += dPkt.Z;
    }

    public void Sub(Point3D dPkt)
    {
      this.X -= dPkt.X;
      this.Y -= dPkt.Y;
      this.Z -= dPkt.Z;
    }

    public void Multiply(double dScale)
    {
      this.X *= dScale;
      this.Y *= dScale;
      this.Z *= dScale;
    }

    public void Divide(double dScale)
    {
      this.X /= dScale;
      this.Y /= dScale;
      this.Z /= dScale;
    }

    // Mittelpukt zwischen beide Punkte
    public Point3D MidPoint(Point3D dPkt)
    {
      // Works on a copy, so neither this point nor dPkt changes.
      Point3D clPkt = new Point3D(this);
      clPkt.Add(dPkt);
      clPkt.X *= 0.5;
      clPkt.Y *= 0.5;
      clPkt.Z *= 0.5;

      return clPkt;
    }

    /// <summary>
    /// Sets Z linearly from the horizontal distance to P1: with P1 (0,0,10), P2 (10,0,20) and this
    /// at (4,0), Z becomes 14. The distance is unsigned, so a point 4 m on the other side of P1
    /// also gets 14, and P1 and P2 at the same XY give a zero divisor and an infinite or NaN Z.
    /// </summary>
    public void Interpoliere_Z(Point3D P1, Point3D P2)
    {
      double dz2_1, dh2_1, dh1;

      dh2_1 = P1.Distance2D(P2);
      dh1 = P1.Distance2D(this);

      dz2_1 = P2.Z - P1.Z;

      this.Z = P1.Z + (dz2_1 / dh2_1) * dh1;
    }

    /// <summary>
    /// After the 2D on-line test, Z follows from the slope DZ/DX, or DZ/DY when DX is 0, and the
    /// division by XD cancels in that ratio. P1 (0,0,0), P2 (3,4,10) and this at X = 1.5 give Z =
    /// 5. False leaves Z unchanged: off the line, P1 equal to P2, or DX and DY both 0.
    /// </summary>
    public bool HeightOnStraightLine(Point3D P1, Point3D P2)
    {
      LINE_2D clLine = new LINE_2D(P1, P2);
      if (CLgtcTG.PointOnStraightLine(clLine, this) == false)
      {
        return false;       // Punkt nicht auf der Linie
      }

      // Punkt auf der Linie
      double XD = P1.Distance3D(P2);

      if (XD == 0)
      {  /* brauchen wir nicht weiter geiter zu rechnen, wenn XD 0 ist  */
        return false;
      }

      double DX, DY, DZ;

      DX = (P2.X - P1.X) / XD;  // XD ist die Entfernung
      DY = (P2.Y - P1.Y) / XD;
      DZ = (P2.Z - P1.Z) / XD;

      if (DX != 0)
      {
        double DKSUX;
        DKSUX = this.X - P1.X;
        Z = (double)(P1.Z + (DZ * DKSUX / DX));
      }
      else if (DY != 0)
      {
        double DKSUY;
        DKSUY = this.Y - P1.Y;
        Z = (double)(P1.Z + (DZ * DKSUY / DY));
      }
      else
        return false;

      return true;

    }

    // Copy Members of this point into a Vector-Array
    public double[] Copy()
    {
      // Returns a new array on each call, so changing it does not change the point.
      double[] dVector = { X, Y, Z };
      return dVector;
    }


    // Geometrische Operation mit Punkten in 2D Space
    public double Distance2D(Point3D PktNach)
    {
      double dDeltaX = PktNach.X - X;
      double dDeltaY = PktNach.Y - Y;

      return System.Math.Sqrt(dDeltaX * dDeltaX + dDeltaY * dDeltaY);
    }
    // Geometrische Operation mit Punkten in 2D Space
    public double Distance2D(double PktNachX, double PktNachY)
    {
      double dDeltaX = PktNachX - X;
      double dDeltaY = PktNachY - Y;

      return System.Math.Sqrt(dDeltaX * dDeltaX + dDeltaY * dDeltaY);
    }

    // Geometrische Operation mit Punkten in 3D Space
    public double Distance3D(Point3D PktNach)
    {
      double dDeltaX = PktNach.X - X;
      double dDeltaY = PktNach.Y - Y;
      double dDeltaZ = PktNach.Z - Z;

      return System.Math.Sqrt(dDeltaX * dDeltaX + dDeltaY * dDeltaY + dDeltaZ * dDeltaZ);
    }
    /// Länge des Vektors
    public double Length3D()
    {
      return Math.Sqrt(X * X + Y * Y + Z * Z);
    }

    // Punkt-Skalar-Produkt 
    public double Skalarprodukt(Point3D clV)
    {
      double Ret = this.X * clV.X + this.Y * clV.Y + this.Z * clV.Z;
      return Ret;
    }

    // Vect_Prod()
    // Kreuzprodukt -> Stellt einen Vektor dar, der Normaler auf einer Ebene zweier Vektoren/Punkte ist
    public Point3D Kreuzprodukt(Point3D clP2)
    {
      // Right-handed cross product: (1,0,0) × (0,1,0) = (0,0,1).
      Point3D KrProd = new Point3D(
          this.Y * clP2.Z - this.Z * clP2.Y,
          this.Z * clP2.X - this.X * clP2.Z,
          this.X * clP2.Y - this.Y * clP2.X);

      return KrProd;
    }

    public void Kreuzprodukt(Point3D clP2, Point3D clKrProd)
    {
      // All three components are evaluated as arguments before Set writes, so clKrProd may be this
      // point or clP2.
      clKrProd.Set(this.Y * clP2.Z - this.Z * clP2.Y,
          this.Z * clP2.X - this.X * clP2.Z,
          this.X * clP2.Y - this.Y * clP2.X);
    }

    // Normaleneinheitsvektor
    public static Point3D Normaleneinheitsvektor(Point3D clP1, Point3D clP2, Point3D clP3)
    {
      Point3D Enh = new Point3D();

      // List of Vectors mixed product 
      //= as Determinant
      CL_aldenorMatrix Det = new CL_aldenorMatrix(3, 3);
      Det[0, 0] = 1;
      Det[1, 0] = 1;
      Det[2, 0] = 1;
      Det[0, 1] = clP1.Y;
      Det[1, 1] = clP2.Y;
      Det[2, 1] = clP3.Y;
      Det[0, 2] = clP1.Z;
      Det[1, 2] = clP2.Z;
      Det[2, 2] = clP3.Z;
      Enh.X = Det.Determinat33();


      Det[0, 0] = clP1.X;
      Det[1, 0] = clP2.X;
      Det[2, 0] = clP3.X;

      Det[0, 1] = 1;
      Det[1, 1] = 1;
      Det[2, 1] = 1;

      Det[0, 2] = clP1.Z;
      Det[1, 2] = clP2.Z;
      Det[2, 2] = clP3.Z;
      Enh.Y = Det.Determinat33();

      Det[0, 0] = clP1.X;
      Det[1, 0] = clP2.X;
      Det[2, 0] = clP3.X;

      Det[0, 1] = clP1.Y;
      Det[1, 1] = clP2.Y;
      Det[2, 1] = clP3.Y;

      Det[0, 2] = 1;
      Det[1, 2] = 1;
      Det[2, 2] = 1;
      Enh.Z = Det.Determinat33();

      // einheitsvektor devidierin
      double dRet;
      dRet = Enh.Length3D();
      Enh.Divide(dRet);

      return Enh;
    }


    // Funktionen:
    // PunktOnLine
    // Prufvorgang, ob der Punkt auf der Linie einer Strecke ist
    public Boolean PunktOnLine(Point3D clPkt1, Point3D clPkt2, double dTolerance)
    {
      // An exact match with either endpoint is accepted before the product test.
      if (this.Equals(clPkt1))
        return true;

      if (this.Equals(clPkt2))
        return true;

      Point3D clV1 = new Point3D(clPkt1);
      Point3D clV2 = new Point3D(clPkt2);

      clV1.Sub(this);
      clV2.Sub(this);

      // Vector_Product CrossProd
      Point3D KreuzProd = clV1.Kreuzprodukt(clV2);

      double TestDistance = System.Math.Abs(KreuzProd.X * KreuzProd.X + KreuzProd.Y * KreuzProd.Y + KreuzProd.Z * KreuzProd.Z);
      if (TestDistance <= dTolerance)
      {
        return true;
      }
      else
        return false;
    }


    /// <summary>
    /// Works in three stages: points outside the bounding box are rejected; then the three
    /// aldenorGeo.Cross results are summed and an odd sum counts as inside; failing that, each edge
    /// is tested in both directions with CLgtcTG.pointonline, so points on the boundary also count.
    /// </summary>
    public bool PunktInDreieck(Point3D p1, Point3D p2, Point3D p3)
    {
      int wn;     /* die Umlaufszahl                                         */


      double dXMin, dXMax;
      double dYMin, dYMax;

      LINE_2D clLinie = new LINE_2D();

      dXMin = System.Math.Min(p1.X, p2.X);
      dXMin = System.Math.Min(p3.X, dXMin);
      dXMax = System.Math.Max(p1.X, p2.X);
      dXMax = System.Math.Max(p3.X, dXMax);

      dYMin = System.Math.Min(p1.Y, p2.Y);
      dYMin = System.Math.Min(p3.Y, dYMin);
      dYMax = System.Math.Max(p1.Y, p2.Y);
      dYMax = System.Math.Max(p3.Y, dYMax);

      if (this.X < dXMin || this.X > dXMax)
        return false;
      if (this.Y < dYMin || this.Y > dYMax)
        return false;


      wn = aldenorGeo.Cross(this, p1, p2);   /* Kanten-Kreuzungs-Test von Alg 10 */
      wn += aldenorGeo.Cross(this, p2, p3);
      wn += aldenorGeo.Cross(this, p3, p1);

      wn = wn % 2;
      if (wn == 1)
      {
        return true;
      }

      clLinie.Set(p1, p2);
      if (CLgtcTG.pointonline(clLinie, this))
      {
        return true;
      }

      clLinie.Set(p2, p1);
      if (CLgtcTG.pointonline(clLinie, this))
      {
        return true;
      }

      clLinie.Set(p1, p3);
      if (CLgtcTG.pointonline(clLinie, this))
      {
        return true;
      }

      clLinie.Set(p3, p1);
      if (CLgtcTG.pointonline(clLinie, this))
      {
        return true;
      }

      clLinie.Set(p2, p3);
      if (CLgtcTG.pointonline(clLinie, this))
      {
        return true;
      }

      clLinie.Set(p3, p2);
      if (CLgtcTG.pointonline(clLinie, this))
      {
        return true;
      }


      return false;
    }

    /// <summary>
    /// Interpolates linearly in the plane through the three points: each weight is the signed area
    /// of the triangle this point forms with the other two corners, divided by the signed area of
    /// p1 p2 p3, so at p1 the weights are 1, 0, 0 and the result is p1.Z. No containment test is
    /// made, so outside points are extrapolated, and collinear corners give zero denominators.
    /// </summary>
    internal double Interpoliere(Point3D p1, Point3D p2, Point3D p3)
    {
      double x1, x2, x3;
      double y1, y2, y3;
      double ze;

      x1 = p1.X - this.X;
      x2 = p2.X - this.X;
      x3 = p3.X - this.X;

      y1 = p1.Y - this.Y;
      y2 = p2.Y - this.Y;
      y3 = p3.Y - this.Y;

      double dX21, dX32, dX13, dY21, dY32, dY13;

      dX21 = p2.X - p1.X;
      dX32 = p3.X - p2.X;

      dX13 = p1.X - p3.X;


      dY21 = p2.Y - p1.Y;
      dY32 = p3.Y - p2.Y;

      dY13 = p1.Y - p3.Y;

      ze = ((x2 * dY32 - y2 * dX32) / (dX21 * dY32 - dY21 * dX32)) * p1.Z;
      ze += ((x3 * dY13 - y3 * dX13) / (dX32 * dY13 - dY32 * dX13)) * p2.Z;
      ze += ((x1 * dY21 - y1 * dX21) / (dX13 * dY21 - dY13 * dX21)) * p3.Z;

      return (ze);
    }

    internal double InterpoliereDreieck(Point3D p1, Point3D p2, Point3D p3)
    {
      // NaN marks a point outside the triangle.
      double dRet = double.NaN;

      if (this.PunktInDreieck(p1, p2, p3))
        dRet = this.Interpoliere(p1, p2, p3);

      return dRet;
    }

    internal double InterpoliereDreieck(Point3D p1, Point3D p2, Point3D p3, double dNullValue)
    {
      // Same as the overload above, but a point outside yields dNullValue instead of NaN.
      double dRet = dNullValue;

      if (this.PunktInDreieck(p1, p2, p3))
        dRet = this.InterpoliereDreieck(p1, p2, p3);

      return dRet;
    }

    // ClosestPointToSegment_2D
    public bool ClosestPointToSegment_2D(Point3D A, Point3D B, out Point3D clClosestPoint)
    {
      // Projects this point onto the infinite line AB in XY, with b = (V·W)/|W|² and foot = A +
      // b·W at Z 0. A (0,0), B (10,0) and this (3,5) give b = 0.3, foot (3,0,0) and true; this
      // (−2,1) gives foot (−2,0,0) and false. With A equal to B, b is NaN and the result is false.
      Point3D V = new Point3D();
      Point3D W = new Point3D();
      clClosestPoint = new Point3D();

      V.X = this.X - A.X;
      V.Y = this.Y - A.Y;

      W.X = B.X - A.X;
      W.Y = B.Y - A.Y;


      double c1 = W.X * W.X + W.Y * W.Y;
      double c2 = V.X * W.X + V.Y * W.Y;

      // Position auf der Strecke
      double b = c2 / c1;

      // Lotfußpunkt
      clClosestPoint.Set(A.X + W.X * b, A.Y + W.Y * b, 0);


      return ((b >= 0.0) && (b <= 1.0));// das Lot wurde innerhalb der Strecke gefunden
    }

    // Rückgabe Richtungswinkel zweier Punkte
    /// Gibt Richtungswinkel von diesem Punkt zu PktNach aus
    public double Richtungswinkel(Point3D PktNach)
    {
      return (aldenorGeo.Richtungswinkel(this, PktNach));      // liefert in Rad
    }

    // Ermittlung der Neupunktkoordinaten bezogen auf den RW und die 
    // Entfernung vom Bezugspunkt.

    public void AddOffset2D(double dWklRad, double dLength)
    {
      // The angle is mathematical, in radians counterclockwise from +X: π/2 with length 5 adds 5
      // to Y.
      this.X += Math.Cos(dWklRad) * dLength;
      this.Y += Math.Sin(dWklRad) * dLength;
    }

    public void AddOffset2D(double dWklRad, double dDeltaX, double dDeltaY)
    {
      // Here the angle is measured from +Y toward +X, with dDeltaX along that direction and
      // dDeltaY to its left: angle 0, dDeltaX 2 and dDeltaY 1 add 2 to Y and subtract 1 from X.
      double dSinRw = Math.Sin(dWklRad);
      double dCosRw = Math.Cos(dWklRad);

      // bezogen auf Horizontalrichtung Nordwert
      this.X = this.X + dSinRw * dDeltaX - dCosRw * dDeltaY;
      this.Y = this.Y + dCosRw * dDeltaX + dSinRw * dDeltaY;
    }

    public void AddOffset2D(Point3D clFromPoint, double dLength)
    {
      double dWkl;
      dWkl = aldenorGeo.Richtungswinkel(clFromPoint, this);
      this.AddOffset2D_RiWklGon(dWkl, dLength);
    }

    public void AddOffset3D(Point3D clFromPoint, double dLength)
    {
      // The position before the move is kept so that Interpoliere_Z can give the moved point a Z
      // on the straight line from clFromPoint through the old position.
      Point3D clPkt = new Point3D(this);

      double dWkl;
      dWkl = aldenorGeo.Richtungswinkel(clFromPoint, this);
      this.AddOffset2D_RiWklGon(dWkl, dLength);

      this.Interpoliere_Z(clFromPoint, clPkt);
    }

    // Angaben sind in Grad
    public void AddOffset2D_RiWklGrad(double dWklGrad, double dLength)
    {
      // Degrees become gon by × 200/180, so 90° becomes 100 gon, before
      // aldenorGeo.RichtWklGon2MathCCRad produces the angle for the radian overload.
      double dWkl = aldenorGeo.RichtWklGon2MathCCRad(dWklGrad / 180.0 * 200.0);
      this.AddOffset2D(dWkl, dLength);
    }

    // Richtungswinkel in Gon ( 0..400 )
    public void AddOffset2D_RiWklGon(double dWklGrad, double dLength)
    {
      double dWkl = aldenorGeo.RichtWklGon2MathCCRad(dWklGrad);
      this.AddOffset2D(dWkl, dLength);
    }

    // -------------------------------------------------------------------------
    /*  
     * * --------------------------------------
    * * x_fi(dRotation_Rad)
    * * ---------------------------------------
    * * void       	dRotation_Rad;
    */

    public void Rotation_X_Axis(Point3D clBasePoint, double dRotation_Rad)
    {
      // Rotates about the line through clBasePoint parallel to X; subtracting dY minus the new
      // offset leaves Y = base.Y + new offset. Both new values use dY and dZ taken before the
      // change, so the update order does not matter: (0,1,0) about the origin by π/2 becomes
      // (0,0,1).
      double dY, dZ;

      dY = this.Y - clBasePoint.Y;
      dZ = this.Z - clBasePoint.Z;

      this.Y -= dY - (dY * System.Math.Cos(dRotation_Rad) - dZ * System.Math.Sin(dRotation_Rad));// dy
      this.Z -= dZ - (dY * System.Math.Sin(dRotation_Rad) + dZ * System.Math.Cos(dRotation_Rad));// dz
    }

    // -------------------------------------------------------------------------
    /*
      * * --------------------------------------
     * * y_fi(dRotation_Rad)
     * * ---------------------------------------
     * * double       	dRotation_Rad;
     */
    public void Rotation_Y_Axis(Point3D clBasePoint, double dRotation_Rad)
    {
      // Uses the same scheme in the XZ plane, turning +X toward +Z: (1,0,0) about the origin by
      // π/2 becomes (0,0,1).
      double dX, dZ;

      dX = this.X - clBasePoint.X;
      dZ = this.Z - clBasePoint.Z;

      this.X -= dX - (dX * System.Math.Cos(dRotation_Rad) - dZ * System.Math.Sin(dRotation_Rad));// dx
      this.Z -= dZ - (dX * System.Math.Sin(dRotation_Rad) + dZ * System.Math.Cos(dRotation_Rad));// dz
    }

    // -------------------------------------------------------------------------
    /*
     * * --------------------------------------
    * * z_fi(double Rotation_Rad)
    * * ---------------------------------------
    * * double       	Rotation_Rad;
    */
    public void Rotation_Z_Axis(Point3D clBasePoint, double dRotation_Rad)
    {
      // Uses the same scheme in the XY plane, counterclockwise seen from +Z: (1,0,0) about the
      // origin by π/2 becomes (0,1,0).
      double dX, dY;

      dX = this.X - clBasePoint.X;
      dY = this.Y - clBasePoint.Y;

      this.X -= dX - (dX * System.Math.Cos(dRotation_Rad) - dY * System.Math.Sin(dRotation_Rad));// dx
      this.Y -= dY - (dX * System.Math.Sin(dRotation_Rad) + dY * System.Math.Cos(dRotation_Rad));// dy
    }

    private void Rotation_2P_Axis(Point3D clStartPunkt, Point3D clEndPunkt, double dRotation_Rad)
    {
      double Angle = aldenorGeo.Gon2Rad(25);/*	25 gon =>  395 gon */

      // List of Operators :

      CL_aldenorMatrix Dreh = CL_aldenorMatrix.RotationLine_3D(
          clStartPunkt, clEndPunkt, Angle);

      Point3D clPointResult;

      // Dreh.Multiply returns a separate point, and Set copies its coordinates into this point.
      clPointResult = Dreh.Multiply(this);

      this.Set(clPointResult);
    }


  }
}
