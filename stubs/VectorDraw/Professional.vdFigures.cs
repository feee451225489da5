// Stand-in for the CAD library's entity namespace (VectorDraw.Professional.vdFigures): the library is a
// whole CAD system that no registry serves. Entities keep the properties set on them; curves give
// their sample points, lengths and extents; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Generics;
using VectorDraw.Geometry;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdFigures
{
    /// <summary>An entity with a curve: its points can be sampled.</summary>
    public class vdCurve : vdFigure
    {
        /// <summary>Maps the entity's own coordinates (those of GetSamplePoints) to world coordinates.</summary>
        public virtual Matrix ECSMatrix { get { return new Matrix(); } }
        /// <summary>Points along the curve in the entity's own coordinates.</summary>
        public virtual gPoints GetSamplePoints(int segments = 0, double step = 0.0) { return new gPoints(); }
        internal gPoints WorldPoints() { var p = GetSamplePoints(); ECSMatrix.Transform(p); return p; }
        internal override IEnumerable<gPoint> OutlinePoints() { return WorldPoints(); }
        public double Length() { return WorldPoints().Length(); }
        public gPoint getStartPoint() { var p = WorldPoints(); return p.Count > 0 ? p[0] : null; }
        public gPoint getEndPoint() { var p = WorldPoints(); return p.Count > 0 ? p[p.Count - 1] : null; }
        public vdHatchProperties HatchProperties { get; set; }
        protected override void CloneParts() { base.CloneParts(); }

        /// <summary>The curve as a polyline of its sample points (world coordinates).</summary>
        public vdPolyline AsPolyline()
        {
            var pl = new vdPolyline(Document, new Vertexes(WorldPoints()));
            pl.Layer = Layer; pl.PenColor = new vdColor(PenColor); pl.LineType = LineType;
            return pl;
        }

        internal static gPoints ArcPoints(double rx, double ry, double rot, double a0, double a1, int segments)
        {
            var r = new gPoints();
            if (segments <= 0) segments = Math.Max(8, (int)Math.Ceiling(Math.Abs(a1 - a0) / (2 * Math.PI) * 64));
            double c = Math.Cos(rot), s = Math.Sin(rot);
            for (int i = 0; i <= segments; i++)
            {
                double a = a0 + (a1 - a0) * i / segments;
                double x = rx * Math.Cos(a), y = ry * Math.Sin(a);
                r.Add(new gPoint(x * c - y * s, x * s + y * c, 0));
            }
            return r;
        }
    }

    public class vdPolyline : vdCurve
    {
        public vdPolyline() { }
        public vdPolyline(vdDocument document) { SetUnRegisterDocument(document); setDocumentDefaults(); }
        public vdPolyline(vdDocument document, Vertexes vertexes) : this(document) { VertexList = vertexes ?? new Vertexes(); }

        public Vertexes VertexList { get; set; } = new Vertexes();
        public VdConstPlineFlag Flag { get; set; } = VdConstPlineFlag.PlFlagOPEN;
        public VdConstSplineFlag SPlineFlag { get; set; } = VdConstSplineFlag.SFlagSTANDARD;

        public void AppendVertex(gPoint p) { VertexList.Add(p); }
        public bool HasBulges() { foreach (var v in VertexList) if (v.Bulge != 0) return true; return false; }
        /// <summary>Reverses the vertex order; each bulge moves to the new start of its segment with its sign turned.</summary>
        public void Reverse()
        {
            int n = VertexList.Count;
            var b = new double[n];
            for (int i = 0; i < n; i++) b[i] = VertexList[i].Bulge;
            VertexList.Reverse();
            for (int i = 0; i < n; i++) VertexList[i].Bulge = -b[(2 * n - 2 - i) % n];
        }
        internal bool IsClosedFlag { get { return Flag == VdConstPlineFlag.PlFlagCLOSE; } }

        protected override void CloneParts()
        {
            base.CloneParts();
            var v = new Vertexes(); foreach (var p in VertexList) v.Add(new Vertex(p)); VertexList = v;
        }

        /// <summary>The vertices (bulged segments as arcs), closed back to the start when the polyline is closed.</summary>
        public override gPoints GetSamplePoints(int segments = 0, double step = 0.0)
        {
            var r = new gPoints();
            int n = VertexList.Count;
            if (n == 0) return r;
            int segs = IsClosedFlag ? n : n - 1;
            r.Add(new gPoint(VertexList[0]));
            for (int i = 0; i < segs; i++)
            {
                var a = VertexList[i]; var b = VertexList[(i + 1) % n];
                if (a.Bulge != 0)
                {
                    // arc from a to b with included angle 4*atan(bulge)
                    double ang = 4 * Math.Atan(a.Bulge);
                    double chord = a.Distance2D(b);
                    if (chord > 0)
                    {
                        double rad = chord / (2 * Math.Sin(Math.Abs(ang) / 2));
                        double mx = (a.x + b.x) / 2, my = (a.y + b.y) / 2;
                        double h = rad * Math.Cos(ang / 2) * Math.Sign(ang);
                        double ux = -(b.y - a.y) / chord, uy = (b.x - a.x) / chord;
                        double cx = mx + ux * h, cy = my + uy * h;
                        double a0 = Math.Atan2(a.y - cy, a.x - cx);
                        int k = Math.Max(4, (int)Math.Ceiling(Math.Abs(ang) / (2 * Math.PI) * 64));
                        for (int j = 1; j < k; j++)
                        {
                            double t = a0 + ang * j / k;
                            r.Add(new gPoint(cx + rad * Math.Cos(t), cy + rad * Math.Sin(t), a.z + (b.z - a.z) * j / k));
                        }
                    }
                }
                r.Add(new gPoint(b));
            }
            return r;
        }

        /// <summary>Draws the grips: nothing is drawn.</summary>
        public void DrawGrips(vdRender render) { }

        /// <summary>
        /// Breaks the polyline (straight segments only) between the points of it nearest to
        /// <paramref name="p1"/> and <paramref name="p2"/> (in plan), taking out the piece between
        /// them. Open: this keeps the part before, <paramref name="newFigure"/> is the part after
        /// (added beside this in its layout), null when one part is empty. Closed: this becomes the
        /// open rest from p2 round to p1, newFigure null.
        /// </summary>
        public bool Break(gPoint p1, gPoint p2, out vdFigure newFigure)
        {
            newFigure = null;
            int n = VertexList.Count, segs = IsClosedFlag ? n : n - 1;
            if (segs < 1 || p1 == null || p2 == null || HasBulges()) return false;
            double s1 = Station(p1, segs), s2 = Station(p2, segs);
            if (IsClosedFlag)
            {
                if (s2 <= s1) s2 += segs;
                var rest = Part(s2, s1 + segs);
                if (rest.Count < 2) return false;
                VertexList = rest; Flag = VdConstPlineFlag.PlFlagOPEN;
                return true;
            }
            if (s2 < s1) { double t = s1; s1 = s2; s2 = t; }
            Vertexes before = Part(0, s1), after = Part(s2, segs);
            if (before.Count < 2 && after.Count < 2) return false;
            if (before.Count < 2) { VertexList = after; return true; }
            VertexList = before;
            if (after.Count < 2) return true;
            var pl = (vdPolyline)Clone(Document); pl.VertexList = after;
            if (Document != null) foreach (var l in Document.AllLayouts()) if (l.Entities.Contains(this)) { l.Entities.AddItem(pl); break; }
            newFigure = pl;
            return true;
        }
        /// <summary>Station of the nearest point: segment index plus the fraction along it.</summary>
        double Station(gPoint p, int segs)
        {
            double best = double.MaxValue, st = 0;
            for (int i = 0; i < segs; i++)
            {
                var a = VertexList[i]; var b = VertexList[(i + 1) % VertexList.Count];
                var q = ClosestOnSegment(a, b, p);
                double d = q.Distance2D(p), l = a.Distance2D(b);
                if (d < best) { best = d; st = i + (l > 0 ? a.Distance2D(q) / l : 0); }
            }
            return st;
        }
        gPoint At(double s)
        {
            int n = VertexList.Count, i = (int)Math.Floor(s);
            double t = s - i;
            if (!IsClosedFlag && i >= n - 1) { i = n - 2; t = 1; }
            var a = VertexList[i % n]; var b = VertexList[(i + 1) % n];
            return new gPoint(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
        /// <summary>The vertices from station <paramref name="from"/> to <paramref name="to"/> (may run past the end of a closed one).</summary>
        Vertexes Part(double from, double to)
        {
            var r = new Vertexes();
            if (to - from < 1e-12) return r;
            r.Add(new Vertex(At(from)));
            for (int k = (int)Math.Floor(from) + 1; k < to; k++) r.Add(new Vertex(VertexList[k % VertexList.Count]));
            r.Add(new Vertex(At(to)));
            return r;
        }

        /// <summary>The point of the polyline nearest to <paramref name="p"/> (in plan).</summary>
        public gPoint getClosestPointTo(gPoint p)
        {
            var pts = GetSamplePoints();
            if (pts.Count == 0) return null;
            gPoint best = pts[0]; double bd = double.MaxValue;
            for (int i = 0; i + 1 < pts.Count || (i == 0 && pts.Count == 1); i++)
            {
                var q = pts.Count == 1 ? pts[0] : ClosestOnSegment(pts[i], pts[i + 1], p);
                double d = q.Distance2D(p);
                if (d < bd) { bd = d; best = q; }
                if (pts.Count == 1) break;
            }
            return best;
        }
        internal static gPoint ClosestOnSegment(gPoint a, gPoint b, gPoint p)
        {
            double dx = b.x - a.x, dy = b.y - a.y, l2 = dx * dx + dy * dy;
            double t = l2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.x - a.x) * dx + (p.y - a.y) * dy) / l2));
            return new gPoint(a.x + dx * t, a.y + dy * t, a.z + (b.z - a.z) * t);
        }

        public override bool Transformby(Matrix m) { foreach (var v in VertexList) v.CopyFrom(m.Transform(v)); return true; }
    }

    public class vdLine : vdCurve
    {
        public vdLine() { }
        public vdLine(vdDocument document) { SetUnRegisterDocument(document); setDocumentDefaults(); }
        public vdLine(vdDocument document, gPoint start, gPoint end) : this(document) { StartPoint = start; EndPoint = end; }
        public vdLine(gPoint start, gPoint end) { StartPoint = start; EndPoint = end; }
        public gPoint StartPoint { get; set; } = new gPoint();
        public gPoint EndPoint { get; set; } = new gPoint();
        public override gPoints GetSamplePoints(int segments = 0, double step = 0.0) { return new gPoints { new gPoint(StartPoint), new gPoint(EndPoint) }; }
        protected override void CloneParts() { base.CloneParts(); StartPoint = new gPoint(StartPoint); EndPoint = new gPoint(EndPoint); }
        public override bool Transformby(Matrix m) { StartPoint = m.Transform(StartPoint); EndPoint = m.Transform(EndPoint); return true; }
    }

    /// <summary>A circle in the xy-plane through its centre.</summary>
    public class vdCircle : vdCurve
    {
        public vdCircle() { }
        public vdCircle(vdDocument document) { SetUnRegisterDocument(document); setDocumentDefaults(); }
        public gPoint Center { get; set; } = new gPoint();
        public double Radius { get; set; }
        public override Matrix ECSMatrix { get { var m = new Matrix(); m.TranslateMatrix(Center); return m; } }
        public override gPoints GetSamplePoints(int segments = 0, double step = 0.0) { return ArcPoints(Radius, Radius, 0, 0, 2 * Math.PI, segments); }
        /// <summary><paramref name="n"/> points dividing the circle into equal arcs, starting at angle 0 (world coordinates).</summary>
        public gPoints Divide(int n)
        {
            var r = new gPoints();
            for (int i = 0; i < n; i++) { double a = 2 * Math.PI * i / n; r.Add(new gPoint(Center.x + Radius * Math.Cos(a), Center.y + Radius * Math.Sin(a), Center.z)); }
            return r;
        }
        protected override void CloneParts() { base.CloneParts(); Center = new gPoint(Center); }
        public override bool Transformby(Matrix m)
        {
            var edge = m.Transform(new gPoint(Center.x + Radius, Center.y, Center.z));
            Center = m.Transform(Center); Radius = Center.Distance3D(edge); return true;
        }
    }

    public class vdArc : vdCircle
    {
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public override gPoints GetSamplePoints(int segments = 0, double step = 0.0)
        {
            double e = EndAngle; while (e <= StartAngle) e += 2 * Math.PI;
            return ArcPoints(Radius, Radius, 0, StartAngle, e, segments);
        }
    }

    public class vdEllipse : vdCurve
    {
        public gPoint Center { get; set; } = new gPoint();
        public double MajorLength { get; set; }
        public double MinorLength { get; set; }
        public override Matrix ECSMatrix { get { var m = new Matrix(); m.TranslateMatrix(Center); return m; } }
        public override gPoints GetSamplePoints(int segments = 0, double step = 0.0)
        {
            return ArcPoints(MajorLength, MinorLength, 0, 0, 2 * Math.PI, segments);
        }
        protected override void CloneParts() { base.CloneParts(); Center = new gPoint(Center); }
    }

    /// <summary>A rectangle from its insertion point (lower left), turned by Rotation.</summary>
    public class vdRect : vdCurve
    {
        public gPoint InsertionPoint { get; set; } = new gPoint();
        public double Width { get; set; }
        public double Height { get; set; }
        public double Rotation { get; set; }
        /// <summary>The four corners, closed, in world coordinates.</summary>
        public override gPoints GetSamplePoints(int segments = 0, double step = 0.0)
        {
            double c = Math.Cos(Rotation), s = Math.Sin(Rotation);
            var r = new gPoints();
            double[,] k = { { 0, 0 }, { Width, 0 }, { Width, Height }, { 0, Height }, { 0, 0 } };
            for (int i = 0; i < 5; i++) r.Add(new gPoint(InsertionPoint.x + k[i, 0] * c - k[i, 1] * s, InsertionPoint.y + k[i, 0] * s + k[i, 1] * c, InsertionPoint.z));
            return r;
        }
        protected override void CloneParts() { base.CloneParts(); InsertionPoint = new gPoint(InsertionPoint); }
    }

    public class vdText : vdFigure
    {
        public vdText() { }
        public string TextString { get; set; } = "";
        public gPoint InsertionPoint { get; set; } = new gPoint();
        public double Height { get; set; } = 1.0;
        public double Rotation { get; set; }
        public VdConstHorJust HorJustify { get; set; }
        public VdConstVerJust VerJustify { get; set; }
        public vdTextstyle Style { get; set; }
        public override void setDocumentDefaults() { base.setDocumentDefaults(); if (Document != null) Style = Document.ActiveTextStyle; }
        protected override void CloneParts() { base.CloneParts(); InsertionPoint = new gPoint(InsertionPoint); }
        /// <summary>Extents of the text box, estimating a character as 0.8 of the height wide.</summary>
        internal override IEnumerable<gPoint> OutlinePoints()
        {
            double w = (TextString ?? "").Length * Height * 0.8 * (Style?.WidthFactor ?? 1.0);
            double c = Math.Cos(Rotation), s = Math.Sin(Rotation);
            double[,] k = { { 0, 0 }, { w, 0 }, { w, Height }, { 0, Height } };
            for (int i = 0; i < 4; i++) yield return new gPoint(InsertionPoint.x + k[i, 0] * c - k[i, 1] * s, InsertionPoint.y + k[i, 0] * s + k[i, 1] * c, InsertionPoint.z);
        }
        public override bool Transformby(Matrix m) { InsertionPoint = m.Transform(InsertionPoint); return true; }
    }

    public class vdMText : vdText
    {
        public vdMText() { }
        public double LineSpacingFactor { get; set; } = 1.0;
    }

    public class vdAttrib : vdText
    {
        public string TagString { get; set; }
        public string ValueString { get { return TextString; } set { TextString = value; } }
    }

    /// <summary>A definition of an attribute of a block.</summary>
    public class vdAttribDef : vdText
    {
        public string TagString { get; set; }
    }

    public class vdInsert : vdFigure
    {
        public vdInsert() { }
        public vdInsert(vdDocument document) { SetUnRegisterDocument(document); setDocumentDefaults(); }
        public vdInsert(vdDocument document, vdBlock block, gPoint insertionPoint, double rotation, double xscale, double yscale, double zscale) : this(document)
        {
            Block = block; InsertionPoint = insertionPoint; Rotation = rotation; Xscale = xscale; Yscale = yscale; Zscale = zscale;
        }
        public vdBlock Block { get; set; }
        public gPoint InsertionPoint { get; set; } = new gPoint();
        public double Rotation { get; set; }
        public double Xscale { get; set; } = 1.0;
        public double Yscale { get; set; } = 1.0;
        public double Zscale { get; set; } = 1.0;
        public vdAttributes Attributes { get; private set; } = new vdAttributes();

        /// <summary>One attribute for each attribute definition of the block, with its default text.</summary>
        public void CreateDefaultAttributes()
        {
            Attributes.Clear();
            if (Block == null) return;
            foreach (vdFigure f in Block.Entities)
                if (f is vdAttribDef def && !def.Deleted)
                    Attributes.Add(new vdAttrib { Document = Document, TagString = def.TagString, TextString = def.TextString, Height = def.Height, InsertionPoint = BlockToWorld.Transform(def.InsertionPoint) });
        }

        internal Matrix BlockToWorld
        {
            get
            {
                var m = new Matrix();
                m.ScaleMatrix(Xscale, Yscale, Zscale);
                m.RotateZMatrix(Rotation);
                m.TranslateMatrix(InsertionPoint);
                return m;
            }
        }

        /// <summary>Copies of the block's entities placed where the insert shows them.</summary>
        public vdEntities Explode()
        {
            var r = new vdEntities();
            if (Block == null) return r;
            var m = BlockToWorld;
            foreach (vdFigure f in Block.Entities)
            {
                if (f.Deleted || f is vdAttribDef) continue;
                var c = (vdFigure)f.Clone(Document);
                c.Transformby(m);
                r.Add(c);
            }
            return r;
        }

        protected override void CloneParts()
        {
            base.CloneParts();
            InsertionPoint = new gPoint(InsertionPoint);
            var a = Attributes; Attributes = new vdAttributes();
            foreach (var x in a) Attributes.Add((vdAttrib)x.Clone(Document));
        }
        internal override IEnumerable<gPoint> OutlinePoints()
        {
            if (Block == null) { yield return new gPoint(InsertionPoint); yield break; }
            var m = BlockToWorld;
            var b = Block.Entities.GetBoundingBox(false, false);
            if (b.IsEmpty) { yield return new gPoint(InsertionPoint); yield break; }
            b.TransformBy(m);
            yield return b.Min; yield return b.Max;
        }
        public override bool Transformby(Matrix m) { InsertionPoint = m.Transform(InsertionPoint); return true; }
    }

    public class vdPoint : vdFigure
    {
        public vdPoint() { }
        public vdPoint(vdDocument document, gPoint point) { SetUnRegisterDocument(document); setDocumentDefaults(); InsertionPoint = point; }
        public gPoint InsertionPoint { get; set; } = new gPoint();
        protected override void CloneParts() { base.CloneParts(); InsertionPoint = new gPoint(InsertionPoint); }
        internal override IEnumerable<gPoint> OutlinePoints() { yield return new gPoint(InsertionPoint); }
        public override bool Transformby(Matrix m) { InsertionPoint = m.Transform(InsertionPoint); return true; }
    }

    /// <summary>A mesh of vertices and faces; each face is five numbers: four 1-based vertex indices and a colour index.</summary>
    public class vdPolyface : vdFigure
    {
        public vdPolyface() { }
        public vdPolyface(vdDocument document) { SetUnRegisterDocument(document); setDocumentDefaults(); }
        public gPoints VertexList { get; set; } = new gPoints();
        public vdArray<int> FaceList { get; set; } = new vdArray<int>();
        public ElevatedGradientColors GradientColors { get; set; } = new ElevatedGradientColors();

        public void AddFaceItem(int v1, int v2, int v3, int v4, int colorIndex)
        {
            FaceList.Add(v1); FaceList.Add(v2); FaceList.Add(v3); FaceList.Add(v4); FaceList.Add(colorIndex);
        }

        /// <summary>A box of the given size whose base's first corner is <paramref name="corner"/>, turned by <paramref name="rotation"/> (radians).</summary>
        public void CreateBox(gPoint corner, double length, double width, double height, double rotation)
        {
            VertexList = new gPoints(); FaceList = new vdArray<int>();
            double c = Math.Cos(rotation), s = Math.Sin(rotation);
            double[,] b = { { 0, 0 }, { length, 0 }, { length, width }, { 0, width } };
            for (int zi = 0; zi < 2; zi++)
                for (int i = 0; i < 4; i++)
                    VertexList.Add(new gPoint(corner.x + b[i, 0] * c - b[i, 1] * s, corner.y + b[i, 0] * s + b[i, 1] * c, corner.z + zi * height));
            int col = -1;
            AddFaceItem(1, 2, 3, 4, col); AddFaceItem(5, 6, 7, 8, col);
            for (int i = 0; i < 4; i++) { int j = (i + 1) % 4; AddFaceItem(i + 1, j + 1, j + 5, i + 5, col); }
        }

        /// <summary>A sphere of <paramref name="rows"/> x <paramref name="columns"/> faces.</summary>
        public void CreateSphere(gPoint center, double radius, int rows, int columns)
        {
            VertexList = new gPoints(); FaceList = new vdArray<int>();
            for (int i = 0; i <= rows; i++)
            {
                double phi = Math.PI * i / rows - Math.PI / 2;
                for (int j = 0; j < columns; j++)
                {
                    double th = 2 * Math.PI * j / columns;
                    VertexList.Add(new gPoint(center.x + radius * Math.Cos(phi) * Math.Cos(th), center.y + radius * Math.Cos(phi) * Math.Sin(th), center.z + radius * Math.Sin(phi)));
                }
            }
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < columns; j++)
                {
                    int a = i * columns + j + 1, b = i * columns + (j + 1) % columns + 1;
                    AddFaceItem(a, b, b + columns, a + columns, -1);
                }
        }

        protected override void CloneParts()
        {
            base.CloneParts();
            var v = new gPoints(); foreach (var p in VertexList) v.Add(new gPoint(p)); VertexList = v;
            FaceList = new vdArray<int>(FaceList);
        }
        internal override IEnumerable<gPoint> OutlinePoints() { return VertexList; }
        public override bool Transformby(Matrix m) { foreach (var p in VertexList) p.CopyFrom(m.Transform(p)); return true; }
    }

    public class vd3DFace : vdFigure
    {
        public vd3DFace() { }
        public vd3DFace(vdDocument document, gPoint p1, gPoint p2, gPoint p3, gPoint p4)
        {
            SetUnRegisterDocument(document); setDocumentDefaults();
            VertexList = new gPoints { new gPoint(p1), new gPoint(p2), new gPoint(p3), new gPoint(p4) };
        }
        public gPoints VertexList { get; set; } = new gPoints();
        protected override void CloneParts() { base.CloneParts(); var v = new gPoints(); foreach (var p in VertexList) v.Add(new gPoint(p)); VertexList = v; }
        internal override IEnumerable<gPoint> OutlinePoints() { return VertexList; }
        public override bool Transformby(Matrix m) { foreach (var p in VertexList) p.CopyFrom(m.Transform(p)); return true; }
    }

    /// <summary>A list of layer names, compared with or without case.</summary>
    public class vdLayerNameList : vdArray<string>
    {
        public bool Contains(string name, bool ignoreCase) { return Exists(n => string.Equals(n, name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal)); }
        public new bool RemoveItem(string name) { return RemoveAll(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)) > 0; }
    }

    /// <summary>A window in a layout onto the model, with its own view.</summary>
    public class vdViewport : vdFigure
    {
        public enum ViewportVisibilityLogicFlag { Default = 0, FrozenLayer = 1, VisibleLayer = 2 }

        public vdViewport() { }
        public vdViewport(vdDocument document) { SetUnRegisterDocument(document); setDocumentDefaults(); }
        public gPoint Center { get; set; } = new gPoint();
        public double Width { get; set; }
        public double Height { get; set; }
        public vdFigure ClipObj { get; set; }
        public gPoint ViewCenter { get; set; } = new gPoint();
        public double ViewSize { get; set; } = 100.0;
        public Matrix World2ViewMatrix { get; set; } = new Matrix();
        public double FocalLength { get; set; } = 50.0;
        public double LensAngle { get; set; } = 40.0;
        public vdRender.VdConstPerspectiveMod PerspectiveMod { get; set; }
        public vdRender.Mode RenderMode { get; set; }
        public vdSectionClips Sections { get; } = new vdSectionClips();
        public vdLayerNameList FrozenLayerList { get; } = new vdLayerNameList();
        public vdLayerNameList VisibleLayerList { get; } = new vdLayerNameList();
        public bool IgnoreFrozenLayers { get; set; }
        public ViewportVisibilityLogicFlag ViewportVisibilityLogic { get; set; }
        public bool ShowUCSAxis { get; set; } = true;
        /// <summary>Fits the viewport's view to the rectangle of two points.</summary>
        public void ZoomWindow(gPoint p1, gPoint p2)
        {
            var a = World2ViewMatrix.Transform(p1); var b = World2ViewMatrix.Transform(p2);
            ViewCenter = new gPoint((a.x + b.x) / 2, (a.y + b.y) / 2, 0);
            double aspect = Height > 0 ? Width / Height : 1.0;
            double size = Math.Max(Math.Abs(b.y - a.y), Math.Abs(b.x - a.x) / aspect);
            if (size > 0) ViewSize = size;
        }
        internal override IEnumerable<gPoint> OutlinePoints()
        {
            yield return new gPoint(Center.x - Width / 2, Center.y - Height / 2, Center.z);
            yield return new gPoint(Center.x + Width / 2, Center.y + Height / 2, Center.z);
        }
    }

    /// <summary>A line through a base point, endless in both directions.</summary>
    public class vdInfinityLine : vdFigure
    {
        public vdInfinityLine() { }
        public vdInfinityLine(gPoint basePoint, Vector direction) { BasePoint = new gPoint(basePoint); Direction = new Vector(direction.x, direction.y, direction.z); }
        public gPoint BasePoint { get; set; } = new gPoint();
        public Vector Direction { get; set; } = new Vector(1, 0, 0);
        protected override void CloneParts() { base.CloneParts(); BasePoint = new gPoint(BasePoint); Direction = new Vector(Direction.x, Direction.y, Direction.z); }
        internal override IEnumerable<gPoint> OutlinePoints() { yield return new gPoint(BasePoint); }
    }

    public class vdDimension : vdFigure
    {
        public vdDimension() { }
        public vdDimension(vdDocument document) { SetUnRegisterDocument(document); setDocumentDefaults(); }
        public gPoint DefPoint1 { get; set; } = new gPoint();
        public gPoint DefPoint2 { get; set; } = new gPoint();
        public gPoint LinePosition { get; set; } = new gPoint();
        public double Rotation { get; set; }
        public vdFigure ReferenceObj { get; set; }
        public double TextHeight { get; set; } = 0.18;
        public double TextDist { get; set; } = 0.09;
        public double ArrowSize { get; set; } = 0.18;
        public int DecimalPrecision { get; set; } = 4;
        public bool ExtLineVisible { get; set; } = true;
        public bool LineIsInvisible { get; set; }
        public bool TextBackGroundMask { get; set; }
        public vdColor TextBackGroundMaskColor { get; set; } = new vdColor(vdColor.ColorType.BackGroundColor);
        public vdTextstyle TextStyle { get; set; } = new vdTextstyle();
        protected override void CloneParts() { base.CloneParts(); DefPoint1 = new gPoint(DefPoint1); DefPoint2 = new gPoint(DefPoint2); LinePosition = new gPoint(LinePosition); }
        internal override IEnumerable<gPoint> OutlinePoints() { yield return DefPoint1; yield return DefPoint2; yield return LinePosition; }
    }

    public class vdImage : vdFigure
    {
        public vdImage() { }
        public vdImage(vdDocument document) { SetUnRegisterDocument(document); setDocumentDefaults(); }
        public vdImageDef ImageDefinition { get; set; }
        public gPoint InsertionPoint { get; set; } = new gPoint();
        public double Width { get; set; }
        public double Height { get; set; }
        public double ImageScale { get; set; } = 1.0;
        public VdConstImg Display { get; set; }
        protected override void CloneParts() { base.CloneParts(); InsertionPoint = new gPoint(InsertionPoint); }
        internal override IEnumerable<gPoint> OutlinePoints() { yield return new gPoint(InsertionPoint); yield return new gPoint(InsertionPoint.x + Width, InsertionPoint.y + Height, InsertionPoint.z); }
    }

    public class vdLeader : vdFigure
    {
        public enum DimLeaderType { ExLeaderStraight, ExLeaderSpline }
        public gPoints VertexList { get; set; } = new gPoints();
        public double ArrowSize { get; set; }
        public DimLeaderType LeaderType { get; set; }
        protected override void CloneParts() { base.CloneParts(); var v = new gPoints(); foreach (var p in VertexList) v.Add(new gPoint(p)); VertexList = v; }
        internal override IEnumerable<gPoint> OutlinePoints() { return VertexList; }
    }

    /// <summary>A hatch bounded by curves.</summary>
    public class vdPolyhatch : vdFigure
    {
        public vdPolyhatch() { }
        public vdPolyhatch(vdDocument document) { SetUnRegisterDocument(document); setDocumentDefaults(); }
        public vdHatchProperties HatchProperties { get; set; }
        public vdArray<vdCurves> PolyCurves { get; } = new vdArray<vdCurves>();
        internal override IEnumerable<gPoint> OutlinePoints()
        {
            foreach (var cs in PolyCurves) foreach (var c in cs) foreach (var p in c.BoundingBox.IsEmpty ? new gPoint[0] : new[] { c.BoundingBox.Min, c.BoundingBox.Max }) yield return p;
        }
    }
}
