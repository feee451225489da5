/*
 * Holds the result of a datum transformation: a 3×3 rotation matrix, a translation vector, a scale
 * factor and three rotation angles derived from the matrix, plus a list of control points, each
 * with a use flag. Set_3D writes translation, scale and matrix directly, either from explicit
 * vectors or from a plane whose origin and axis vectors become the translation and the matrix
 * columns. It then calls RotationsWinkelFromRotationsMatrix, so the angle fields match the matrix
 * just written. The constructor leaves the matrix and translation vector null, and Set_3D
 * allocates them on first use.
 */
#region Using directives.

using System;
using System.Collections.Generic;

using VectorDraw.Geometry;
using VectorDraw.Serialize;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.Control;
using VectorDraw.Render;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

using aldenor.GEO;
using aldenor.VDRAW;
using aldenor.Matrix;

using obmeno.Plan;
#endregion


namespace obmeno.Excavator
{
  /// <summary>
  /// Berechnet die Datumstransformation.
  ///<para/>Eigenschaften/Rückgabewerte:
  ///<para/>Alle Radiantwerte werden im konstruktiven Drehsinn zurückgeliefert.
  ///<para/> m_dRotationsWinkel_X : Drehwinkel X
  ///<para/> m_dRotationsWinkel_Y : Drehwinkel Y
  ///<para/> m_dRotationsWinkel_Z : Drehwinkel Z
  ///<para/> 
  ///<para/> m_dAvrgLageGenauigkeit: Lage Genauigkeit für Globale Systeme
  ///<para/> m_dHoehenGenauigkeit : Höhen Genauigkeit für lokale Systeme
  ///<para/>
  /// <para/> 
  /// <para/>m_RotationsMatrix : Koordinaten eines lokalen Punktes im mit der
  /// <para/>Rotationsmatrix gedrehten System aber vor der Parallelverschiebung.
  /// </summary>
  public class Excavator_Transformation
  {
    /// <summary>
    /// Initialised to 2D here, but the constructor switches it to Trans_3D.
    /// RotationsWinkelFromRotationsMatrix reads it to choose between the full three-angle solution
    /// and the single Z angle of the 2D case.
    /// </summary>
    internal Transformation_Dimension m_eDimension = Transformation_Dimension.Trans_2D;
    /// <summary>
    /// Control points. The constructor creates an empty list, and CountActivePoints counts only the
    /// entries whose m_bUsePnt flag is set.
    /// </summary>
    internal List<Excavator_PointTransform> m_liPoints = null;

    /// <summary>
    /// Number of coordinates, kept equal to the dimension enum: 3 after the constructor and after
    /// Set_3D. Set_3D uses it as the size of the translation vector and of the square matrix.
    /// </summary>
    internal int m_nDimension = 2;
    internal int m_nCountUnbekannte = 0;
    /// <summary>
    /// Column 0 holds U, column 1 holds V and column 2 holds the cross-product vector, as written
    /// by Set_3D.
    /// </summary>
    internal aldenor.Matrix.CL_aldenorMatrix m_RotationsMatrix = null;
    internal double[] m_TranslationsVektor = null;
    internal double m_dSaklierungsfaktor = 0.0;
    /// <summary>
    /// Angles as stored by RotationsWinkelFromRotationsMatrix, after the conversion for
    /// m_eUnitAngle. They stay 0 until that method runs.
    /// </summary>
    internal double m_dRotationsWinkel_X = 0;
    internal double m_dRotationsWinkel_Y = 0;
    internal double m_dRotationsWinkel_Z = 0;
    internal double m_dAvrgLageGenauigkeit = 0.0;
    internal double m_dMaxLageGenauigkeit = 0.0;
    internal double m_dHoehenGenauigkeit = 0.0;
    internal eAldenorUnitAngle m_eUnitAngle = eAldenorUnitAngle.Radian;
    internal Transformation_Result m_eLastResult = Transformation_Result.NONE;

    public Excavator_Transformation()
    {
      // Starts in 3D with an empty point list and no unknowns. The matrix and translation vector
      // stay null until Set_3D.
      this.m_liPoints = new List<Excavator_PointTransform>();

      this.m_eDimension = Transformation_Dimension.Trans_3D;
      this.m_nDimension = 3;

      this.m_nCountUnbekannte = 0;
    }

    public int CountActivePoints
    {
      get
      {
        int n = 0;
        for (int i = 0; i < this.m_liPoints.Count; i++)
        {
          if (this.m_liPoints[i].m_bUsePnt) n++;
        }
        return n;
      }
    }
    /// <summary>
    /// Returns the list itself, not a copy, so points added or flagged through it are exactly what
    /// CountActivePoints sees.
    /// </summary>
    public List<obmeno.Excavator.Excavator_PointTransform> Points
    {
      get { return this.m_liPoints; }
    }

    public int Dimension
    {
      get
      {
        return this.m_nDimension;
      }
    }

    public aldenor.GEO.eAldenorUnitAngle UnitAngle
    {
      get
      {
        return m_eUnitAngle;
      }
    }

    public aldenor.Matrix.CL_aldenorMatrix RotationsMatrix
    {
      get { return this.m_RotationsMatrix; }
    }

    public double[] TranslationsVektor
    {
      get { return this.m_TranslationsVektor; }
    }

    public double Saklierungsfaktor
    {
      get { return this.m_dSaklierungsfaktor; }
    }
    public double RotationsWinkel_X
    {
      get { return this.m_dRotationsWinkel_X; }
    }
    public double RotationsWinkel_Y
    {
      get { return this.m_dRotationsWinkel_Y; }
    }
    public double RotationsWinkel_Z
    {
      get { return this.m_dRotationsWinkel_Z; }
    }

    public double AvrgLageGenauigkeit
    {
      get { return this.m_dAvrgLageGenauigkeit; }
    }
    public double MaxLageGenauigkeit
    {
      get { return this.m_dMaxLageGenauigkeit; }
    }

    public double HoehenGenauigkeit
    {
      get { return this.m_dHoehenGenauigkeit; }
    }

    public void Set_3D(aldenor.GEO.Ebene _Plane)
    {
      // The plane origin becomes the translation and the scale is fixed at 1.0. The plane's U, V
      // and cross-product vectors become the matrix columns in that order.
      this.Set_3D(_Plane.m_clR0, 1.0, _Plane.m_clU, _Plane.m_clV, _Plane.m_clKrProd);
    }
    public void Set_3D(aldenor.GEO.Point3D clTranslation,
                      double dScaling,
                      aldenor.GEO.Point3D clU,
                      aldenor.GEO.Point3D clV,
                      aldenor.GEO.Point3D clKrProd)
    {
      this.m_eDimension = Transformation_Dimension.Trans_3D;
      this.m_nDimension = 3;

      // Allocated only while still null, so a later call overwrites the same arrays in place. Both
      // are sized 3 because m_nDimension was set just above.
      if (m_TranslationsVektor == null) m_TranslationsVektor = new double[m_nDimension];
      if (m_RotationsMatrix == null) m_RotationsMatrix = new aldenor.Matrix.CL_aldenorMatrix(m_nDimension, m_nDimension);


      this.m_dSaklierungsfaktor = dScaling;

      this.m_TranslationsVektor[0] = clTranslation.X;
      this.m_TranslationsVektor[1] = clTranslation.Y;
      this.m_TranslationsVektor[2] = clTranslation.Z;

      // Each input vector is written down one column. For example, U = (0,1,0), V = (-1,0,0) and
      // KrProd = (0,0,1) give a 90° turn about Z.
      this.m_RotationsMatrix[0, 0] = clU.X;
      this.m_RotationsMatrix[1, 0] = clU.Y;
      this.m_RotationsMatrix[2, 0] = clU.Z;

      this.m_RotationsMatrix[0, 1] = clV.X;
      this.m_RotationsMatrix[1, 1] = clV.Y;
      this.m_RotationsMatrix[2, 1] = clV.Z;

      this.m_RotationsMatrix[0, 2] = clKrProd.X;
      this.m_RotationsMatrix[1, 2] = clKrProd.Y;
      this.m_RotationsMatrix[2, 2] = clKrProd.Z;

      // Recomputed on every call so the angle fields never lag behind the matrix.
      RotationsWinkelFromRotationsMatrix();
    }
    #region "Hilfsroutinen"


    /// <summary>
    /// Reads the angles from column 0 plus the entries r01, r02, r11, r21 and r22. rho is the
    /// length of column 0 projected onto the XY plane. When rho is exactly 0, column 0 points
    /// straight up or down, so Y is ±π/2, Z is fixed at 0 and the remaining rotation is put into X.
    /// </summary>
    internal void RotationsWinkelFromRotationsMatrix()
    {
      double rho = Math.Sqrt((this.m_RotationsMatrix[0, 0] * this.m_RotationsMatrix[0, 0]) +
                        +(this.m_RotationsMatrix[1, 0] * this.m_RotationsMatrix[1, 0]));
      if (rho == 0)
      {
        // Column 0 pointing down (r20 < 0) gives Y = +π/2. Pointing up gives Y = −π/2, and X is
        // negated.
        if (this.m_RotationsMatrix[2, 0] < 0.0)
        {
          this.m_dRotationsWinkel_Y = Math.PI / 2.0;
          this.m_dRotationsWinkel_Z = 0.0;

          this.m_dRotationsWinkel_X = Math.Atan2(this.m_RotationsMatrix[0, 1], this.m_RotationsMatrix[1, 1]);
        }
        else
        {
          this.m_dRotationsWinkel_Y = -Math.PI / 2.0;
          this.m_dRotationsWinkel_Z = 0.0;

          this.m_dRotationsWinkel_X = -Math.Atan2(this.m_RotationsMatrix[0, 1], this.m_RotationsMatrix[1, 1]);
        }
      }
      else
      {
        if (this.m_eDimension == Transformation_Dimension.Trans_3D)
        {
          // General case. Y = atan2(−r20, rho) lies strictly between −π/2 and π/2 because rho > 0,
          // so cy is positive and dividing by it keeps the signs Atan2 needs. Worked example with
          // the 90° Z-turn above: rho = 1, Y = atan2(0,1) = 0, cy = 1, Z = atan2(1,0) = π/2, X =
          // atan2(0,1) = 0.
          if (Math.Abs(this.m_RotationsMatrix[2, 0]) != 1.0)
          {
            this.m_dRotationsWinkel_Y = Math.Atan2(-this.m_RotationsMatrix[2, 0],
                                                    Math.Sqrt((this.m_RotationsMatrix[0, 0] * this.m_RotationsMatrix[0, 0]) +
                                                              (this.m_RotationsMatrix[1, 0] * this.m_RotationsMatrix[1, 0])));
            double cy = Math.Cos(this.m_dRotationsWinkel_Y);

            this.m_dRotationsWinkel_Z = Math.Atan2(this.m_RotationsMatrix[1, 0] / cy,
                                                   this.m_RotationsMatrix[0, 0] / cy);

            this.m_dRotationsWinkel_X = Math.Atan2(this.m_RotationsMatrix[2, 1] / cy,
                                                   this.m_RotationsMatrix[2, 2] / cy);
          }
          else
          {
            // Here |r20| is exactly 1 while rho is non-zero. Y is again ±π/2, Z is 0, and X is
            // taken from the row-0 entries r01 and r02.
            this.m_dRotationsWinkel_Z = 0.0;
            if (this.m_RotationsMatrix[2, 0] < 0.0)
            {
              this.m_dRotationsWinkel_Y = Math.PI / 2.0;
              this.m_dRotationsWinkel_X = this.m_dRotationsWinkel_Z +
                                              Math.Atan2(this.m_RotationsMatrix[0, 1],
                                                            this.m_RotationsMatrix[0, 2]);
            }
            else
            {
              this.m_dRotationsWinkel_Y = -Math.PI / 2.0;
              this.m_dRotationsWinkel_X = -this.m_dRotationsWinkel_Z +
                                              Math.Atan2(-this.m_RotationsMatrix[0, 1],
                                                            -this.m_RotationsMatrix[0, 2]);
            }
          }
        }
        else // eDimension == Trans_2D
        {
          // 2D allows only a turn about Z, read as −asin(r01). In the Z-turn example r01 = −1, so
          // Z = π/2.
          this.m_dRotationsWinkel_X = 0.0;
          this.m_dRotationsWinkel_Y = 0.0;
          this.m_dRotationsWinkel_Z = -Math.Asin(this.m_RotationsMatrix[0, 1]);
        }
      }
      // Before being stored, each angle goes through aldenorGeo.Rad2AngleRoundedGeZero with the
      // class's angle unit and the argument 8.
      this.m_dRotationsWinkel_X = aldenorGeo.Rad2AngleRoundedGeZero(this.m_dRotationsWinkel_X, this.m_eUnitAngle, 8);
      this.m_dRotationsWinkel_Y = aldenorGeo.Rad2AngleRoundedGeZero(this.m_dRotationsWinkel_Y, this.m_eUnitAngle, 8);
      this.m_dRotationsWinkel_Z = aldenorGeo.Rad2AngleRoundedGeZero(this.m_dRotationsWinkel_Z, this.m_eUnitAngle, 8);
    }
    #endregion
  }
}
