// Stand-in for the CAD library's geometry namespace (VectorDraw.Geometry): the library is a whole
// CAD system that no registry serves. Points, vectors, matrices and boxes compute for real, since
// the project computes with them.
using System;
using System.Collections.Generic;
using VectorDraw.Generics;

namespace VectorDraw.Geometry
{
    public class gPoint
    {
        public double x, y, z;

        public gPoint() { }
        public gPoint(double x, double y) { this.x = x; this.y = y; }
        public gPoint(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public gPoint(gPoint p) { if (p != null) { x = p.x; y = p.y; z = p.z; } }

        public double this[int i]
        {
            get { return i == 0 ? x : i == 1 ? y : z; }
            set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
        }

        public void SetValue(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public void CopyFrom(gPoint p) { x = p.x; y = p.y; z = p.z; }

        public double Distance2D(gPoint p) { double dx = p.x - x, dy = p.y - y; return Math.Sqrt(dx * dx + dy * dy); }
        public double Distance3D(gPoint p) { double dx = p.x - x, dy = p.y - y, dz = p.z - z; return Math.Sqrt(dx * dx + dy * dy + dz * dz); }

        /// <summary>This point becomes <paramref name="origin"/> moved by <paramref name="dist"/> along <paramref name="dir"/>.</summary>
        public void SetOffsetFrom(gPoint origin, Vector dir, double dist)
        {
            double len = Math.Sqrt(dir.x * dir.x + dir.y * dir.y + dir.z * dir.z);
            if (len == 0) { CopyFrom(origin); return; }
            x = origin.x + dir.x / len * dist; y = origin.y + dir.y / len * dist; z = origin.z + dir.z / len * dist;
        }

        public static gPoint operator +(gPoint a, gPoint b) { return new gPoint(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static gPoint operator -(gPoint a, gPoint b) { return new gPoint(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static gPoint operator *(gPoint a, double d) { return new gPoint(a.x * d, a.y * d, a.z * d); }
        public static gPoint operator *(double d, gPoint a) { return a * d; }
        public static gPoint operator /(gPoint a, double d) { return new gPoint(a.x / d, a.y / d, a.z / d); }

        public override string ToString() { return x.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + y.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + z.ToString(System.Globalization.CultureInfo.InvariantCulture); }
    }

    /// <summary>A direction; it is a point whose coordinates are the components.</summary>
    public class Vector : gPoint
    {
        public Vector() { }
        public Vector(double x, double y, double z) : base(x, y, z) { }
        /// <summary>The vector from <paramref name="from"/> to <paramref name="to"/>.</summary>
        public Vector(gPoint from, gPoint to) { CalculateFrom2Points(from, to); }
        /// <summary>The unit vector in the xy-plane at <paramref name="angle"/> (radians).</summary>
        public Vector(double angle) : base(Math.Cos(angle), Math.Sin(angle), 0.0) { }

        public void CalculateFrom2Points(gPoint from, gPoint to) { x = to.x - from.x; y = to.y - from.y; z = to.z - from.z; }
        public double Length() { return Math.Sqrt(x * x + y * y + z * z); }
        public void Normalize() { double l = Length(); if (l > 0) { x /= l; y /= l; z /= l; } }
        public static Vector CrossProduct(gPoint a, gPoint b) { return new Vector(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        public static double DotProduct(gPoint a, gPoint b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

        public static Vector operator *(Vector a, double d) { return new Vector(a.x * d, a.y * d, a.z * d); }
        public static Vector operator *(double d, Vector a) { return a * d; }
        public static Vector operator +(Vector a, Vector b) { return new Vector(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector operator -(Vector a, Vector b) { return new Vector(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    /// <summary>A polyline vertex: a point with a bulge.</summary>
    public class Vertex : gPoint
    {
        public double Bulge;
        public Vertex(double x, double y, double z) : base(x, y, z) { }
        public Vertex(gPoint p) : base(p) { if (p is Vertex v) Bulge = v.Bulge; }
        /// <summary>The vertex as a plain point (a copy).</summary>
        public gPoint VertexPoint { get { return new gPoint(x, y, z); } }
    }

    public class gPoints : vdArray<gPoint>
    {
        public gPoints() { }
        public gPoints(int capacity) : base(capacity) { }
        public gPoints(IEnumerable<gPoint> pts) : base(pts) { }

        /// <summary>True when the first and the last point coincide.</summary>
        public bool IsClosed() { return Count > 2 && this[0].Distance3D(this[Count - 1]) < Globals.VD_ZERO6; }

        /// <summary>The 2D convex outline of the points, counter-clockwise and closed.</summary>
        public gPoints GetOutlineBoundary()
        {
            var pts = new List<gPoint>(this);
            pts.Sort((a, b) => a.x != b.x ? a.x.CompareTo(b.x) : a.y.CompareTo(b.y));
            var hull = new List<gPoint>();
            if (pts.Count < 3) { return new gPoints(pts); }
            Func<gPoint, gPoint, gPoint, double> cross = (o, a, b) => (a.x - o.x) * (b.y - o.y) - (a.y - o.y) * (b.x - o.x);
            foreach (var p in pts) { while (hull.Count >= 2 && cross(hull[hull.Count - 2], hull[hull.Count - 1], p) <= 0) hull.RemoveAt(hull.Count - 1); hull.Add(p); }
            int lower = hull.Count + 1;
            for (int i = pts.Count - 2; i >= 0; i--) { var p = pts[i]; while (hull.Count >= lower && cross(hull[hull.Count - 2], hull[hull.Count - 1], p) <= 0) hull.RemoveAt(hull.Count - 1); hull.Add(p); }
            var r = new gPoints();
            foreach (var p in hull) r.Add(new gPoint(p));
            return r;
        }

        public double Length()
        {
            double l = 0;
            for (int i = 1; i < Count; i++) l += this[i - 1].Distance3D(this[i]);
            return l;
        }
    }

    public class Vertexes : vdArray<Vertex>
    {
        public Vertexes() { }
        public Vertexes(IEnumerable<gPoint> pts) { foreach (var p in pts) Add(new Vertex(p)); }
        public void Add(gPoint p) { base.Add(p as Vertex ?? new Vertex(p)); }
        public void InsertAt(int index, Vertex v) { Insert(index, v); }
        public bool IsClosed() { return Count > 2 && this[0].Distance3D(this[Count - 1]) < Globals.VD_ZERO6; }
        public object Clone() { var r = new Vertexes(); foreach (var v in this) r.Add(new Vertex(v)); return r; }
        /// <summary>True when two segments of the chain cross (in plan); neighbouring segments don't count.</summary>
        public bool SelfIntersect()
        {
            int n = Count;
            for (int i = 0; i + 1 < n; i++)
                for (int j = i + 2; j + 1 < n; j++)
                {
                    if (i == 0 && j + 1 == n - 1 && this[0].Distance2D(this[n - 1]) < Globals.VD_ZERO6) continue;
                    if (SegmentsCross(this[i], this[i + 1], this[j], this[j + 1])) return true;
                }
            return false;
        }
        static bool SegmentsCross(gPoint a, gPoint b, gPoint c, gPoint d)
        {
            Func<gPoint, gPoint, gPoint, double> o = (p, q, r) => (q.x - p.x) * (r.y - p.y) - (q.y - p.y) * (r.x - p.x);
            double d1 = o(c, d, a), d2 = o(c, d, b), d3 = o(a, b, c), d4 = o(a, b, d);
            return ((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0));
        }
        public static implicit operator gPoints(Vertexes v) { var r = new gPoints(); foreach (var p in v) r.Add(p); return r; }
    }

    /// <summary>
    /// A 4x4 transformation. Each call (Translate, Rotate, Scale, Multiply) applies its
    /// transformation after the ones the matrix already holds.
    /// </summary>
    public class Matrix
    {
        // m[row, col]; points are columns: p' = m * p
        internal double[,] m = new double[4, 4];

        public Matrix() { IdentityMatrix(); }
        public Matrix(Matrix other) { CopyFrom(other); }

        public double A00 { get { return m[0, 0]; } set { m[0, 0] = value; } }
        public double A01 { get { return m[0, 1]; } set { m[0, 1] = value; } }
        public double A02 { get { return m[0, 2]; } set { m[0, 2] = value; } }
        public double A03 { get { return m[0, 3]; } set { m[0, 3] = value; } }
        public double A10 { get { return m[1, 0]; } set { m[1, 0] = value; } }
        public double A11 { get { return m[1, 1]; } set { m[1, 1] = value; } }
        public double A12 { get { return m[1, 2]; } set { m[1, 2] = value; } }
        public double A13 { get { return m[1, 3]; } set { m[1, 3] = value; } }
        public double A20 { get { return m[2, 0]; } set { m[2, 0] = value; } }
        public double A21 { get { return m[2, 1]; } set { m[2, 1] = value; } }
        public double A22 { get { return m[2, 2]; } set { m[2, 2] = value; } }
        public double A23 { get { return m[2, 3]; } set { m[2, 3] = value; } }
        /// <summary>The translation part (a copy; assign to change it).</summary>
        public gPoint Offset { get { return new gPoint(m[0, 3], m[1, 3], m[2, 3]); } set { m[0, 3] = value.x; m[1, 3] = value.y; m[2, 3] = value.z; } }
        /// <summary>The image of the x axis (first column).</summary>
        public Vector Xdir { get { return new Vector(m[0, 0], m[1, 0], m[2, 0]); } set { m[0, 0] = value.x; m[1, 0] = value.y; m[2, 0] = value.z; } }
        /// <summary>The image of the y axis (second column).</summary>
        public Vector Ydir { get { return new Vector(m[0, 1], m[1, 1], m[2, 1]); } set { m[0, 1] = value.x; m[1, 1] = value.y; m[2, 1] = value.z; } }

        public void IdentityMatrix() { m = new double[4, 4]; for (int i = 0; i < 4; i++) m[i, i] = 1.0; }
        public void CopyFrom(Matrix other) { m = (double[,])other.m.Clone(); }

        static double[,] Mul(double[,] a, double[,] b)
        {
            var r = new double[4, 4];
            for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) { double s = 0; for (int k = 0; k < 4; k++) s += a[i, k] * b[k, j]; r[i, j] = s; }
            return r;
        }
        void Apply(double[,] op) { m = Mul(op, m); }

        /// <summary>Applies <paramref name="other"/> after this matrix.</summary>
        public void Multiply(Matrix other) { Apply(other.m); }

        public void TranslateMatrix(double dx, double dy, double dz)
        {
            var t = new Matrix(); t.m[0, 3] = dx; t.m[1, 3] = dy; t.m[2, 3] = dz; Apply(t.m);
        }
        public void TranslateMatrix(gPoint offset) { TranslateMatrix(offset.x, offset.y, offset.z); }

        public void ScaleMatrix(double sx, double sy, double sz)
        {
            var t = new Matrix(); t.m[0, 0] = sx; t.m[1, 1] = sy; t.m[2, 2] = sz; Apply(t.m);
        }

        public void RotateXMatrix(double rad)
        {
            var t = new Matrix(); double c = Math.Cos(rad), s = Math.Sin(rad);
            t.m[1, 1] = c; t.m[1, 2] = -s; t.m[2, 1] = s; t.m[2, 2] = c; Apply(t.m);
        }
        public void RotateYMatrix(double rad)
        {
            var t = new Matrix(); double c = Math.Cos(rad), s = Math.Sin(rad);
            t.m[0, 0] = c; t.m[0, 2] = s; t.m[2, 0] = -s; t.m[2, 2] = c; Apply(t.m);
        }
        public void RotateZMatrix(double rad)
        {
            var t = new Matrix(); double c = Math.Cos(rad), s = Math.Sin(rad);
            t.m[0, 0] = c; t.m[0, 1] = -s; t.m[1, 0] = s; t.m[1, 1] = c; Apply(t.m);
        }

        /// <summary>
        /// Sets the matrix that maps world coordinates into the frame with origin
        /// <paramref name="origin"/>, x axis along <paramref name="xDir"/> and z axis along
        /// <paramref name="zDir"/> (made orthogonal to x).
        /// </summary>
        public void SetFrom(gPoint origin, Vector xDir, Vector zDir)
        {
            var xa = new Vector(xDir.x, xDir.y, xDir.z); xa.Normalize();
            var ya = Vector.CrossProduct(zDir, xa); ya.Normalize();
            var za = Vector.CrossProduct(xa, ya); za.Normalize();
            IdentityMatrix();
            Vector[] ax = { xa, ya, za };
            for (int r = 0; r < 3; r++)
            {
                m[r, 0] = ax[r].x; m[r, 1] = ax[r].y; m[r, 2] = ax[r].z;
                m[r, 3] = -(ax[r].x * origin.x + ax[r].y * origin.y + ax[r].z * origin.z);
            }
        }

        public gPoint Transform(gPoint p) { return Transform(p.x, p.y, p.z); }
        public gPoint Transform(double x, double y, double z)
        {
            return new gPoint(m[0, 0] * x + m[0, 1] * y + m[0, 2] * z + m[0, 3],
                              m[1, 0] * x + m[1, 1] * y + m[1, 2] * z + m[1, 3],
                              m[2, 0] * x + m[2, 1] * y + m[2, 2] * z + m[2, 3]);
        }
        /// <summary>Transforms the points in place.</summary>
        public void Transform(gPoints pts) { foreach (var p in pts) { var q = Transform(p); p.CopyFrom(q); } }
        /// <summary>Transforms the point with the perspective divide.</summary>
        public gPoint projectTransform(double x, double y, double z)
        {
            var q = Transform(x, y, z);
            double w = m[3, 0] * x + m[3, 1] * y + m[3, 2] * z + m[3, 3];
            if (w != 0 && w != 1) { q.x /= w; q.y /= w; q.z /= w; }
            return q;
        }

        public Matrix GetInvertion()
        {
            var a = (double[,])m.Clone();
            var inv = new Matrix();
            var b = inv.m;
            for (int c = 0; c < 4; c++)
            {
                int piv = c;
                for (int r = c + 1; r < 4; r++) if (Math.Abs(a[r, c]) > Math.Abs(a[piv, c])) piv = r;
                if (Math.Abs(a[piv, c]) < 1e-300) return new Matrix();
                if (piv != c) for (int k = 0; k < 4; k++) { double t = a[c, k]; a[c, k] = a[piv, k]; a[piv, k] = t; t = b[c, k]; b[c, k] = b[piv, k]; b[piv, k] = t; }
                double d = a[c, c];
                for (int k = 0; k < 4; k++) { a[c, k] /= d; b[c, k] /= d; }
                for (int r = 0; r < 4; r++)
                {
                    if (r == c) continue;
                    double f = a[r, c];
                    if (f == 0) continue;
                    for (int k = 0; k < 4; k++) { a[r, k] -= f * a[c, k]; b[r, k] -= f * b[c, k]; }
                }
            }
            return inv;
        }

        /// <summary>
        /// Splits a world-to-view matrix into its scale and its view angles (radians): azimuth of the
        /// view direction in the xy-plane, tilt from the xy-plane and twist about the view axis.
        /// </summary>
        public void GetWorldToViewProperties(out Vector scaleXYZ, out double azimuth, out double tilt, out double twist)
        {
            double scale = Math.Sqrt(m[0, 0] * m[0, 0] + m[0, 1] * m[0, 1] + m[0, 2] * m[0, 2]);
            scaleXYZ = new Vector(scale, Math.Sqrt(m[1, 0] * m[1, 0] + m[1, 1] * m[1, 1] + m[1, 2] * m[1, 2]), Math.Sqrt(m[2, 0] * m[2, 0] + m[2, 1] * m[2, 1] + m[2, 2] * m[2, 2]));
            if (scale == 0) { azimuth = tilt = twist = 0; return; }
            // the third row is the view's z axis in world coordinates (pointing to the viewer)
            double zx = m[2, 0] / scale, zy = m[2, 1] / scale, zz = m[2, 2] / scale;
            azimuth = Math.Atan2(zy, zx);
            tilt = Math.Asin(Math.Max(-1.0, Math.Min(1.0, zz)));
            // twist: angle of the view's x axis against the horizontal direction perpendicular to the view axis
            double hx = -Math.Sin(azimuth), hy = Math.Cos(azimuth);
            if (Math.Abs(zz) > 1.0 - 1e-12) { hx = 1; hy = 0; }
            double xx = m[0, 0] / scale, xy = m[0, 1] / scale, xz = m[0, 2] / scale;
            double yx = m[1, 0] / scale, yy = m[1, 1] / scale;
            twist = Math.Atan2(-(hx * yx + hy * yy), hx * xx + hy * xy);
            if (double.IsNaN(twist)) twist = 0;
        }

        /// <summary>
        /// Sets the rotation of a world-to-view matrix from view angles (radians), the reverse of
        /// GetWorldToViewProperties (unit scale, no translation).
        /// </summary>
        public void SetToViewAngles(double azimuth, double tilt, double twist)
        {
            var z = new Vector(Math.Cos(tilt) * Math.Cos(azimuth), Math.Cos(tilt) * Math.Sin(azimuth), Math.Sin(tilt));
            var h = Math.Abs(z.z) > 1.0 - 1e-12 ? new Vector(1, 0, 0) : new Vector(-Math.Sin(azimuth), Math.Cos(azimuth), 0);
            var v = Vector.CrossProduct(z, h);
            double c = Math.Cos(twist), s = Math.Sin(twist);
            Vector[] ax = { new Vector(c * h.x + s * v.x, c * h.y + s * v.y, c * h.z + s * v.z),
                            new Vector(c * v.x - s * h.x, c * v.y - s * h.y, c * v.z - s * h.z), z };
            IdentityMatrix();
            for (int r = 0; r < 3; r++) { m[r, 0] = ax[r].x; m[r, 1] = ax[r].y; m[r, 2] = ax[r].z; }
        }
    }

    /// <summary>An axis-aligned box. An empty box has Min above Max.</summary>
    public class Box
    {
        public gPoint Min = new gPoint(double.MaxValue, double.MaxValue, double.MaxValue);
        public gPoint Max = new gPoint(double.MinValue, double.MinValue, double.MinValue);

        public Box() { }
        public Box(gPoint p1, gPoint p2) { AddPoint(p1); AddPoint(p2); }
        public Box(Box other) { if (other != null) AddBox(other); }

        public bool IsEmpty { get { return Min.x > Max.x || Min.y > Max.y || Min.z > Max.z; } }
        public void AddPoint(gPoint p)
        {
            Min.x = Math.Min(Min.x, p.x); Min.y = Math.Min(Min.y, p.y); Min.z = Math.Min(Min.z, p.z);
            Max.x = Math.Max(Max.x, p.x); Max.y = Math.Max(Max.y, p.y); Max.z = Math.Max(Max.z, p.z);
        }
        public void AddBox(Box b) { if (b == null || b.IsEmpty) return; AddPoint(b.Min); AddPoint(b.Max); }

        /// <summary>Height of the box in z.</summary>
        public double Thickness { get { return IsEmpty ? 0 : Max.z - Min.z; } }
        /// <summary>Grows the box by <paramref name="d"/> on every side in x and y.</summary>
        public void AddWidth(double d) { if (IsEmpty) return; Min.x -= d; Min.y -= d; Max.x += d; Max.y += d; }
        public double ZMin { get { return Min.z; } }
        public double ZMax { get { return Max.z; } }
        public double Width { get { return IsEmpty ? 0 : Max.x - Min.x; } }
        public double Height { get { return IsEmpty ? 0 : Max.y - Min.y; } }
        public gPoint UpperLeft { get { return new gPoint(Min.x, Max.y, Max.z); } }
        public gPoint LowerRight { get { return new gPoint(Max.x, Min.y, Min.z); } }
        public gPoint MidPoint { get { return new gPoint((Min.x + Max.x) / 2, (Min.y + Max.y) / 2, (Min.z + Max.z) / 2); } }

        /// <summary>The box becomes the extents of its eight corners transformed.</summary>
        public void TransformBy(Matrix mat)
        {
            if (IsEmpty) return;
            var lo = Min; var hi = Max;
            Min = new gPoint(double.MaxValue, double.MaxValue, double.MaxValue);
            Max = new gPoint(double.MinValue, double.MinValue, double.MinValue);
            for (int i = 0; i < 8; i++)
                AddPoint(mat.Transform((i & 1) == 0 ? lo.x : hi.x, (i & 2) == 0 ? lo.y : hi.y, (i & 4) == 0 ? lo.z : hi.z));
        }
    }

    public static class Globals
    {
        public const double VD_ZERO6 = 1e-6;

        public static double DegreesToRadians(double deg) { return deg * Math.PI / 180.0; }
        public static double RadiansToDegrees(double rad) { return rad * 180.0 / Math.PI; }

        /// <summary>Centre of the circle through three points (in their plane); null when they are collinear.</summary>
        public static gPoint getCircleCenFrom3Pts(gPoint p1, gPoint p2, gPoint p3)
        {
            var a = new Vector(p1, p2); var b = new Vector(p1, p3);
            var n = Vector.CrossProduct(a, b);
            double n2 = Vector.DotProduct(n, n);
            if (n2 < 1e-24) return null;
            double a2 = Vector.DotProduct(a, a), b2 = Vector.DotProduct(b, b);
            // c = p1 + ((|a|^2 b - |b|^2 a) x n) / (2 |n|^2)
            var t = new Vector(a2 * b.x - b2 * a.x, a2 * b.y - b2 * a.y, a2 * b.z - b2 * a.z);
            var c = Vector.CrossProduct(t, n);
            return new gPoint(p1.x + c.x / (2 * n2), p1.y + c.y / (2 * n2), p1.z + c.z / (2 * n2));
        }
    }

    [Flags]
    public enum OsnapMode
    {
        NONE = 0, END = 1, MID = 2, CEN = 4, NODE = 8, QUA = 16, INTERS = 32, INS = 64, PER = 128,
        TANG = 256, NEA = 512, APPARENTINT = 1024, KeyPoint = 2048, Point = 4096,
        ALL = END | MID | CEN | NODE | QUA | INTERS | INS | PER | TANG | NEA | APPARENTINT,
    }

    /// <summary>Angle units of a document.</summary>
    public class AUnits
    {
        public enum AUnitType { Decimal, DegreesMinutesSeconds, Gradians, Radians }
        public enum AZeroSuppression { None, SuppressLeading, SuppressTrailing, Feet }
        public AUnitType UnitType; public int Precision; public AZeroSuppression ZeroSuppression;
        public AUnits(AUnitType type, int precision, AZeroSuppression zeros) { UnitType = type; Precision = precision; ZeroSuppression = zeros; }
    }
}
