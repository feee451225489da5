// Stand-in for the CAD library's drawing files (part of VectorDraw.Professional.vdObjects): the library
// is a whole CAD system that no registry serves, and its file formats are not decoded here. A
// document is kept in a plain XML form of the stand-in's own: tables, layouts, blocks and entities
// with their settable properties and extended data, so they come back the same after a save and an
// open.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Generics;
using VectorDraw.Geometry;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdObjects
{
    internal static class vdDocumentIO
    {
        const string Root = "VectorDrawStandInDocument";
        static readonly CultureInfo IC = CultureInfo.InvariantCulture;
        static readonly Type[] FigureTypes = typeof(vdFigure).Assembly.GetTypes().Where(t => typeof(vdPrimary).IsAssignableFrom(t) && !t.IsAbstract).ToArray();

        internal static bool IsOwnFormat(string file)
        {
            try { using (var r = System.Xml.XmlReader.Create(file)) { r.MoveToContent(); return r.Name == Root; } }
            catch (Exception) { return false; }
        }

        // ---- save ----------------------------------------------------------------------------
        internal static void Save(vdDocument doc, string file)
        {
            var root = new XElement(Root);
            root.Add(new XElement("LineTypes", doc.LineTypes.Select(o => Obj(o))));
            root.Add(new XElement("TextStyles", doc.TextStyles.Select(o => Obj(o))));
            root.Add(new XElement("Layers", doc.Layers.Select(o => Obj(o))));
            root.Add(new XElement("Images", doc.Images.Select(o => Obj(o, new XAttribute("file", o.Image.FileName ?? "")))));
            root.Add(new XElement("Blocks", doc.Blocks.Select(b => Obj(b, new XElement("Entities", b.Entities.Select(f => Obj(f)))))));
            root.Add(new XElement("Model", Obj(doc.Model, new XElement("Entities", doc.Model.Entities.Select(f => Obj(f))))));
            root.Add(new XElement("Layouts", doc.LayOuts.Select(l => Obj(l, new XElement("Entities", l.Entities.Select(f => Obj(f)))))));
            root.Add(new XElement("Active", new XAttribute("layer", doc.ActiveLayer?.Name ?? "")));
            new XDocument(root).Save(file);
        }

        static IEnumerable<PropertyInfo> Props(Type t)
        {
            return t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && p.Name != "Document" && p.Name != "Handle" && p.Name != "Entities" && p.Name != "ActiveViewPort")
                .Where(p => p.GetSetMethod() != null || p.Name == "XProperties" || p.Name == "Attributes" || p.Name == "FaceList" || p.Name == "VertexList" || p.Name == "GradientColors");
        }

        static XElement Obj(vdPrimary o, params object[] extra)
        {
            var e = new XElement("Object", new XAttribute("type", o.GetType().Name), new XAttribute("deleted", o.Deleted));
            foreach (var p in Props(o.GetType()))
            {
                if (p.Name == "Deleted") continue;
                var v = p.GetValue(o, null);
                if (v == null) continue;
                var pe = Value(p.Name, v);
                if (pe != null) e.Add(pe);
            }
            e.Add(extra);
            return e;
        }

        static XElement Value(string name, object v)
        {
            var e = new XElement("P", new XAttribute("n", name));
            switch (v)
            {
                case string s: e.Add(new XAttribute("t", "s"), s); break;
                case double d: e.Add(new XAttribute("t", "d"), d.ToString("R", IC)); break;
                case int i: e.Add(new XAttribute("t", "i"), i.ToString(IC)); break;
                case short sh: e.Add(new XAttribute("t", "h"), sh.ToString(IC)); break;
                case byte b: e.Add(new XAttribute("t", "y"), b.ToString(IC)); break;
                case bool bo: e.Add(new XAttribute("t", "b"), bo); break;
                case long l: e.Add(new XAttribute("t", "l"), l.ToString(IC)); break;
                case float f: e.Add(new XAttribute("t", "f"), f.ToString("R", IC)); break;
                case DateTime dt: e.Add(new XAttribute("t", "dt"), dt.ToString("o", IC)); break;
                case Enum en: e.Add(new XAttribute("t", "e"), Convert.ToInt64(en).ToString(IC)); break;
                case Vertexes vs: e.Add(new XAttribute("t", "vs"), vs.Select(Pt)); break;
                case gPoints ps: e.Add(new XAttribute("t", "ps"), ps.Select(Pt)); break;
                case gPoint p: e.Add(new XAttribute("t", "p"), Pt(p).Value); break;
                case vdColor c: e.Add(new XAttribute("t", "c"), c.Save()); break;
                case vdArray<int> ints: e.Add(new XAttribute("t", "ia"), string.Join(" ", ints.Select(x => x.ToString(IC)))); break;
                case vdXProperties xs: e.Add(new XAttribute("t", "x"), xs.Select(x => Value(x.Name ?? "", x.PropValue ?? ""))); break;
                case vdAttributes at: e.Add(new XAttribute("t", "at"), at.Select(a => Obj(a))); break;
                case vdHatchProperties h:
                    e.Add(new XAttribute("t", "hp"), Value("FillMode", h.FillMode), Value("FillColor", h.FillColor), Value("FillBkColor", h.FillBkColor), Value("DrawBoundary", h.DrawBoundary));
                    break;
                case ElevatedGradientColors g:
                    e.Add(new XAttribute("t", "g"), g.Elevations.Select(x => new XElement("E", x.ToString("R", IC), new XAttribute("c", g.GetAt(x).ToArgb()))));
                    break;
                case vdLayer la: e.Add(new XAttribute("t", "rl"), la.Name); break;
                case vdLineType lt: e.Add(new XAttribute("t", "rt"), lt.Name); break;
                case vdTextstyle ts when ts.Name != null: e.Add(new XAttribute("t", "rs"), ts.Name); break;
                case vdBlock bl: e.Add(new XAttribute("t", "rb"), bl.Name); break;
                case vdImageDef im: e.Add(new XAttribute("t", "ri"), im.Name); break;
                default: return null;
            }
            return e;
        }

        static XElement Pt(gPoint p)
        {
            string s = p.x.ToString("R", IC) + " " + p.y.ToString("R", IC) + " " + p.z.ToString("R", IC);
            if (p is Vertex v && v.Bulge != 0) s += " " + v.Bulge.ToString("R", IC);
            return new XElement("V", s);
        }

        // ---- load ----------------------------------------------------------------------------
        internal static void Load(vdDocument doc, string file)
        {
            var root = XDocument.Load(file).Root;
            foreach (var e in root.Element("LineTypes").Elements()) { var o = (vdLineType)Make(e, doc); if (doc.LineTypes.FindName(o.Name) == null) doc.LineTypes.AddItem(o); }
            foreach (var e in root.Element("TextStyles").Elements()) { var o = (vdTextstyle)Make(e, doc); var old = doc.TextStyles.FindName(o.Name); if (old != null) doc.TextStyles.RemoveItem(old); doc.TextStyles.AddItem(o); }
            foreach (var e in root.Element("Layers").Elements()) { var o = (vdLayer)Make(e, doc); var old = doc.Layers.FindName(o.Name); if (old != null) doc.Layers.RemoveItem(old); doc.Layers.AddItem(o); }
            foreach (var e in root.Element("Images").Elements()) { var o = (vdImageDef)Make(e, doc); var f = (string)e.Attribute("file"); if (!string.IsNullOrEmpty(f)) o.Image.SelectImage(f); doc.Images.AddItem(o); }
            // blocks first without entities, so that inserts find them
            var blocks = root.Element("Blocks").Elements().ToList();
            foreach (var e in blocks) doc.Blocks.AddItem((vdBlock)Make(e, doc));
            foreach (var e in blocks)
            {
                var b = doc.Blocks.FindName(Prop(e, "Name"));
                foreach (var fe in e.Element("Entities").Elements()) b.Entities.AddItem((vdFigure)Make(fe, doc));
            }
            var model = root.Element("Model").Element("Object");
            Fill(doc.Model, model, doc);
            foreach (var fe in model.Element("Entities").Elements()) doc.Model.Entities.AddItem((vdFigure)Make(fe, doc));
            foreach (var le in root.Element("Layouts").Elements())
            {
                var l = (vdLayout)Make(le, doc);
                doc.LayOuts.AddItem(l);
                foreach (var fe in le.Element("Entities").Elements()) l.Entities.AddItem((vdFigure)Make(fe, doc));
            }
            var active = doc.Layers.FindName((string)root.Element("Active")?.Attribute("layer"));
            if (active != null) doc.ActiveLayer = active;
        }

        static string Prop(XElement e, string name) { return e.Elements("P").FirstOrDefault(p => (string)p.Attribute("n") == name)?.Value; }

        static vdPrimary Make(XElement e, vdDocument doc)
        {
            var tn = (string)e.Attribute("type");
            var t = FigureTypes.First(x => x.Name == tn);
            vdPrimary o;
            if (t == typeof(vdLayoutSplit))
                o = new vdLayoutSplit(doc, Prop(e, "Name"), (vdLayoutSplit.SplitStyleEnum)0);
            else
                o = (vdPrimary)Activator.CreateInstance(t, true);
            o.Document = doc;
            Fill(o, e, doc);
            return o;
        }

        static void Fill(vdPrimary o, XElement e, vdDocument doc)
        {
            o.Deleted = (bool?)e.Attribute("deleted") ?? false;
            var props = Props(o.GetType()).ToDictionary(p => p.Name);
            foreach (var pe in e.Elements("P"))
            {
                if (!props.TryGetValue((string)pe.Attribute("n"), out var p)) continue;
                var v = Read(pe, p.PropertyType, doc);
                if (p.Name == "XProperties") { foreach (vdXProperty x in (vdXProperties)v) o.XProperties.AddItem(x); continue; }
                if (p.Name == "Attributes") { var at = ((vdInsert)o).Attributes; foreach (var a in (vdAttributes)v) at.Add(a); continue; }
                if (p.GetSetMethod() == null) continue;
                p.SetValue(o, v, null);
            }
        }

        static object Read(XElement pe, Type type, vdDocument doc)
        {
            string v = pe.Value;
            switch ((string)pe.Attribute("t"))
            {
                case "s": return v;
                case "d": return double.Parse(v, IC);
                case "i": return int.Parse(v, IC);
                case "h": return short.Parse(v, IC);
                case "y": return byte.Parse(v, IC);
                case "b": return bool.Parse(v);
                case "l": return long.Parse(v, IC);
                case "f": return float.Parse(v, IC);
                case "dt": return DateTime.Parse(v, IC, DateTimeStyles.RoundtripKind);
                case "e": return type.IsEnum ? Enum.ToObject(type, long.Parse(v, IC)) : (object)long.Parse(v, IC);
                case "p": { var p = ParsePt(v); return type == typeof(Vector) ? new Vector(p.x, p.y, p.z) : type == typeof(Vertex) ? new Vertex(p) : (object)p; }
                case "vs": { var r = new Vertexes(); foreach (var x in pe.Elements("V")) r.Add(ParsePt(x.Value)); return r; }
                case "ps": { var r = new gPoints(); foreach (var x in pe.Elements("V")) r.Add(new gPoint(ParsePt(x.Value))); return r; }
                case "c": return vdColor.Load(v);
                case "ia": return new vdArray<int>(v.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x, IC)));
                case "x":
                    {
                        var r = new vdXProperties();
                        foreach (var x in pe.Elements("P")) r.AddItem(new vdXProperty((string)x.Attribute("n"), Read(x, typeof(object), doc)));
                        return r;
                    }
                case "at": { var r = new vdAttributes(); foreach (var x in pe.Elements("Object")) r.Add((vdAttrib)Make(x, doc)); return r; }
                case "hp":
                    {
                        var h = new vdHatchProperties();
                        foreach (var x in pe.Elements("P"))
                        {
                            var n = (string)x.Attribute("n");
                            if (n == "FillMode") h.FillMode = (VectorDraw.Professional.Constants.VdConstFill)Read(x, typeof(VectorDraw.Professional.Constants.VdConstFill), doc);
                            else if (n == "FillColor") h.FillColor = (vdColor)Read(x, typeof(vdColor), doc);
                            else if (n == "FillBkColor") h.FillBkColor = (vdColor)Read(x, typeof(vdColor), doc);
                            else if (n == "DrawBoundary") h.DrawBoundary = (bool)Read(x, typeof(bool), doc);
                        }
                        return h;
                    }
                case "g":
                    {
                        var g = new ElevatedGradientColors();
                        foreach (var x in pe.Elements("E")) { double el = double.Parse(x.Value, IC); g.Elevations.Add(el); g.SetAt(el, System.Drawing.Color.FromArgb((int)x.Attribute("c"))); }
                        return g;
                    }
                case "rl": return doc.Layers.FindName(v) ?? doc.Layers.Add(v);
                case "rt": return doc.LineTypes.FindName(v) ?? doc.LineTypes.Add(v);
                case "rs": return doc.TextStyles.FindName(v) ?? doc.TextStyles.Add(v);
                case "rb": return doc.Blocks.FindName(v) ?? doc.Blocks.Add(v);
                case "ri": return doc.Images.FindName(v);
            }
            return null;
        }

        static Vertex ParsePt(string s)
        {
            var a = s.Split(' ');
            var v = new Vertex(double.Parse(a[0], IC), double.Parse(a[1], IC), double.Parse(a[2], IC));
            if (a.Length > 3) v.Bulge = double.Parse(a[3], IC);
            return v;
        }

        /// <summary>A copy of a figure for another document: layer, line type, text style and block are taken by name there.</summary>
        internal static vdFigure CopyFigure(vdFigure f, vdDocument target)
        {
            var c = (vdFigure)f.Clone(target);
            if (ReferenceEquals(f.Document, target)) return c;
            if (f.Layer != null) { var l = target.Layers.FindName(f.Layer.Name); if (l == null) { l = (vdLayer)f.Layer.Clone(target); target.Layers.AddItem(l); } c.Layer = l; }
            if (f.LineType != null) c.LineType = target.LineTypes.FindName(f.LineType.Name) ?? target.LineTypes.Add(f.LineType.Name);
            if (c is vdText t && t.Style != null) t.Style = target.TextStyles.FindName(t.Style.Name) ?? target.TextStyles.InsertCopyOf(t.Style);
            if (c is vdInsert ins && ins.Block != null)
            {
                var b = target.Blocks.FindName(ins.Block.Name);
                if (b == null)
                {
                    b = new vdBlock(target, ins.Block.Name);
                    target.Blocks.AddItem(b);
                    foreach (vdFigure bf in ins.Block.Entities) b.Entities.AddItem(CopyFigure(bf, target));
                }
                ins.Block = b;
            }
            return c;
        }
    }
}
