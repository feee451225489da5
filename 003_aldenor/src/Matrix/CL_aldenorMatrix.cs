/*
 * Holds a dense matrix of doubles in m_A and provides 4×4 homogeneous transforms for Point3D,
 * general matrix arithmetic and several numeric routines: Gauss-Jordan inversion with a condition
 * estimate, packed symmetric inversion, Jacobi eigen decomposition, LU decomposition with solve
 * and determinant, and singular value decomposition. Every matrix built by the constructor starts
 * as the identity pattern, with ones on the main diagonal. The transform builders rely on that
 * pattern, and Multiply has to overwrite it with zero before summing. Points are treated as column
 * vectors M·(x,y,z,1), so A.Multiply(B) applies B first and A second. Pivot, INVQAD and the Gauss
 * routines return integer status codes with 0 for success, and share the lazily cached constants
 * from mach_eps, epsquad and maxroot.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using aldenor.GEO;

namespace aldenor.Matrix
{
    public class CL_aldenorMatrix
    {
        /// <summary>
        /// Row and column counts; every method loops by these and not by m_A's own bounds, so they
        /// have to match m_A, which is indexed [row, column].
        /// </summary>
        public int m_nRow;
        public int m_nCol;
        public double[,] m_A;

        /// <summary>
        /// Cached results of mach_eps, epsquad and maxroot; each is computed on its first call,
        /// after which its flag stays true for the life of the process.
        /// </summary>
        private static double epsilon;
        private static double save_mach_eps_quad;
        private static double save_maxroot;
        /// <summary>
        /// Exponent bound read by maxroot, which returns two to the power of half of it, 2^511.
        /// </summary>
        private static int MAX_EXP = 1023;
        private static bool epsilon_schon_berechnet = false;
        private static bool eps_quadschon_berechnet = false;
        private static bool maxroot_schon_berechnet = false;

        /// <summary>
        /// Allocates nRow×nCol and calls Clear, so the new matrix is the identity pattern and not
        /// all zeros; the transform builders fill only the entries that differ from it.
        /// </summary>
        public CL_aldenorMatrix(int nRow, int nCol)
        {
            m_nRow = nRow;
            m_nCol = nCol;
            m_A = new double[nRow, nCol];
            Clear();
        }

        //+++++++++++++++++++++++++++++++++++
        // Festlegung der Translations- 
        //    und Rotationsmatrizen
        public static CL_aldenorMatrix Translation_3D(Point3D clTranslationVektor)
        {
            // Puts the vector into column 3 on top of the identity, so T·(x,y,z,1) = (x+tx, y+ty,
            // z+tz, 1); translating (1,2,3) by (10,0,−1) gives (11,2,2).
            double dTranslationX;
            double dTranslationY;
            double dTranslationZ;
            CL_aldenorMatrix clTranslationMatrix;

            dTranslationX = clTranslationVektor.X;
            dTranslationY = clTranslationVektor.Y;
            dTranslationZ = clTranslationVektor.Z;
            clTranslationMatrix = new CL_aldenorMatrix(4, 4);
            clTranslationMatrix[0, 3] = dTranslationX;
            clTranslationMatrix[1, 3] = dTranslationY;
            clTranslationMatrix[2, 3] = dTranslationZ;
            return clTranslationMatrix;
        }

        /// <summary>
        /// Right-hand rotation about +X acting on column vectors: with π/2 the point (0,1,0) maps
        /// to (0,0,1). Row and column 3 stay as in the identity, so no translation is introduced.
        /// </summary>
        public static CL_aldenorMatrix RotationX_3D(double dRotationRadiant)
        {
            CL_aldenorMatrix clRotationXMatrix;

            clRotationXMatrix = new CL_aldenorMatrix(4, 4);
            clRotationXMatrix[0, 0] = 1.0;
            clRotationXMatrix[3, 3] = 1.0;
            clRotationXMatrix[1, 1] = Math.Cos(dRotationRadiant);
            clRotationXMatrix[1, 2] = -Math.Sin(dRotationRadiant);
            clRotationXMatrix[2, 1] = Math.Sin(dRotationRadiant);
            clRotationXMatrix[2, 2] = Math.Cos(dRotationRadiant);
            return clRotationXMatrix;
        }

        /// <summary>
        /// The sine signs are placed so that π/2 maps (0,0,1) to (1,0,0), which is the right-hand
        /// rotation about +Y.
        /// </summary>
        public static CL_aldenorMatrix RotationY_3D(double dRotationRadiant)
        {
            CL_aldenorMatrix clRotationYMatrix;

            clRotationYMatrix = new CL_aldenorMatrix(4, 4);
            clRotationYMatrix[1, 1] = 1.0;
            clRotationYMatrix[3, 3] = 1.0;
            clRotationYMatrix[0, 0] = Math.Cos(dRotationRadiant);
            clRotationYMatrix[0, 2] = Math.Sin(dRotationRadiant);
            clRotationYMatrix[2, 0] = -Math.Sin(dRotationRadiant);
            clRotationYMatrix[2, 2] = Math.Cos(dRotationRadiant);
            return clRotationYMatrix;
        }

        /// <summary>
        /// Right-hand rotation about +Z: π/2 maps (1,0,0) to (0,1,0).
        /// </summary>
        public static CL_aldenorMatrix RotationZ_3D(double dRotationRadiant)
        {
            CL_aldenorMatrix clRotationZMatrix;

            clRotationZMatrix = new CL_aldenorMatrix(4, 4);
            clRotationZMatrix[2, 2] = 1.0;
            clRotationZMatrix[3, 3] = 1.0;
            clRotationZMatrix[0, 0] = Math.Cos(dRotationRadiant);
            clRotationZMatrix[0, 1] = -Math.Sin(dRotationRadiant);
            clRotationZMatrix[1, 0] = Math.Sin(dRotationRadiant);
            clRotationZMatrix[1, 1] = Math.Cos(dRotationRadiant);
            return clRotationZMatrix;
        }

        /// <summary>
        /// Rotates by dRotationRadiant about the line through clPoint1 and clPoint2 by conjugation.
        /// The result is T(P1)·Rz(φ)·Ry(−ω)·Rx(angle)·Ry(ω)·Rz(−φ)·T(−P1), where each Multiply puts
        /// the new factor on the left so that it acts later on a point. If φ is the
        /// counterclockwise angle of the axis's horizontal direction from +X, Rz(−φ) turns the axis
        /// into the XZ plane, and Ry(ω) then lays it on +X, so the actual turn happens about X.
        /// </summary>
        public static CL_aldenorMatrix RotationLine_3D(Point3D clPoint1, Point3D clPoint2, double dRotationRadiant)
        {

            Point3D clPArbeit = new Point3D(clPoint1);
            double dAzimuth = aldenorGeo.Richtungswinkel(clPoint1, clPoint2);
            // φ comes from the azimuth through aldenorGeo.RichtWklGon2MathCCRad; its sign and zero
            // direction have to agree with RotationZ_3D for the axis to land in the XZ plane.
            double dPhi = aldenorGeo.RichtWklGon2MathCCRad(dAzimuth);
            // ω is the elevation of P1→P2: the asin of the height difference over the 3D distance,
            // in [−π/2, π/2]. For coincident points the quotient is 0/0 and ω becomes NaN.
            double dOmega = Math.Asin((clPoint2.Z - clPoint1.Z) / clPoint1.Distance3D(clPoint2));
            // clPArbeit, started from clPoint1, is divided by −1 so that the first translation
            // moves clPoint1 to the origin.
            clPArbeit.Divide(-1.0);
            CL_aldenorMatrix tmp;
            CL_aldenorMatrix clMtrTranslation = CL_aldenorMatrix.Translation_3D(clPArbeit);
            CL_aldenorMatrix clMtrRotationZ = CL_aldenorMatrix.RotationZ_3D(-dPhi);
            CL_aldenorMatrix clMtrRotationY = CL_aldenorMatrix.RotationY_3D(dOmega);
            CL_aldenorMatrix clMtrRotationX = CL_aldenorMatrix.RotationX_3D(dRotationRadiant);
            CL_aldenorMatrix clTranslationMatrix;
            tmp = clMtrRotationZ.Multiply(clMtrTranslation);
            clTranslationMatrix = clMtrRotationY.Multiply(tmp);
            clTranslationMatrix = clMtrRotationX.Multiply(clTranslationMatrix);
            // The variables are reused for the inverse steps: Ry(−ω), Rz(φ) and T(P1) undo the
            // alignment in reverse order, which returns points on the axis to where they were.
            clMtrRotationY = CL_aldenorMatrix.RotationY_3D(-dOmega);
            clMtrRotationZ = CL_aldenorMatrix.RotationZ_3D(dPhi);
            clMtrTranslation = CL_aldenorMatrix.Translation_3D(clPoint1);
            clTranslationMatrix = clMtrRotationY.Multiply(clTranslationMatrix);
            clTranslationMatrix = clMtrRotationZ.Multiply(clTranslationMatrix);
            clTranslationMatrix = clMtrTranslation.Multiply(clTranslationMatrix);
            return clTranslationMatrix;
        }

        /// <summary>
        /// Builds the axis rotation directly from Rodrigues' formula R = cos·I + (1−cos)·u·uᵀ +
        /// sin·[u]×, with u the unit vector from clPoint1 to clPoint2, and then wraps it as
        /// T(P1)·R·T(−P1). For u = (1,0,0) the 3×3 block equals RotationX_3D's, so the sense is the
        /// right-hand rule about u.
        /// </summary>
        public static CL_aldenorMatrix RotationLine_3D_2(Point3D clPoint1, Point3D clPoint2, double dRotationRadiant)
        {
            Point3D clLength = new Point3D(clPoint1);
            Point3D clPointAxis = new Point3D(clPoint2);
            clPointAxis.Sub(clPoint1);
            // Dividing by the P1–P2 distance normalizes the axis; the formula is a rotation only
            // for a unit axis, and coincident points give a zero divisor.
            clPointAxis.Divide(clPoint1.Distance3D(clPoint2));

            CL_aldenorMatrix tmp;
            CL_aldenorMatrix rotationMatrix = new CL_aldenorMatrix(4, 4);
            double xx = clPointAxis.X * clPointAxis.X;
            double yy = clPointAxis.Y * clPointAxis.Y;
            double zz = clPointAxis.Z * clPointAxis.Z;
            // cosine_beta holds 1 − cos(angle), the factor of the u·uᵀ part; the diagonal entries
            // use the equivalent form u_i² + (1 − u_i²)·cos.
            double cosine_beta = 1.0d - Math.Cos(dRotationRadiant);
            rotationMatrix[0, 0] = xx + (1 - xx) * Math.Cos(dRotationRadiant);
            rotationMatrix[0, 1] = clPointAxis.X * clPointAxis.Y * cosine_beta - clPointAxis.Z * Math.Sin(dRotationRadiant);
            rotationMatrix[0, 2] = clPointAxis.X * clPointAxis.Z * cosine_beta + clPointAxis.Y * Math.Sin(dRotationRadiant);
            rotationMatrix[1, 0] = clPointAxis.X * clPointAxis.Y * cosine_beta + clPointAxis.Z * Math.Sin(dRotationRadiant);
            rotationMatrix[1, 1] = yy + (1 - yy) * Math.Cos(dRotationRadiant);
            rotationMatrix[1, 2] = clPointAxis.Y * clPointAxis.Z * cosine_beta - clPointAxis.X * Math.Sin(dRotationRadiant);
            rotationMatrix[2, 0] = clPointAxis.X * clPointAxis.Z * cosine_beta - clPointAxis.Y * Math.Sin(dRotationRadiant);
            rotationMatrix[2, 1] = clPointAxis.Y * clPointAxis.Z * cosine_beta + clPointAxis.X * Math.Sin(dRotationRadiant);
            rotationMatrix[2, 2] = zz + (1 - zz) * Math.Cos(dRotationRadiant);
            rotationMatrix[3, 3] = 1.0;

            // T(P1) on the left and T(−P1) on the right move P1 to the origin, rotate, and move it
            // back, so points on the axis stay fixed.
            tmp = CL_aldenorMatrix.Translation_3D(clLength);
            rotationMatrix = tmp.Multiply(rotationMatrix);
            // clLength is divided by −1 only after the first Translation_3D call has read its
            // coordinates, so the second call gets the opposite offset.
            clLength.Divide(-1.0);
            tmp = CL_aldenorMatrix.Translation_3D(clLength);
            rotationMatrix = rotationMatrix.Multiply(tmp);
            return rotationMatrix;
        }

        /// <summary>
        /// Premultiplies, so this becomes Rx·this: the rotation about the world X axis through the
        /// origin acts after whatever this already does to a point. Only 4×4 matrices are accepted.
        /// </summary>
        public void RotateXMatrix(double dRotationRadiant)
        {
            CL_aldenorMatrix clRotationXMatrix;

            if ((this.m_nCol != 4) || (this.m_nRow != 4))
                throw (new System.Exception("RotateXMatrix: no 4*4 Matrix given"));
            clRotationXMatrix = aldenor.Matrix.CL_aldenorMatrix.RotationX_3D(dRotationRadiant);
            // Multiply returns a new matrix; CopyFrom writes it back into this object, so existing
            // references to this see the change.
            clRotationXMatrix = clRotationXMatrix.Multiply(this);
            this.CopyFrom(clRotationXMatrix);
            return;
        }

        /// <summary>
        /// Same premultiplying pattern as RotateXMatrix, using the Y rotation.
        /// </summary>
        public void RotateYMatrix(double dRotationRadiant)
        {
            CL_aldenorMatrix clRotationYMatrix;
            if ((this.m_nCol != 4) || (this.m_nRow != 4))
                throw (new System.Exception("RotateYMatrix: no 4*4 Matrix given"));
            clRotationYMatrix = aldenor.Matrix.CL_aldenorMatrix.RotationY_3D(dRotationRadiant);
            clRotationYMatrix = clRotationYMatrix.Multiply(this);
            this.CopyFrom(clRotationYMatrix);
            return;
        }

        /// <summary>
        /// Same premultiplying pattern as RotateXMatrix, using the Z rotation.
        /// </summary>
        public void RotateZMatrix(double dRotationRadiant)
        {
            CL_aldenorMatrix clRotationZMatrix;
            if ((this.m_nCol != 4) || (this.m_nRow != 4))
                throw (new System.Exception("RotateZMatrix: no 4*4 Matrix given"));
            clRotationZMatrix = aldenor.Matrix.CL_aldenorMatrix.RotationZ_3D(dRotationRadiant);
            clRotationZMatrix = clRotationZMatrix.Multiply(this);
            this.CopyFrom(clRotationZMatrix);
            return;
        }

        // ohne Rotation
        public void TranslateMatrix(double dX, double dY, double dZ)
        {
            if ((m_nCol != 4) || (m_nRow != 4))
                throw (new System.Exception("TranslateMatrix: no 4*4 Matrix given"));
            // Adding to column 3 equals premultiplying by Translation_3D only while the last row
            // is (0,0,0,1), as it is for products of the builders above. For example, column 3
            // (5,0,0) with dX = 2 becomes (7,0,0).
            m_A[0, 3] += dX;
            m_A[1, 3] += dY;
            m_A[2, 3] += dZ;
            return;
        }

        // ohne Rotation
        public void TranslateMatrix(Point3D clPunkt)
        {
            if ((m_nCol != 4) || (m_nRow != 4))
                throw (new System.Exception("TranslateMatrix: no 4*4 Matrix given"));
            // Same as the numeric overload, with the offset taken from the point's coordinates.
            m_A[0, 3] += clPunkt.X;
            m_A[1, 3] += clPunkt.Y;
            m_A[2, 3] += clPunkt.Z;
            return;
        }

        /// <summary>
        /// Computes the first three rows of M·(x,y,z,1). The vector is multiplied with w = 0 so
        /// column 3 contributes nothing, and column 3 is then added once. Row 3 is never used, so
        /// there is no perspective division. The input is read into Px before clResult is written,
        /// so clPunkt and clResult may be the same object.
        /// </summary>
        public void TransformPt(Point3D clPunkt, Point3D clResult)
        {
            if ((m_nCol != 4) || (m_nRow != 4))
                throw (new System.Exception("TransformPt: no 4*4 Matrix given"));
            double[] Px = new double[m_nRow];
            double[] Py = new double[m_nRow];

            Px[0] = clPunkt.X;
            Px[1] = clPunkt.Y;
            Px[2] = clPunkt.Z;
            Px[3] = 0.0;

            // Multiply(double[]) returns a new array that replaces the one allocated above; its
            // length check passes because Px has four entries and m_nCol is 4.
            Py = Multiply(Px);

            clResult.X = Py[0] + m_A[0, 3];
            clResult.Y = Py[1] + m_A[1, 3];
            clResult.Z = Py[2] + m_A[2, 3];
            return;
        }

        /// <summary>
        /// Writes the result into a new Point3D and rebinds the caller's variable to it; other
        /// references to the old point keep the old coordinates.
        /// </summary>
        public void TransformRefPt(ref Point3D clPunkt)
        {
            if ((m_nCol != 4) || (m_nRow != 4))
                throw (new System.Exception("TransformPt: no 4*4 Matrix given"));
            Point3D clDummy = new Point3D();
            TransformPt(clPunkt, clDummy);
            clPunkt = clDummy;
            return;
        }

        /// <summary>
        /// Computes into a scratch point and then passes it to clPunkt.Set, so the same object is
        /// updated instead of being rebound as in TransformRefPt.
        /// </summary>
        public void Transform(Point3D clPunkt)
        {
            if ((m_nCol != 4) || (m_nRow != 4))
                throw (new System.Exception("Transform: no 4*4 Matrix given"));
            Point3D clDummy = new Point3D();
            TransformPt(clPunkt, clDummy);
            clPunkt.Set(clDummy);
            return;
        }

        /// <summary>
        /// Each element is handed to Transform(Point3D) in turn; the list's length and order stay
        /// unchanged.
        /// </summary>
        public void Transform(List<Point3D> clPunkte)
        {
            if ((m_nCol != 4) || (m_nRow != 4))
                throw (new System.Exception("Transform: no 4*4 Matrix given"));
            for (int i = 0; i < clPunkte.Count; i++)
            {
                Transform(clPunkte[i]);
            }
            return;
        }

        // Indexor
        public double this[int nRow, int nCol]
        {
            // There is no bounds check here; an out-of-range index raises the array's
            // IndexOutOfRangeException.
            get { return m_A[nRow, nCol]; }
            set { m_A[nRow, nCol] = value; }
        }

        // Methoden
        public void Clear()
        {
            // Resets to the identity pattern, not to zero: every entry becomes 0, and [i,i] then
            // becomes 1 wherever i is a valid column. A 2×3 matrix becomes [[1,0,0],[0,1,0]], and
            // a 3×2 matrix gets ones at [0,0] and [1,1] and a zero third row.
            for (int i = 0; i < m_nRow; i++)
            {
                for (int j = 0; j < m_nCol; j++)
                {
                    m_A[i, j] = 0.0;
                }
                if (i < m_nCol)
                    m_A[i, i] = 1.0;
            }
        }

        /// <summary>
        /// Flattens row by row: [[a,b],[c,d]] gives {a,b,c,d}, so entry [r,c] lands at index
        /// r·m_nCol + c.
        /// </summary>
        public double[] ToArray()
        {
            double[] Result;

            Result = new double[m_nRow * m_nCol];
            int n = 0;
            for (int r = 0; r < m_nRow; r++)
            {
                for (int c = 0; c < m_nCol; c++)
                {
                    Result[n++] = m_A[r, c];
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns a matrix of the same size with its own storage, so later changes to either one
        /// do not affect the other.
        /// </summary>
        public CL_aldenorMatrix Copy()
        {
            CL_aldenorMatrix Result = new CL_aldenorMatrix(m_nRow, m_nCol);
            for (int r = 0; r < m_nRow; r++)
                for (int c = 0; c < m_nCol; c++)
                    Result[r, c] = this[r, c];
            return Result;
        }

        /// <summary>
        /// Takes clMtrB's size when it differs, reallocating m_A, and then copies every entry;
        /// afterwards this and clMtrB share no storage.
        /// </summary>
        public void CopyFrom(CL_aldenorMatrix clMtrB)
        {
            if ((m_nRow != clMtrB.m_nRow) || (m_nCol != clMtrB.m_nCol))
            {
                this.m_nRow = clMtrB.m_nRow;
                this.m_nCol = clMtrB.m_nCol;
                this.m_A = new double[m_nRow, m_nCol];
            }
            for (int r = 0; r < m_nRow; r++)
                for (int c = 0; c < m_nCol; c++)
                    this[r, c] = clMtrB[r, c];
        }

        /// <summary>
        /// Writes this matrix into the caller's array and returns that same array; clMtrB needs at
        /// least m_nRow rows and m_nCol columns, or the array access throws.
        /// </summary>
        public double[,] Copy(double[,] clMtrB)
        {
            for (int r = 0; r < m_nRow; r++)
                for (int c = 0; c < m_nCol; c++)
                    clMtrB[r, c] = this[r, c];
            return clMtrB;
        }

        /// <summary>
        /// Writes a text table to csFilename. A header lists the column numbers from 1, and then
        /// each row gets one line that starts with its 1-based number as three digits, followed by
        /// each value right-aligned in 20 characters with 8 decimals. An exception while formatting
        /// or writing is shown in a MessageBox and returns false, and the file is closed either
        /// way. Exceptions from opening the file occur before the try block and reach the caller.
        /// </summary>
        public bool Dump(string csFilename)
        {
            System.IO.StreamWriter swObject = new System.IO.StreamWriter(csFilename);
            if (swObject == null)
                return false;
            try
            {
                string szTeilZeile = string.Empty;
                System.Globalization.CultureInfo culture =
                    new System.Globalization.CultureInfo("en-US");
                szTeilZeile = string.Format("   ");
                for (int c = 0; c < this.m_nCol; c++)
                    szTeilZeile = string.Format("{0}  {1,20:D}",
                        szTeilZeile, c + 1);
                swObject.WriteLine(szTeilZeile);
                for (int r = 0; r < this.m_nRow; r++)
                {
                    szTeilZeile = string.Format("{0:D3}", r + 1);
                    for (int c = 0; c < this.m_nCol; c++)
                        szTeilZeile = string.Format("{0}  {1,20:F8}",
                            szTeilZeile, this[r, c]);
                    swObject.WriteLine(szTeilZeile);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                swObject.Close();
            }
            return true;
        }

        /// <summary>
        /// Returns a new matrix with every entry multiplied by dScale; this matrix is left
        /// unchanged.
        /// </summary>
        public CL_aldenorMatrix Scale(double dScale)

        {
            CL_aldenorMatrix Result = new CL_aldenorMatrix(m_nRow, m_nCol);
            for (int r = 0; r < m_nRow; r++)
                for (int c = 0; c < m_nCol; c++)
                    Result[r, c] = this[r, c] * dScale;
            return Result;
        }

        /// <summary>
        /// For a square matrix, sums the diagonal; the 4×4 identity gives 4.
        /// </summary>
        public double Trace()
        {
            double Result = 0.0;

            if (this.m_nRow != this.m_nCol)
                return m_nRow;
            for (int r = 0; r < this.m_nRow; r++)
            {
                Result += this.m_A[r, r];
            }
            return Result;
        }

        /// <summary>
        /// New m_nCol×m_nRow matrix with [c,r] = this[r,c]; a 2×3 input gives a 3×2 result.
        /// </summary>
        public CL_aldenorMatrix Transpose()
        {
            CL_aldenorMatrix Result = new CL_aldenorMatrix(m_nCol, m_nRow);
            for (int r = 0; r < m_nRow; r++)
                for (int c = 0; c < m_nCol; c++)
                    Result[c, r] = this[r, c];
            return Result;
        }

        /// <summary>
        /// Element-wise sum into a new matrix of this size; only this matrix's counts drive the
        /// loops, so clMtrB must be at least as large.
        /// </summary>
        public CL_aldenorMatrix Add(CL_aldenorMatrix clMtrB)
        {
            CL_aldenorMatrix Result = new CL_aldenorMatrix(m_nRow, m_nCol);
            for (int r = 0; r < m_nRow; r++)
                for (int c = 0; c < m_nCol; c++)
                    Result[r, c] = m_A[r, c] + clMtrB[r, c];
            return Result;
        }

        /// <summary>
        /// Element-wise this − clMtrB, with the same size rule as Add.
        /// </summary>
        public CL_aldenorMatrix Subtract(CL_aldenorMatrix clMtrB)
        {
            CL_aldenorMatrix Result = new CL_aldenorMatrix(m_nRow, m_nCol);
            for (int r = 0; r < m_nRow; r++)
                for (int c = 0; c < m_nCol; c++)
                    Result[r, c] = m_A[r, c] - clMtrB[r, c];
            return Result;
        }

        /// <summary>
        /// Product this·clMtrB; returns null when this matrix's column count differs from clMtrB's
        /// row count, so chained products need matching inner sizes at every step.
        /// </summary>
        public CL_aldenorMatrix Multiply(CL_aldenorMatrix clMtrB)
        {
            if (m_nCol != clMtrB.m_nRow)
                return null;
            CL_aldenorMatrix Result = new CL_aldenorMatrix(m_nRow, clMtrB.m_nCol);
            for (int r = 0; r < m_nRow; r++)
            {
                for (int c = 0; c < clMtrB.m_nCol; c++)
                {
                    // This reset is needed because the constructor leaves ones on Result's
                    // diagonal; without it the product would gain an extra identity.
                    Result[r, c] = 0.0;
                    for (int k = 0; k < m_nCol; k++)
                        Result[r, c] += m_A[r, k] * clMtrB[k, c];
                }
            }
            return Result;
        }

        /// <summary>
        /// Matrix times column vector: result[r] = Σ_c A[r,c]·v[c], of length m_nRow; returns null
        /// when the vector length differs from m_nCol.
        /// </summary>
        public double[] Multiply(double[] dVecB)
        {
            if (m_nCol != dVecB.GetLength(0))
                return null;
            double[] dMultResult = new double[m_nRow];

            for (int r = 0; r < m_nRow; r++)
            {
                dMultResult[r] = 0.0;
                for (int c = 0; c < m_nCol; c++)
                {
                    dMultResult[r] += m_A[r, c] * dVecB[c];
                }
            }
            return dMultResult;
        }

        /// <summary>
        /// For a 3×3 matrix, returns M·(x,y,z) as a new point built from the result array.
        /// </summary>
        public Point3D Multiply(Point3D dPoint)
        {
            if (m_nCol != 3)
                return null;
            double[] dVecB = new double[m_nRow];
            dVecB[0] = dPoint.X;
            dVecB[1] = dPoint.Y;
            dVecB[2] = dPoint.Z;
            Point3D Qq = new Point3D(Multiply(dVecB));
            return Qq;
        }


        /// <summary>
        /// Row vector times matrix, vᵀ·M, which equals Mᵀ·v: result[c] = Σ_r A[r,c]·v[r], of length
        /// m_nCol; returns null when the vector length differs from m_nRow.
        /// </summary>
        public double[] MultiplyLeft(double[] dVecB)
        {
            if (m_nRow != dVecB.GetLength(0))
                return null;
            double[] dMultResult = new double[m_nCol];

            for (int c = 0; c < m_nCol; c++)
            {
                dMultResult[c] = 0.0;
                for (int r = 0; r < m_nRow; r++)
                {
                    dMultResult[c] += m_A[r, c] * dVecB[r];
                }
            }
            return dMultResult;
        }

        /// <summary>
        /// For a 3×3 matrix, returns (x,y,z)·M as a new point.
        /// </summary>
        public Point3D MultiplyLeft(Point3D dPoint)
        {
            if (m_nRow != 3)
                return null;
            double[] dVecB = new double[m_nRow];
            dVecB[0] = dPoint.X;
            dVecB[1] = dPoint.Y;
            dVecB[2] = dPoint.Z;
            Point3D dPointResult = new Point3D(MultiplyLeft(dVecB));
            return dPointResult;
        }

        // berechnet die Determinante
        public double Determinat22()
        {
            if ((m_nCol != 2) && (m_nRow != 2))
                return System.Double.NaN;
            // Computes a·d − b·c of the top-left 2×2 block; [[1,2],[3,4]] gives 1·4 − 2·3 = −2.
            double Det = m_A[0, 0] * m_A[1, 1] - m_A[0, 1] * m_A[1, 0];
            return Det;
        }

        public double Determinat33()
        {
            if ((m_nCol != 3) && (m_nRow != 3))
                return System.Double.NaN;
            // Rule of Sarrus: three products along the down-right diagonals minus three along the
            // wrapped up-right ones; diag(2,3,4) gives 24.
            double Det = m_A[0, 0] * m_A[1, 1] * m_A[2, 2]
                + m_A[0, 1] * m_A[1, 2] * m_A[2, 0]
                + m_A[0, 2] * m_A[1, 0] * m_A[2, 1]
                - m_A[2, 0] * m_A[1, 1] * m_A[0, 2]
                - m_A[2, 1] * m_A[1, 2] * m_A[0, 0]
                - m_A[2, 2] * m_A[1, 0] * m_A[0, 1];
            return Det;
        }

        /// <summary>
        /// Inverts this matrix into clMtrInv by Gauss-Jordan exchange steps with complete pivoting,
        /// then reports s and cond. Only m_nRow is used as the size, so clMtrInv must be at least
        /// m_nRow×m_nRow; this matrix is only read. Returns 1 for an empty matrix and 0 on success.
        /// It returns 3 when no remaining entry reaches mach_eps in magnitude, and clMtrInv then
        /// holds a partial result.
        /// </summary>
        public int Pivot(CL_aldenorMatrix clMtrInv, ref double s, ref double cond)
        {
            // prow[r] records the column pivoted in row r, and pcol[c] records the row pivoted in
            // column c; −1 marks rows and columns not yet used.
            int[] prow = new int[m_nRow];
            int[] pcol = new int[m_nRow];
            int i, j, k, row = 0, col = 0;
            double pv, save;
            double big, hold, normr, colsum, normA, normInv;
            if (m_nRow < 1)
                return 1;
            for (i = 0; i < m_nRow; i++)
            {
                pcol[i] = prow[i] = (-1);
                for (j = 0; j < m_nRow; j++)
                    clMtrInv.m_A[i, j] = m_A[i, j];
            }

            for (i = 0; i < m_nRow; i++)
            {
                // The largest-magnitude entry over all unused rows and columns becomes the pivot,
                // which keeps the multipliers at most 1 in magnitude.
                big = 0.0;
                for (j = 0; j < m_nRow; j++)
                {
                    if (prow[j] == -1)
                        for (k = 0; k < m_nRow; k++)
                        {
                            if (pcol[k] == -1)
                                if (Math.Abs(big) < Math.Abs(clMtrInv.m_A[j, k]))
                                {
                                    big = clMtrInv.m_A[j, k];
                                    row = j;
                                    col = k;
                                }
                        }
                }
                // The threshold is the absolute value 2^−52 from mach_eps and is not scaled by the
                // size of the entries.
                if (Math.Abs(big) < aldenor.Matrix.CL_aldenorMatrix.mach_eps())
                {
                    return 3;
                }

                prow[row] = col;
                pcol[col] = row;
                pv = 1.0d / big;
                // Exchange step on every other row: row j loses save times the pivot row, which
                // zeroes its entry in column col, and that slot then stores save = a[j,col]/pivot.
                // For [[1,2],[3,4]] the first pivot is 4 at (1,1), and row 0 becomes (1 − 3·0.5,
                // 0.5) = (−0.5, 0.5).
                for (j = 0; j < m_nRow; j++)
                {
                    if (j != row)
                    {
                        save = clMtrInv.m_A[j, col] * pv;
                        for (k = 0; k < m_nRow; k++)
                            clMtrInv.m_A[j, k] -= clMtrInv.m_A[row, k] * save;
                        clMtrInv.m_A[j, col] = save;
                    }
                }

                // The pivot row is scaled by −1/pivot and the pivot slot set to 1/pivot.
                // Continuing the example, the second pivot −0.5 at (0,0) leads to
                // [[−2,1],[1.5,−0.5]], which is the inverse; no reordering is needed because both
                // pivots lay on the diagonal.
                for (k = 0; k < m_nRow; k++)
                    clMtrInv.m_A[row, k] *= -pv;
                clMtrInv.m_A[row, col] = pv;
            }

            //*** reorder the rows and cols of A and B to bring them back to their correct ordering

            for (i = 0; i < m_nRow; i++)
            {
                // Pivots taken off the diagonal leave clMtrInv permuted. Rows are swapped by prow
                // and columns by pcol, with both arrays updated so that later searches see the
                // swaps.
                for (j = i; j < m_nRow; j++)
                    if (prow[j] == i)
                        break;
                if (j != i)
                {
                    for (k = 0; k < m_nRow; k++)
                    {
                        save = clMtrInv.m_A[i, k];
                        clMtrInv.m_A[i, k] = clMtrInv.m_A[j, k];
                        clMtrInv.m_A[j, k] = save;
                    }
                    prow[j] = prow[i];
                    prow[i] = i;
                }
                for (j = i; j < m_nRow; j++)
                    if (pcol[j] == i)
                        break;
                if (j != i)
                {
                    for (k = 0; k < m_nRow; k++)
                    {
                        save = clMtrInv.m_A[k, i];
                        clMtrInv.m_A[k, i] = clMtrInv.m_A[k, j];
                        clMtrInv.m_A[k, j] = save;
                    }
                    pcol[j] = pcol[i];
                    pcol[i] = i;
                }
            }

            //*** end of reordering
            //*** calculate s and cond

            normA = normInv = s = 0.0;
            // s sums |(A·Inv)[i,j]| over all entries and then subtracts n; for an exact inverse
            // the product is the identity and s is 0. cond multiplies the largest absolute row
            // sums of A and of the inverse, which is the infinity-norm condition number; its value
            // is final after the last row.
            for (i = 0; i < m_nRow; i++)
            {
                hold = normr = 0.0;
                for (j = 0; j < m_nRow; j++)
                {
                    colsum = 0.0;
                    for (k = 0; k < m_nRow; k++)
                        colsum += m_A[i, k] * clMtrInv.m_A[k, j];
                    s += Math.Abs(colsum);
                    hold += Math.Abs(m_A[i, j]);
                    normr += Math.Abs(clMtrInv.m_A[i, j]);
                }
                normA = Math.Max(hold, normA);
                normInv = Math.Max(normr, normInv);
                cond = normA * normInv;
            }
            s -= m_nRow;

            return 0;
        }

        /// <summary>
        /// Works in place on the packed triangular array a, which must hold at least (n+1)(n+2)/2
        /// entries; m1 is that count, so for n = 2 each pass reads its pivot at a[5]. Each of the n
        /// passes copies the n entries just before the pivot into z, which needs at least n
        /// entries, and rewrites the updated entries at higher indices. It then stores −1/pivot in
        /// a[0]. Returns the 1-based pass whose pivot is below 1e−10 in magnitude, or 0 after all
        /// passes.
        /// </summary>
        public static int INVQAD(double[] a, int n, double[] z)
        //   ==================================================================
        //   INVERSE and SOLUTION OF QUADRATIC EQUATION
        {
            int i, j, k;
            int l, m, m1, m2;
            double h, p;
            //     
            m1 = ((n + 1) * (n + 2)) / 2;
            for (i = 1; i <= n; i++)
            {

                m2 = m1 - n;
                m = m2 - 1;
                if (Math.Abs(a[m1 - 1]) < 0.0000000001)
                    return i;
                h = -1.0 / a[m1 - 1];
                for (k = 1; k <= n; k++)
                    z[k - 1] = a[m + k - 1];
                for (j = n; j >= 1; j--)
                {
                    m -= j;
                    p = z[j - 1] * h;
                    for (k = j; k >= 1; k--)
                        a[m2 + k - 1] = a[m + k - 1] + (p * z[k - 1]);
                    a[m2 - 1] = -p;
                    m2 -= j;
                }
                a[0] = h;
            }
            return 0;
        }

        /// <summary>
        /// Cyclic threshold Jacobi on a symmetric n×n matrix packed by columns of its upper
        /// triangle: 1-based entry (i,j) with i ≤ j sits at (i−1) + j(j−1)/2, so for n = 3 the
        /// order is a11, a12, a22, a13, a23, a33. Rotations drive the off-diagonal entries toward
        /// zero, leaving the diagonal positions near the eigenvalues. With mv = 0, R (n·n entries)
        /// starts as the identity and collects the rotations, with column j stored from R[n·(j−1)].
        /// Any other mv leaves R untouched.
        /// </summary>
        public static void Eigenwert_Vektor(double[] A, double[] R, int n, int mv)
        //  EIGENVALUE DETERMINATION OF A REAL SQUARE, EIGENPROBLEM
        //  ACCORDING TO THE JACOBI METHOD
        {
            int i, j, k, l, m, m1, m2, m3, m4, m5, m6, m7, m8, m9, m10, itr;
            double p, q, h, g, s, c, d, cc, sc;
            double epss = 0.000000000001;

            if (mv == 0)
            {
                m = -n;

                for (j = 0; j < n; j++)
                {
                    m += n;
                    for (i = 0; i < n; i++)
                    {
                        l = m + i;
                        if (i == j)
                            R[l] = 1.0;
                        else
                            R[l] = 0.0;
                    }
                }
            }

            // h first collects the squared off-diagonal entries; √(2h) is then the Frobenius norm
            // of the off-diagonal part, counting each pair twice. A matrix that is already
            // diagonal skips every rotation.
            h = 0.0;

            for (i = 1; i < n; i++)
            {
                for (j = (i + 1); j <= n; j++)
                {
                    k = (((i - 1) + ((j * j - j) / 2)));
                    h += A[k] * A[k];
                }
            }

            if (h > 00.0000000)
            {

                h = Math.Sqrt(2.0 * h);
                // g is the final threshold, 1e−12/n times that norm. d starts at the norm and is
                // divided by n before each series of sweeps, so with n = 4 and a norm of 8 the
                // thresholds run 2, 0.5, 0.125, … until d is no longer above g.
                g = ((epss) / ((double)n)) * (h);
                d = h;

                do
                {
                    d /= ((double)n);

                    // Sweeps repeat at the same threshold until a full sweep rotates nothing and
                    // itr stays 0.
                    do
                    {
                        itr = 0;

                        for (j = 1; j < n; j++)
                        {
                            for (k = (j + 1); k <= n; k++)
                            {
                                // m7 and m6 are the start offsets of columns k and j, so m5
                                // addresses entry (j,k), m4 the diagonal (j,j), and m3 the
                                // diagonal (k,k).
                                m7 = (((k * k - k) / 2));
                                m6 = ((j * j - j) / 2);
                                m5 = (j + m7) - 1;

                                if (Math.Abs(A[m5]) >= d)
                                {
                                    itr = 1;
                                    m4 = (j + m6) - 1;
                                    m3 = (k + m7) - 1;
                                    h = 0.5 * ((A[m4]) - (A[m3]));
                                    // s and c are the sine and cosine of the angle that zeroes
                                    // entry (j,k); p comes from that entry's ratio to half the
                                    // diagonal gap, with its sign set by the gap.
                                    p = -A[m5] / Math.Sqrt(A[m5] * A[m5] + h * h);

                                    if (h < 0)
                                        p = -p;

                                    s = p / Math.Sqrt(2.0 * (1.0 + Math.Sqrt(1.0 - p * p)));

                                    q = s * s;
                                    c = Math.Sqrt(1.0 - q);
                                    cc = c * c;
                                    sc = s * c;
                                    m9 = n * (j - 1);
                                    m8 = n * (k - 1);

                                    for (i = 1; i <= n; i++)
                                    {
                                        m10 = (((i * i - i) / 2));

                                        // For every other index i, the entries (i,j) and (i,k) are
                                        // rotated; m1 and m2 take the packed position with the
                                        // larger index as the column, because only the upper
                                        // triangle is stored.
                                        if ((i != j) && (i != k))
                                        {
                                            if (i < k)
                                                m1 = i + m7 - 1;
                                            else
                                                m1 = k + m10 - 1;

                                            if (i < j)
                                                m2 = i + m6 - 1;
                                            else
                                                m2 = j + m10 - 1;

                                            h = A[m2] * c - A[m1] * s;
                                            A[m1] = A[m2] * s + A[m1] * c;
                                            A[m2] = h;
                                        }

                                        // When eigenvectors are wanted, the same rotation is
                                        // applied to columns j and k of R.
                                        if (mv == 0)
                                        {
                                            m2 = m9 + i - 1;
                                            m1 = m8 + i - 1;
                                            h = R[m2] * c - R[m1] * s;
                                            R[m1] = R[m2] * s + R[m1] * c;
                                            R[m2] = h;
                                        }
                                    }

                                    // The (j,j), (k,k) and (j,k) entries are updated together from
                                    // their old values, which is why p and h hold the new
                                    // diagonals until A[m5] has been computed.
                                    h = 2.0 * A[m5] * sc;
                                    p = A[m4] * cc + A[m3] * q - h;
                                    h = A[m4] * q + A[m3] * cc + h;
                                    A[m5] = (A[m4] - A[m3]) * sc + A[m5] * (cc - q);
                                    A[m4] = p;
                                    A[m3] = h;
                                }
                            }
                        }
                    } while (itr == 1);

                } while (d > g);
            }
        }

        /// <summary>
        /// Halves a trial value until adding it to 1.0 no longer changes 1.0, then doubles it back;
        /// with IEEE double arithmetic the result is 2^−52, about 2.22e−16.
        /// </summary>
        public static double mach_eps()
        {
            if (!epsilon_schon_berechnet)
            {
                epsilon = 1.0;
                while (1.0 + epsilon > 1.0)
                    epsilon /= 2.0;
                epsilon *= 2.0;
                epsilon_schon_berechnet = true;
            }
            return (epsilon);
        }

        /// <summary>
        /// Square of mach_eps, about 4.9e−32; GausDet returns zero once its running product falls
        /// below this value.
        /// </summary>
        public static double epsquad()
        {
            if (!eps_quadschon_berechnet)
            {
                eps_quadschon_berechnet = true;
                save_mach_eps_quad = mach_eps() * mach_eps();
            }
            return (save_mach_eps_quad);
        }

        /// <summary>
        /// Computes 2^(MAX_EXP/2) by square-and-multiply starting from exp = 511. Each odd exp
        /// multiplies the result by the current power, the loop exits with exp = 1, save_maxroot at
        /// 2^255 and quad at 2^256, and the last multiplication gives 2^511. Any product of two
        /// values below it stays far from overflowing a double.
        /// </summary>
        public static double maxroot()
        {
            if (!maxroot_schon_berechnet)
            {
                ulong exp = (ulong)MAX_EXP / 2;
                double quad = 2;

                save_maxroot = 1.0;
                while (exp > 1)
                {
                    if ((exp % 2) != 0)
                        save_maxroot *= quad;
                    exp /= 2;
                    quad *= quad;
                }
                save_maxroot *= quad;
                maxroot_schon_berechnet = true;
            }
            return save_maxroot;
        }

        /// <summary>
        /// Returns |X| with the sign of Y; a zero Y, including −0.0, gives +|X|. SIGN(3, −0.5) is
        /// −3, and SIGN(−3, 2) is 3.
        /// </summary>
        public static double SIGN(double X, double Y)
        {
            return ((Y < 0.0) ? -Math.Abs(X) : Math.Abs(X));
        }


        /// <summary>
        /// Dispatches on mod. Mode 0 decomposes mat into lumat and perm and solves for x only if
        /// that succeeds; 1 only decomposes; 2 only solves, using lumat and perm from an earlier
        /// decomposition. Mode 3 or any other value returns 5, and n &lt; 1 returns 1. signd stays
        /// 0 unless Gaudec runs.
        /// </summary>
        public static int Gauss(int mod, int n, double[,] mat, double[,] lumat, int[] perm, double[] b, double[] x, out int signd)
        {
            int erg;
            signd = 0;
            if (n < 1)
                return 1;
            switch (mod)
            {
                case 0:
                    erg = Gaudec(n, mat, lumat, perm, out signd);
                    return (erg == 0) ? Gausol(n, lumat, perm, b, x) : erg;
                case 1:
                    return Gaudec(n, mat, lumat, perm, out signd);
                case 2:
                    return Gausol(n, lumat, perm, b, x);
                case 3: break;

            }
            return 5;
        }

        //###################################
        public static int Gaudec(int n, double[,] mat, double[,] lumat, int[] perm, out int signd)
        {
            // LU decomposition with scaled partial pivoting. On success lumat holds L below the
            // diagonal (its unit diagonal implied) and U on and above it, for the row-permuted
            // matrix whose row i is original row perm[i]; lumat may be the same array as mat.
            // signd is ±1 for an even or odd number of swaps and 0 on failure. Returns 1 for n < 1
            // or a null array, 3 for an all-zero row, 4 for a negligible scaled pivot, and 0
            // otherwise.
            int k, i, j;
            double maximum, hv, rk;

            double[] scale = null;
            signd = 0;
            if (n < 1)
                return 1;
            if (mat == null || lumat == null) return 1;

            if (perm == null) return 1;
            scale = new double[n];
            if (scale == null) return 2;

            if (lumat != mat)
                for (i = 0; i < n; i++)
                    for (j = 0; j < n; j++)
                        lumat[i, j] = mat[i, j];

            // Each row's scale is 1 over its largest absolute entry, so pivot candidates are
            // compared relative to their rows: the row (2, −8, 4) gets 0.125, and its column-0
            // candidate weighs 0.25.
            for (i = 0; i < n; i++)
            {
                perm[i] = i;
                maximum = 0;
                for (j = 0; j < n; j++)
                    if ((hv = Math.Abs(lumat[i, j])) > maximum)
                        maximum = hv;
                if (maximum == 0)
                {
                    scale = null;
                    return 3;
                }
                scale[i] = 1 / maximum;
            }
            signd = 1;

            for (k = 0; k < n; k++)
            {
                maximum = Math.Abs(lumat[k, k]) * scale[k];
                i = k;
                for (j = k + 1; j < n; j++)
                {
                    if ((hv = Math.Abs(lumat[j, k]) * scale[j]) > maximum)
                    {
                        maximum = hv;
                        i = j;
                    }
                }
                // The test uses the scaled value, so the pivot is judged relative to its row's
                // size rather than in absolute terms.
                if (maximum < mach_eps())
                {
                    signd = 0;
                    scale = null;
                    return 4;
                }
                // A swap flips signd, and perm and scale are swapped together with the rows, so
                // both stay tied to the row they describe.
                if (i != k)
                {
                    signd = -signd;
                    j = perm[i];
                    perm[i] = perm[k];
                    perm[k] = j;
                    rk = scale[i];
                    scale[i] = scale[k];
                    scale[k] = rk;
                    for (j = 0; j < n; j++)
                    {
                        rk = lumat[i, j];
                        lumat[i, j] = lumat[k, j];
                        lumat[k, j] = rk;
                    }
                }
                // Each multiplier lumat[j,k]/pivot is stored in place of the entry it eliminates,
                // which is how L ends up below the diagonal; rows whose entry is already zero are
                // skipped.
                for (j = k + 1; j < n; j++)
                {
                    if (lumat[j, k] == 0)
                        continue;
                    lumat[j, k] /= lumat[k, k];
                    rk = lumat[j, k];
                    for (i = k + 1; i < n; i++)
                        lumat[j, i] -= rk * lumat[k, i];
                }
            }
            scale = null;
            return 0;

        }

        /// <summary>
        /// Solves with a Gaudec result: forward substitution with the unit lower part on b
        /// reordered by perm, then back substitution with U. Returns 1 for n &lt; 1 or a null
        /// lumat, b or perm, 3 for an exactly zero diagonal, and 0 otherwise. x[i] reads b[perm[i]]
        /// after earlier x entries are written, so x and b must be different arrays unless perm is
        /// the identity.
        /// </summary>
        public static int Gausol(int n, double[,] lumat, int[] perm, double[] b, double[] x)

        {
            int i, k;
            double sum;

            if (n < 1)
                return 1;
            if ((lumat == null) || (b == null) || (perm == null))
                return 1;

            for (i = 0; i < n; i++)
            {
                x[i] = b[perm[i]];
                for (k = 0; k < i; k++)
                    x[i] -= lumat[i, k] * x[k];
            }
            for (i = n - 1; i >= 0; i--)
            {
                sum = 0;
                for (k = i + 1; k < n; k++)
                    sum += lumat[i, k] * x[k];
                if (lumat[i, i] == 0)
                    return 3;
                x[i] = (x[i] - sum) / lumat[i, i];
            }
            return 0;
        }

        /// <summary>
        /// Determinant as signd times the product of U's diagonal, computed on a scratch copy so
        /// that mat is unchanged. Returns 0 for n &lt; 1, a failed decomposition, or a running
        /// product below epsquad. Returns maxroot once the product or the next diagonal exceeds
        /// maxroot; both checks run before each factor, so the final product is not checked. For
        /// [[0,1],[1,0]] one swap makes signd −1, U's diagonal is (1,1), and the result is −1.
        /// </summary>
        public static double GausDet(int n, double[,] mat)
        {
            int i, sgn;
            int[] indx;
            double det;
            if (n < 1)
                return 0.0;
            double[,] a = new double[n, n];
            indx = new int[n];

            if (a == null || indx == null)
            {
                a = null;
                indx = null;
                return 0.0;
            }
            if (Gaudec(n, mat, a, indx, out sgn) != 0 || sgn == 0)
            {
                a = null;
                indx = null;
                return (0.0);
            }

            det = (double)sgn;
            for (i = 0; i < n; i++)
            {
                if (Math.Abs(det) < epsquad())
                {
                    a = null;
                    indx = null;
                    return 0.0;
                }
                if (Math.Abs(det) > maxroot() || Math.Abs(a[i, i]) > maxroot())
                {
                    a = null;
                    indx = null;
                    return (maxroot());
                }
                det *= a[i, i];

            }
            a = null;
            indx = null;
            return det;
        }

        //  Calculation of the modulus without underrun and
        //  overflow. From uu and vv is  the number
        //  computes moduli=sqrt(uu^2+vv^2).
        internal static double SWZ_Radius(double u, double v)
        {
            double helper;

            u = Math.Abs(u);
            v = Math.Abs(v);
            // Dividing the smaller magnitude by the larger keeps the squared ratio at most 1; (3,
            // 4) gives 4·√(1 + 0.75²) = 4·1.25 = 5, and (0, 0) returns 0 without dividing.
            if (u > v)
            {
                helper = v / u;
                return (u * Math.Sqrt(1.0D + helper * helper));
            }
            else
            {
                if (v != 0.0)
                {
                    helper = u / v;
                    return (v * Math.Sqrt(1.0D + helper * helper));
                }
                else
                    return (0.0);
            }
        }

        /// <summary>
        /// Singular value decomposition a = p·diag(d)·qᵀ by Householder bidiagonalization followed
        /// by implicitly shifted QR steps on the bidiagonal. a is only read. p, at least as large
        /// as a, receives a's entries and ends with the left singular vectors in its columns. d
        /// gets anzcol non-negative singular values, in no sorted order, and q (anzcol×anzcol) gets
        /// the right singular vectors in its columns.
        /// </summary>
        public static void Singulaerwertzerlegung(   CL_aldenorMatrix a, CL_aldenorMatrix p, 
           double[] d, CL_aldenorMatrix q)
        {

            //			 inputmatrix
            //			 output matrix with column-singularvectors
            // singvalues
            //			 output matrix with row- singularvektors

            int anzrow = a.m_nRow;
            int anzcol = a.m_nCol;
            int flag = 1;
            int l, j, i, k, tt;
            int l1=0;
            int l2=0;
            int zaehl = anzcol - 1;
            int subzaehl = anzrow - 1;
            double y, w, x, z, f, r, c;
            double anorm = 0.0;
            double g = 0.0;
            double sacle = 0.0;
            // rv1 holds the superdiagonal of the bidiagonal form, with rv1[l] the entry just above
            // d[l].
            double[] rv1 = new double[ anzcol ];
            // vector for intermediate values
            // copy your matrix against destroy
            for (l=0;l < anzrow ;l++ )
                for ( k=0;k < anzcol ;k++ )
                    p[l,k] = a[l,k];
            //#############################################################
            // 1.) Householdertransformation's
            //#############################################################
            l=0;
            while (l<anzcol)
            {
                l1 = l+1;
                // rv1[l] takes sacle·g from the previous row reflection; on the first pass both
                // are still 0, so rv1[0] is 0.
                rv1[l] = sacle*g;
                // houskeeper reduction to bidiagonal
                g = 0.0;
                sacle = 0.0;
                y = 0.0;
                g = 0.0;
                //form columnnormalizing
                if (l<anzrow )
                {
                    // Column reflection: column l from row l down is divided by its absolute sum
                    // sacle so the squares cannot overflow. It is then reflected so the entries
                    // below the diagonal vanish, and the later columns are updated with the same
                    // Householder vector. d[l] then receives sacle·g as the new diagonal.
                    for(i=l;i<anzrow;i++)
                        sacle += Math.Abs(p[i,l]);
                    if (sacle!=0.0)
                    {
                        for (i=l;i<anzrow;i++)
                        {
                            p[i,l] /= sacle;
                            y += p[i,l]*p[i,l];
                        }
                        w = p[l,l];
                        // g takes the sign opposite to w, so w − g adds magnitudes instead of
                        // cancelling; w = 3 and y = 25 give g = −5, x = −40, and a new p[l,l] of
                        // 8.
                        g=-SIGN(Math.Sqrt(y),w);
                        x = w*g-y;
                        p[l,l] = w-g;
                        if (l != zaehl)
                        {
                            for (k=l1;k<anzcol;k++)
                            {
                                y = 0.0;
                                for (i = l; i < anzrow; i++)
                                    y += p[i, l] * p[i, k];
                                w = y/x;
                                for (i = l; i < anzrow; i++)
                                    p[i, k] += w * p[i,l];
                            }
                        }
                        for (i = l; i < anzrow; i++)
                            p[i, l] *= sacle;
                    }
                }
                d[l] = sacle*g;
                g = sacle = y = 0.0;
                //zeilennormierung
                if (l < anzrow && l!=zaehl)
                {
                    for (k=l1;k<anzcol;k++)
                        sacle += Math.Abs(p[l,k]);
                    if (sacle!=0.0)
                    {
                        for (k=l1;k<anzcol;k++)
                        {
                            p[l,k] /= sacle;
                            y += p[l,k]*p[l,k];
                        }
                        w = p[l,l1];
                        g = -SIGN(Math.Sqrt(y), w);
                        x = w * g - y;
                        p[l,l1] = w-g;
                        for (k=l1;k<anzcol;k++) 
                            rv1[k] = p[l,k]/x;
                        if (l != subzaehl)
                        {
                            for (j=l1;j<anzrow;j++)
                            {
                                y = 0.0;
                                for (k=l1;k<anzcol;k++)
                                    y+= p[j,k]*p[l,k];
                                for (k=l1;k<anzcol;k++)
                                    p[j,k]+= y*rv1[k];
                            }
                        }
                        for (k=l1;k<anzcol;k++)
                            p[l,k]*=sacle;
                    }
                }
                // anorm tracks the largest |d[l]| + |rv1[l]|; later tests treat a value as zero
                // when adding it to anorm leaves anorm unchanged.
                anorm =  Math.Max(anorm, Math.Abs(d[l])+Math.Abs( rv1[l]));
                l++;
            }

            //#############################################################
            // 2.) Accumulation columnsingularvektors
            //#############################################################
            for ( l=(anzcol-1);l >= 0;l-- )
            {
                // Right-hand reflections are accumulated into q from the last column backward. g
                // carries rv1 of the column handled just before, and on entry it still holds the 0
                // left by the last row pass.
                l1 = l+1;
                if (l<zaehl)
                {
                    if (g!=0.0)
                    {
                        for (k=l1;k<anzcol;k++)
                            q[k,l] = (p[l,k]/p[l,l1])/g;
                        for (k=l1;k<anzcol;k++)
                        {
                            y = 0.0;
                            for (j=l1;j<anzcol;j++)
                                y += p[l,j]*q[j,k];
                            for (j=l1;j<anzcol;j++)
                                q[j,k] += y*q[j,l];
                        }
                    }	
                    for (k=l1;k<anzcol;k++)
                        q[l, k] = q[k, l] = 0.0;
                }
                // After column l of q has served as the Householder vector for columns l1 onward,
                // row and column l beyond the diagonal are cleared and q[l,l] is set to 1, as in
                // the identity.
                q[l,l]=1.0;
                g=rv1[l];
                l1=l;
            }

            //#############################################################
            // 4.) Singlaervektors were calculated, now follows
            //     withfolded operation to accumulation of p.
            //##########################################################
            for ( l=(anzcol-1);l >= 0;l-- )
            {
                // Left-hand reflections are folded into p in place, last column first, using the
                // vectors still stored below the diagonal; a zero d[l] clears column l instead,
                // and ++p[l,l] adds the identity part of each reflection.
                l1 = l+1;
                g= d[l];
                if (l<(anzcol-1))
                    for (j=l1;j<anzcol;j++)
                        p[l,j]=0.0;
                if (g!=0.0)
                {
                    g = 1.0/g;
                    if (l!=(anzcol-1))
                    {
                        for (j=l1;j<anzcol;j++)
                        {
                            y=0.0;
                            for (k=l1;k<anzrow;k++)
                                y += p[k,l]*p[k,j];
                            f = (y/p[l,l])*g;
                            for (k=l;k<anzrow;k++)
                                p[k,j] += f*p[k,l];
                        }
                    }
                    for (j=l;j<anzrow;j++)
                        p[j,l]*=g;
                }
                else
                    for (j=l;j<anzrow;j++)
                        p[j,l]=0.0;
                ++p[l,l];
            }
            //#############################################################
            // 5.) Use diagonalization to calculate singularvalues
            //##########################################################
            for ( k=(anzcol-1);k >= 0;k--)
            {
                // At most 30 shifted QR steps are spent per singular value k, working from the
                // last value down.
                for (int iter=0;iter<30;iter++)
                {
                    flag = 1;
                    // Searches downward from k for a split. A negligible rv1[l2] means the block
                    // l2..k stands alone and sets flag to 0; a negligible d[l1] means rv1[l2] is
                    // cancelled first. rv1[0] is 0 on the first pass and is reset to 0 whenever a
                    // sweep starts at l2 = 0, so the search stops at l2 = 0 before d[−1] would be
                    // read.
                    for (l2=k;l2 >= 0; l2-- )
                    {
                        l1 = l2-1;
                        if (((Math.Abs(rv1[l2])+anorm)==anorm)) 
                        {
                            flag=0;
                            break;
                        }
                        if (((Math.Abs(d[l1])+anorm)==anorm))
                            break;
                    }
                    // With d[l1] negligible, Givens rotations built with SWZ_Radius fold the rv1
                    // entries from l2 to k into d and apply the same rotations to columns l1 and i
                    // of p.
                    if (flag!=0)
                    {
                        c = 0.0;
                        y=1.0;
                        for (i=l2;i<=k;i++)
                        {
                            f = y*rv1[i];
                            if ((Math.Abs(f)+anorm)!=anorm)
                            {
                                g = d[i];
                                x = SWZ_Radius(f,g);
                                d[i] = x;
                                x=1.0/x;
                                c = g*x;
                                y = -f*x;
                                for (j=0;j<anzrow;j++)
                                {
                                    r = p[j,l1];
                                    w = p[j,i];
                                    p[j,l1] = r*c+w*y;
                                    p[j,i] = w*c-r*y;
                                }
                            }
                        }
                    }
                    w = d[k];
                    // When the split lands on k itself, d[k] has converged; a negative value is
                    // made positive and column k of q is flipped with it, which keeps a =
                    // p·diag(d)·qᵀ.
                    if (l2==k)
                    {
                        if (w<0.0)
                        {
                            d[k]=-w;
                            for (j=0;j<anzcol;j++)
                                q[j,k] = -q[j,k];
                        }
                        break;
                    }
                    if (iter==30)
                    {
                        return;
                    }
                    // The shift comes from the trailing block d[k−1], rv1[k−1], rv1[k], d[k]; f
                    // and the SIGN-guarded g start the implicit QR sweep at l2.
                    z = d[l2];
                    l1 = k-1;
                    r = d[l1];
                    g = rv1[l1];
                    x = rv1[k];
                    f = (((r-w)*(r+w))+(g-x)*(g+x))/(2.0*x*r);

                    g = SWZ_Radius(f,1.0);
                    f = (((z-w)*(z+w))+x*(r/(f+SIGN(g,f))-x))/z;
                    c=y=1.0;
                    // Chases the bulge down the block. Each pass rotates columns l and tt of q and
                    // of p and rewrites rv1[l] and d[l]. When SWZ_Radius returns 0, the previous c
                    // and y are kept.
                    for (l=l2;l <= k-1;l++)
                    {
                        tt = l + 1;
                        g = rv1[tt];
                        r = d[tt];
                        x = y*g;
                        g = c*g;
                        w = SWZ_Radius(f,x);
                        rv1[l] = w;
                        c=f/w;
                        y=x/w;
                        f=z*c+g*y;
                        g = g*c-z*y;
                        x = r*y;
                        r*=c;
                        for (j=0;j<anzcol;j++)
                        {
                            z = q[j,l];
                            w = q[j,tt];
                            q[j,l] = z*c+w*y;
                            q[j,tt] = w*c-z*y;
                        }
                        w = SWZ_Radius(f,x);
                        d[l] = w;
                        if (w!=0.0)
                        {
                            w=1.0/w;
                            c = f*w;
                            y= x*w;
                        }
                        f = c*g+y*r;
                        z = c*r-y*g;
                        for (j=0;j<anzrow;j++)
                        {
                            r = p[j,l];
                            w = p[j,tt];
                            p[j,l] = r*c+w*y;
                            p[j,tt] = w*c-r*y;
                        }
                    }
                    // After the sweep the top superdiagonal entry is zero, and rv1[k] and d[k]
                    // take the last f and z; the next iteration tests again for a split.
                    rv1[l2]=0.0;
                    rv1[k]=f;
                    d[k]=z;
                }
            }
        }
    }
}
