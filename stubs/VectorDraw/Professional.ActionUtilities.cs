// Stand-in for the CAD library's user-action and command namespace
// (VectorDraw.Professional.ActionUtilities): the library is a whole CAD system that no registry serves.
// There is no interactive user here: requests for user input answer from the inputs that the caller
// (a host program or a test in the user's place) queued with vdActionUtility.QueueInput, in order,
// and answer "cancelled" when none is queued. Commands given their data (erase, copy, move by two
// points, offset, area) do their work on the document.
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Actions;
using VectorDraw.Geometry;

namespace VectorDraw.Professional.ActionUtilities
{
    /// <summary>
    /// Requests for user input. Each takes the next queued input; with none queued, or when that
    /// input is not of the kind asked (a queued null included), it answers "cancelled" (Cancel, null
    /// or no value) and the input is used up.
    /// </summary>
    public class vdActionUtility
    {
        readonly vdDocument doc;
        readonly Queue<object> inputs = new Queue<object>();
        internal vdActionUtility(vdDocument document) { doc = document; }

        /// <summary>Queues the user's answers: a gPoint (a point), a vdFigure (a picked entity), a double, a string (a text or a keyword).</summary>
        public void QueueInput(params object[] answers) { foreach (var a in answers) inputs.Enqueue(a); }
        /// <summary>The number of queued answers not yet taken.</summary>
        public int QueuedInputs { get { return inputs.Count; } }
        object Next() { return inputs.Count > 0 ? inputs.Dequeue() : null; }
        /// <summary>A point, or a string (a keyword typed instead).</summary>
        object NextPointOrKeyword() { var o = Next(); return o is gPoint p ? new gPoint(p) : o as string; }
        static StatusCode Status(object answer) { return answer != null ? StatusCode.Success : StatusCode.Cancel; }

        public void SetAcceptedStringValues(string[] values, string defaultValue) { }

        public StatusCode getUserPoint(out gPoint point) { point = NextPointOrKeyword() as gPoint; return Status(point); }
        public object getUserPoint() { return NextPointOrKeyword(); }
        /// <summary>The picked entity; the pick point is its first outline point.</summary>
        public StatusCode getUserEntity(out vdFigure figure, out gPoint pickPoint)
        {
            figure = Next() as vdFigure; pickPoint = null;
            if (figure != null) foreach (var p in figure.OutlinePoints()) { pickPoint = new gPoint(p); break; }
            return Status(figure);
        }
        public StatusCode getUserDouble(out double value) { var o = Next(); value = o is double d ? d : 0; return Status(o as double?); }
        public string getUserString() { return Next() as string; }
        public StatusCode getUserRefPoint(gPoint reference, out gPoint point) { point = NextPointOrKeyword() as gPoint; return Status(point); }
        public object getUserRefPoint(gPoint reference) { return NextPointOrKeyword(); }
        /// <summary>The second point of a line from <paramref name="reference"/>, or a keyword.</summary>
        public object getUserRefPointLine(gPoint reference) { return NextPointOrKeyword(); }
        public object getUserRect(gPoint reference) { return null; }
        public object getUserPan() { return null; }
        /// <summary>The picked entities queued in a row, as one selection; "cancelled" (null) when no entity is queued next.</summary>
        public vdSelection getUserSelection()
        {
            if (!(inputs.Count > 0 && inputs.Peek() is vdFigure)) { Next(); return null; }
            var selection = new vdSelection { Document = doc };
            while (inputs.Count > 0 && inputs.Peek() is vdFigure) selection.Add((vdFigure)Next());
            return selection;
        }
        public gPoints getUserPerigramViewCS(bool a, bool b) { return null; }
    }

    /// <summary>The document's commands.</summary>
    public class vdCommandAction
    {
        readonly vdDocument doc;
        internal vdCommandAction(vdDocument document) { doc = document; }

        static bool IsUser(object o) { return o is string; }
        static IEnumerable<vdFigure> Items(object selection)
        {
            if (selection is vdEntities ents) { foreach (var f in ents.ToArray()) if (!f.Deleted) yield return f; }
            else if (selection is vdFigure f1) yield return f1;
        }

        /// <summary>Zoom "E" (extents), "W" (window of two world points), "S" (scale the view size by a factor).</summary>
        public void Zoom(string how, object a, object b)
        {
            var lay = doc.ActiveLayOut;
            switch ((how ?? "").ToUpperInvariant())
            {
                case "E": lay.ZoomExtents(); break;
                case "W":
                    if (a is gPoint p1 && b is gPoint p2) lay.ZoomWindow(lay.World2ViewMatrix.Transform(p1), lay.World2ViewMatrix.Transform(p2));
                    break;
                case "S":
                    double f = Convert.ToDouble(a);
                    if (f > 0) lay.ViewSize /= f;
                    break;
            }
        }

        /// <summary>Sets a standard 3D view direction ("VTop", "VFront", ...) of the active layout.</summary>
        public void View3D(string view)
        {
            var m = new Matrix();
            switch ((view ?? "").ToUpperInvariant())
            {
                case "VFRONT": m.RotateXMatrix(-Math.PI / 2); break;
                case "VBACK": m.RotateZMatrix(Math.PI); m.RotateXMatrix(-Math.PI / 2); break;
                case "VLEFT": m.RotateZMatrix(Math.PI / 2); m.RotateXMatrix(-Math.PI / 2); break;
                case "VRIGHT": m.RotateZMatrix(-Math.PI / 2); m.RotateXMatrix(-Math.PI / 2); break;
                case "VBOTTOM": m.RotateXMatrix(Math.PI); break;
                case "VISOSW": m.RotateZMatrix(Math.PI / 4); m.RotateXMatrix(-Math.PI / 3); break;
            }
            doc.ActiveLayOut.World2ViewMatrix = m;
        }

        public static void View3D_Render(vdDocument document) { document.RenderMode = VectorDraw.Render.vdRender.Mode.Render; }
        public static void View3D_Wire2d(vdDocument document) { document.RenderMode = VectorDraw.Render.vdRender.Mode.Wire2d; }

        /// <summary>
        /// Undo groups: "BEGIN" opens one and keeps the layer table (each layer's name, on, frozen,
        /// lock, colour, line type and weight, deleted flag), the active layer and every entity's
        /// layer and deleted flag; "END" closes it; "" or "U" takes back the open group (else the
        /// last closed one) by restoring that state. Other changes are not recorded.
        /// </summary>
        public void Undo(string what)
        {
            switch ((what ?? "").Trim().ToUpperInvariant())
            {
                case "BEGIN": undoOpen.Push(new UndoGroup(doc)); break;
                case "END": if (undoOpen.Count > 0) undoClosed = undoOpen.Pop(); break;
                case "":
                case "U":
                    if (undoOpen.Count > 0) undoOpen.Pop().Restore();
                    else if (undoClosed != null) { undoClosed.Restore(); undoClosed = null; }
                    break;
            }
        }
        readonly Stack<UndoGroup> undoOpen = new Stack<UndoGroup>();
        UndoGroup undoClosed;

        sealed class UndoGroup
        {
            readonly vdDocument doc;
            readonly vdLayer active;
            readonly List<vdLayer> layers = new List<vdLayer>();
            readonly List<vdLayer> states = new List<vdLayer>();
            readonly List<Tuple<vdFigure, vdLayer, bool>> figures = new List<Tuple<vdFigure, vdLayer, bool>>();

            internal UndoGroup(vdDocument document)
            {
                doc = document;
                active = doc.ActiveLayer;
                foreach (vdLayer l in doc.Layers) { layers.Add(l); states.Add((vdLayer)l.Clone(doc)); }
                foreach (var f in doc.AllFigures()) figures.Add(Tuple.Create(f, f.Layer, f.Deleted));
            }

            internal void Restore()
            {
                foreach (vdLayer l in doc.Layers.ToArray()) if (!layers.Contains(l)) doc.Layers.RemoveItem(l);
                for (int i = 0; i < layers.Count; i++)
                {
                    vdLayer l = layers[i], s = states[i];
                    l.Name = s.Name; l.On = s.On; l.Frozen = s.Frozen; l.Lock = s.Lock; l.Deleted = s.Deleted;
                    l.PenColor = s.PenColor; l.LineType = s.LineType; l.LineWeight = s.LineWeight;
                    if (!doc.Layers.Contains(l)) doc.Layers.Insert(Math.Min(i, doc.Layers.Count), l);
                }
                doc.ActiveLayer = active;
                foreach (var f in figures) { f.Item1.Layer = f.Item2; f.Item1.Deleted = f.Item3; }
            }
        }

        public void Cancel() { }
        public void Cancel1() { }
        public void RegenAll() { }
        /// <summary>Interactive selection: nobody picks, so nothing is selected.</summary>
        public bool CmdSelect(string command) { return false; }

        /// <summary>Marks the entities deleted.</summary>
        public bool CmdErase(object selection)
        {
            if (IsUser(selection)) return false;
            foreach (var f in Items(selection)) f.Deleted = true;
            return true;
        }

        static bool Transform(object selection, Matrix m)
        {
            bool any = false;
            foreach (var f in Items(selection)) { f.Transformby(m); any = true; }
            return any;
        }

        /// <summary>Moves the entities from <paramref name="from"/> to <paramref name="to"/>; a "USER" point is asked for and cancelled.</summary>
        public bool CmdMove(object selection, object from, object to)
        {
            if (IsUser(selection) || !(from is gPoint p1) || !(to is gPoint p2)) return false;
            var m = new Matrix(); m.TranslateMatrix(p2 - p1);
            return Transform(selection, m);
        }

        /// <summary>Copies the entities displaced from <paramref name="from"/> to <paramref name="to"/> into the active layout.</summary>
        public bool CmdCopy(object selection, object from, object to)
        {
            if (IsUser(selection) || !(from is gPoint p1) || !(to is gPoint p2)) return false;
            var m = new Matrix(); m.TranslateMatrix(p2 - p1);
            foreach (var f in new List<vdFigure>(Items(selection)))
            {
                var c = (vdFigure)f.Clone(doc);
                c.Transformby(m);
                doc.ActiveLayOut.Entities.AddItem(c);
            }
            return true;
        }

        /// <summary>Turns the entities about <paramref name="basePoint"/> by <paramref name="angle"/> (radians); "USER" is cancelled.</summary>
        public bool CmdRotate(object selection, object basePoint, object angle)
        {
            if (IsUser(selection) || !(basePoint is gPoint bp) || IsUser(angle) || angle == null) return false;
            var m = new Matrix(); m.TranslateMatrix(bp * -1.0); m.RotateZMatrix(Convert.ToDouble(angle)); m.TranslateMatrix(bp);
            return Transform(selection, m);
        }

        /// <summary>Turns the entities by <paramref name="angle"/> (radians) about the axis through the first two points ("2P").</summary>
        public bool CmdRotate3d(string how, object selection, gPoints axis, double angle)
        {
            if (IsUser(selection) || axis == null || axis.Count < 2) return false;
            var a = axis[0]; var dir = new Vector(axis[0], axis[1]); dir.Normalize();
            // Rodrigues rotation about the axis through a
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c, x = dir.x, y = dir.y, z = dir.z;
            var r = new Matrix();
            r.A00 = t * x * x + c; r.A01 = t * x * y - s * z; r.A02 = t * x * z + s * y;
            r.A10 = t * x * y + s * z; r.A11 = t * y * y + c; r.A12 = t * y * z - s * x;
            r.A20 = t * x * z - s * y; r.A21 = t * y * z + s * x; r.A22 = t * z * z + c;
            var m = new Matrix(); m.TranslateMatrix(a * -1.0); m.Multiply(r); m.TranslateMatrix(a);
            return Transform(selection, m);
        }

        /// <summary>Scales the entities about <paramref name="basePoint"/>; "USER" is cancelled.</summary>
        public bool CmdScale(object selection, object basePoint, object factor)
        {
            if (IsUser(selection) || !(basePoint is gPoint bp) || IsUser(factor) || factor == null) return false;
            double s = Convert.ToDouble(factor);
            var m = new Matrix(); m.TranslateMatrix(bp * -1.0); m.ScaleMatrix(s, s, s); m.TranslateMatrix(bp);
            return Transform(selection, m);
        }

        /// <summary>Stretching needs the user's window and points: cancelled.</summary>
        public bool CmdStretch(object selection, object a, object b, object c, object d) { return false; }

        /// <summary>
        /// Area (plan, signed: counter-clockwise positive) and perimeter of a closed figure
        /// ("E": an entity given).
        /// </summary>
        public bool CmdArea(string how, object figure, out double area, out double perimeter)
        {
            area = 0; perimeter = 0;
            if (!(figure is vdFigure f)) return false;
            if (f is vdCircle c && !(f is vdArc)) { area = Math.PI * c.Radius * c.Radius; perimeter = 2 * Math.PI * c.Radius; return true; }
            if (!(f is vdCurve cu)) return false;
            var pts = cu.WorldPoints();
            if (pts.Count < 2) return false;
            if (pts[0].Distance3D(pts[pts.Count - 1]) > 1e-9) pts.Add(new gPoint(pts[0]));
            for (int i = 0; i + 1 < pts.Count; i++)
            {
                area += pts[i].x * pts[i + 1].y - pts[i + 1].x * pts[i].y;
                perimeter += pts[i].Distance3D(pts[i + 1]);
            }
            area /= 2;
            return true;
        }

        /// <summary>
        /// Offsets a circle, rectangle or polyline (without bulges) by <paramref name="distance"/> to
        /// the side of <paramref name="sidePoint"/> and adds the result to the active layout.
        /// </summary>
        public bool CmdOffset(vdFigure figure, double distance, gPoint sidePoint)
        {
            if (figure == null || sidePoint == null || distance <= 0) return false;
            vdFigure result = null;
            if (figure is vdCircle c && !(figure is vdArc))
            {
                double d = c.Center.Distance2D(sidePoint) > c.Radius ? distance : -distance;
                if (c.Radius + d <= 0) return false;
                var nc = (vdCircle)c.Clone(doc); nc.Radius = c.Radius + d; result = nc;
            }
            else if (figure is vdPolyline || figure is vdRect || figure is vdLine)
            {
                var cu = (vdCurve)figure;
                var pts = cu.WorldPoints();
                var off = OffsetPoints(pts, distance, sidePoint);
                if (off == null) return false;
                var pl = new vdPolyline(doc, new Vertexes(off));
                pl.Layer = figure.Layer; pl.PenColor = new vdColor(figure.PenColor); pl.LineType = figure.LineType; pl.LineWeight = figure.LineWeight;
                bool closed = pts.Count > 2 && pts[0].Distance3D(pts[pts.Count - 1]) < 1e-9;
                if (closed) { pl.VertexList.RemoveAt(pl.VertexList.Count - 1); pl.Flag = VdConstPlineFlag.PlFlagCLOSE; }
                result = pl;
            }
            if (result == null) return false;
            doc.ActiveLayOut.Entities.AddItem(result);
            return true;
        }

        /// <summary>Miter offset of a point chain (closed when first and last point coincide).</summary>
        static gPoints OffsetPoints(gPoints src, double distance, gPoint side)
        {
            var pts = new List<gPoint>();
            foreach (var p in src) if (pts.Count == 0 || pts[pts.Count - 1].Distance2D(p) > 1e-12) pts.Add(p);
            bool closed = pts.Count > 3 && pts[0].Distance2D(pts[pts.Count - 1]) < 1e-9;
            if (closed) pts.RemoveAt(pts.Count - 1);
            int n = pts.Count;
            if (n < 2) return null;

            double sign;
            if (closed)
            {
                double a = 0; for (int i = 0; i < n; i++) { var p = pts[i]; var q = pts[(i + 1) % n]; a += p.x * q.y - q.x * p.y; }
                bool inside = PointInPolygon(pts, side);
                // left normal points inside for a counter-clockwise ring
                sign = (a > 0) == inside ? 1 : -1;
            }
            else
            {
                var p = pts[0]; var q = pts[1];
                double cross = (q.x - p.x) * (side.y - p.y) - (q.y - p.y) * (side.x - p.x);
                sign = cross >= 0 ? 1 : -1;
            }
            double d = distance * sign;
            int segs = closed ? n : n - 1;
            var lines = new List<(gPoint p, double dx, double dy)>();
            for (int i = 0; i < segs; i++)
            {
                var p = pts[i]; var q = pts[(i + 1) % n];
                double len = p.Distance2D(q); double ux = (q.x - p.x) / len, uy = (q.y - p.y) / len;
                lines.Add((new gPoint(p.x - uy * d, p.y + ux * d, p.z), ux, uy));
            }
            var r = new gPoints();
            Func<int, int, gPoint> meet = (i, j) =>
            {
                var a = lines[i]; var b = lines[j];
                double den = a.dx * b.dy - a.dy * b.dx;
                if (Math.Abs(den) < 1e-12) return new gPoint(b.p);
                double t = ((b.p.x - a.p.x) * b.dy - (b.p.y - a.p.y) * b.dx) / den;
                return new gPoint(a.p.x + a.dx * t, a.p.y + a.dy * t, a.p.z);
            };
            if (closed)
            {
                for (int i = 0; i < segs; i++) r.Add(meet((i - 1 + segs) % segs, i));
                r.Add(new gPoint(r[0]));
            }
            else
            {
                r.Add(new gPoint(lines[0].p));
                for (int i = 1; i < segs; i++) r.Add(meet(i - 1, i));
                var last = lines[segs - 1]; var end = pts[n - 1];
                r.Add(new gPoint(end.x - last.dy * d, end.y + last.dx * d, end.z));
            }
            return r;
        }

        static bool PointInPolygon(List<gPoint> poly, gPoint p)
        {
            bool inside = false;
            for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
                if ((poly[i].y > p.y) != (poly[j].y > p.y) && p.x < (poly[j].x - poly[i].x) * (p.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x) inside = !inside;
            return inside;
        }
    }
}
