// Stand-in for the CAD library's collection namespace (VectorDraw.Professional.vdCollections): the
// library is a whole CAD system that no registry serves. Collections add (registering the object's
// handle in the document), remove, find by name, iterate and count; selections select from the
// active layout by filter, by window or all visible entities.
using System;
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Generics;
using VectorDraw.Geometry;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdCollections
{
    /// <summary>A document table of named objects.</summary>
    public class vdNamedCollection<T> : vdArray<T> where T : vdPrimary
    {
        internal readonly vdDocument doc;
        readonly Func<T, string> nameOf;
        readonly Func<string, T> create;
        internal vdNamedCollection(vdDocument document, Func<T, string> nameOf, Func<string, T> create) { doc = document; this.nameOf = nameOf; this.create = create; }

        /// <summary>The item of that name (case ignored), or null.</summary>
        public T FindName(string name)
        {
            if (name == null) return null;
            foreach (var t in this) if (!t.Deleted && string.Equals(nameOf(t), name, StringComparison.OrdinalIgnoreCase)) return t;
            return null;
        }
        public new void AddItem(T item)
        {
            if (item == null || Contains(item)) return;
            if (item.Document == null) item.Document = doc;
            doc?.Register(item);
            base.Add(item);
        }
        public new bool RemoveItem(T item) { doc?.Unregister(item); return Remove(item); }
        /// <summary>Takes an item made outside the table into the document, as AddItem.</summary>
        public new void Add(T item) { AddItem(item); }
        /// <summary>Adds a new item of that name, or gives back the one there is.</summary>
        public T Add(string name)
        {
            var t = FindName(name);
            if (t != null) return t;
            t = create(name);
            AddItem(t);
            return t;
        }
    }

    public class vdLineTypes : vdNamedCollection<vdLineType>
    {
        internal vdLineTypes(vdDocument d) : base(d, i => i.Name, n => new vdLineType(d, n)) { }
        static readonly string[] defaults = { "ByBlock", "ByLayer", "Solid", "DPIDash", "DPIDot", "DPIDashDot" };
        internal void CreateDefaults()
        {
            foreach (var n in defaults)
            {
                var lt = Add(n);
                if (n.StartsWith("DPI")) { lt.IsDPIScale = true; lt.Segments.Add(n == "DPIDot" ? 0 : 8); lt.Segments.Add(-4); }
            }
        }
        public vdLineType ByLayer { get { return FindName("ByLayer"); } }
        public vdLineType Solid { get { return FindName("Solid"); } }
        public vdLineType DPIDash { get { return FindName("DPIDash"); } }
        /// <summary>True for the line types every document has.</summary>
        public bool isDefaultLinetype(string name) { return Array.Exists(defaults, d => string.Equals(d, name, StringComparison.OrdinalIgnoreCase)); }
    }

    public class vdTextstyles : vdNamedCollection<vdTextstyle>
    {
        internal vdTextstyles(vdDocument d) : base(d, i => i.Name, n => new vdTextstyle(d, n)) { }
        /// <summary>Adds a copy of a text style of another document (or gives back the one of that name).</summary>
        public vdTextstyle InsertCopyOf(vdTextstyle style)
        {
            var t = FindName(style.Name);
            if (t != null) return t;
            t = (vdTextstyle)style.Clone(doc);
            AddItem(t);
            return t;
        }
    }

    public class vdBlocks : vdNamedCollection<vdBlock>
    {
        internal vdBlocks(vdDocument d) : base(d, i => i.Name, n => new vdBlock(d, n)) { }
        /// <summary>
        /// Adds a block made of the entities of a drawing file the stand-in wrote (named after the
        /// file); null when the file can't be read.
        /// </summary>
        public vdBlock AddFromFile(string fileName, bool overwrite)
        {
            string name = System.IO.Path.GetFileNameWithoutExtension(fileName);
            var existing = FindName(name);
            if (existing != null && !overwrite) return existing;
            var src = new vdDocument();
            if (!src.Open(fileName)) return null;
            var block = existing ?? new vdBlock(doc, name);
            block.Entities.Clear();
            foreach (vdFigure f in src.Model.Entities) if (!f.Deleted) block.Entities.AddItem(vdDocumentIO.CopyFigure(f, doc));
            if (existing == null) AddItem(block);
            return block;
        }
    }

    public class vdSectionClips : vdArray<vdSectionClip>
    {
        public vdSectionClip FindName(string name) { return Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        public vdSectionClip Add(string name) { var s = FindName(name); if (s == null) { s = new vdSectionClip { Name = name }; base.Add(s); } return s; }
    }

    /// <summary>The entities of a layout, a block or a free list.</summary>
    public class vdEntities : vdArray<vdFigure>
    {
        internal readonly vdPrimary owner;
        public vdEntities() { }
        internal vdEntities(vdPrimary owner) { this.owner = owner; }
        internal virtual vdDocument Doc { get { return owner?.Document; } }

        /// <summary>Adds the entity; in a document's layout or block the entity gets its handle.</summary>
        public new void AddItem(vdFigure f)
        {
            if (f == null) return;
            var d = Doc;
            if (d != null) { if (f.Document == null) f.Document = d; if (owner != null) d.Register(f); }
            base.Add(f);
        }
        public new void Add(vdFigure f) { AddItem(f); }
        public new bool RemoveItem(vdFigure f) { return Remove(f); }

        public vdFigure Last { get { return Count > 0 ? this[Count - 1] : null; } }
        public vdFigure[] GetNotDeletedItems() { return FindAll(f => !f.Deleted).ToArray(); }

        /// <summary>Marks every entity deleted and empties the list.</summary>
        public void EraseAll() { foreach (var f in this) f.Deleted = true; Clear(); }

        /// <summary>Moves the entity to the start (drawn first, behind) or to the end (in front).</summary>
        public void ChangeOrder(vdFigure f, bool toBack)
        {
            if (!Remove(f)) return;
            if (toBack) Insert(0, f); else base.Add(f);
        }

        /// <summary>Extents of the (not deleted) entities.</summary>
        public Box GetBoundingBox(bool ignoreInvisible, bool ignoreFrozen)
        {
            var b = new Box();
            foreach (var f in this)
            {
                if (f.Deleted) continue;
                if (ignoreInvisible && f.visibility == vdFigure.VisibilityEnum.Invisible) continue;
                if (ignoreFrozen && f.Layer != null && f.Layer.Frozen) continue;
                b.AddBox(f.BoundingBox);
            }
            return b;
        }
        public Box GetBoundingBox() { return GetBoundingBox(false, false); }
    }

    /// <summary>A named set of entities picked from the active layout.</summary>
    public class vdSelection : vdEntities
    {
        public enum AddItemCheck { Nochecking, RemoveInVisibleEntities, CheckExists }

        public vdSelection() { }
        public vdSelection(string name) { Name = name; }
        public string Name { get; set; }
        public vdDocument Document { get; set; }
        internal override vdDocument Doc { get { return Document; } }
        public void SetUnRegisterDocument(vdDocument document) { Document = document; }

        /// <summary>True when the figure was added.</summary>
        public bool AddItem(vdFigure f, bool checkExist, AddItemCheck check)
        {
            if (f == null) return false;
            if ((checkExist || check == AddItemCheck.CheckExists) && Contains(f)) return false;
            if (check == AddItemCheck.RemoveInVisibleEntities && f.visibility == vdFigure.VisibilityEnum.Invisible) return false;
            base.Add(f);
            return true;
        }
        public new void AddItem(vdFigure f) { base.Add(f); }
        public void AddItem(vdFigure f, bool checkExist) { AddItem(f, checkExist, AddItemCheck.Nochecking); }
        public new void Add(vdFigure f) { base.Add(f); }
        public bool FindItem(vdFigure f) { return Contains(f); }

        IEnumerable<vdFigure> Source()
        {
            if (Document == null) yield break;
            foreach (var f in Document.ActiveLayOut.Entities) if (!f.Deleted) yield return f;
        }

        /// <summary>
        /// Selects from the active layout: the last entity (Last, LastObject), all visible ones
        /// (visible), the ones whose extents meet the rectangle of the two world points
        /// (CrossingWindowRectangle) or lie in it (WindowRectangle). The pick-first selection is
        /// empty: nobody picks here.
        /// </summary>
        public void Select(RenderSelect.SelectingMode mode, gPoints points)
        {
            Clear();
            var src = new List<vdFigure>(Source());
            switch (mode)
            {
                case RenderSelect.SelectingMode.Last:
                case RenderSelect.SelectingMode.LastObject:
                    if (src.Count > 0) base.Add(src[src.Count - 1]);
                    break;
                case RenderSelect.SelectingMode.visible:
                case RenderSelect.SelectingMode.All:
                    foreach (var f in src)
                        if (f.visibility == vdFigure.VisibilityEnum.Visible && (f.Layer == null || (f.Layer.On && !f.Layer.Frozen))) base.Add(f);
                    break;
                case RenderSelect.SelectingMode.CrossingWindowRectangle:
                case RenderSelect.SelectingMode.WindowRectangle:
                    if (points == null || points.Count < 2) break;
                    var w = new Box(points[0], points[1]);
                    foreach (var f in src)
                    {
                        var b = f.BoundingBox; if (b.IsEmpty) continue;
                        bool inside = b.Min.x >= w.Min.x && b.Max.x <= w.Max.x && b.Min.y >= w.Min.y && b.Max.y <= w.Max.y;
                        bool cross = b.Min.x <= w.Max.x && b.Max.x >= w.Min.x && b.Min.y <= w.Max.y && b.Max.y >= w.Min.y;
                        if (inside || (mode == RenderSelect.SelectingMode.CrossingWindowRectangle && cross)) base.Add(f);
                    }
                    break;
            }
        }

        /// <summary>Selects the entities of the active layout that match the filter.</summary>
        public void FilterSelect(vdFilterObject filter)
        {
            Clear();
            foreach (var f in Source()) if (filter.Matches(f)) base.Add(f);
        }
        /// <summary>Keeps only the selected entities that match the filter.</summary>
        public void ApplyFilter(vdFilterObject filter) { RemoveAll(f => !filter.Matches(f)); }

        public void Invalidate() { }
        /// <summary>A picture of the selection; nothing is drawn, so it is the background only.</summary>
        public Bitmap ToImage(Color background, object options, Size size)
        {
            var bmp = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            using (var g = Graphics.FromImage(bmp)) g.Clear(background);
            return bmp;
        }
    }

    public class vdSelections : vdArray<vdSelection>
    {
        readonly vdDocument doc;
        internal vdSelections(vdDocument d) { doc = d; }
        public vdSelection FindName(string name) { return Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        /// <summary>The selection of that name, made when there is none.</summary>
        public vdSelection Add(string name)
        {
            var s = FindName(name);
            if (s == null) { s = new vdSelection(name); s.Document = doc; base.Add(s); }
            return s;
        }
        public new void AddItem(vdSelection s) { if (s == null || Contains(s)) return; if (s.Document == null) s.Document = doc; base.Add(s); }
        public new bool RemoveItem(vdSelection s) { return Remove(s); }
    }

    /// <summary>An object's extended data, in the order it was added.</summary>
    public class vdXProperties : vdArray<vdXProperty>
    {
        public vdXProperty FindName(string name) { return Find(x => x.Name == name); }
        /// <summary>The items of one application (by name), or null when there are none.</summary>
        public vdXProperties GetFilterData(string applicationName)
        {
            var r = new vdXProperties();
            foreach (var x in this) if (x.Name == applicationName) r.Add(x);
            return r.Count > 0 ? r : null;
        }
    }

    /// <summary>The attributes of a block insert.</summary>
    public class vdAttributes : vdArray<vdAttrib> { }

    /// <summary>The curves bounding a hatch.</summary>
    public class vdCurves : vdArray<vdFigure>
    {
        public vdCurves() { }
    }
}
