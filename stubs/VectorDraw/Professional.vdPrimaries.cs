// Stand-in for the CAD library's primaries namespace (VectorDraw.Professional.vdPrimaries): the library
// is a whole CAD system that no registry serves. Document objects (figures, layers, blocks, line
// types, text styles, layouts, views, images) keep the properties set on them; layouts keep their
// view and compute its matrices. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Constants;
using VectorDraw.Geometry;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdPrimaries
{
    /// <summary>An entity of a drawing.</summary>
    public class vdFigure : vdPrimary
    {
        public enum VisibilityEnum { Visible = 0, Invisible = 1 }
        public enum TransparencyMethodEnum { WholeDrawing = 0, NormalTransparency = 1, transmethod_fast = 2, vdAlphaBlending = 3, DrawOrderAdjusting = 4, Limpid = 5, PositionBasedBlending = 6 }

        public vdLayer Layer { get; set; }
        public vdColor PenColor { get; set; } = new vdColor(vdColor.ColorType.ByLayer);
        public vdLineType LineType { get; set; }
        public VdConstLineWeight LineWeight { get; set; } = VdConstLineWeight.LW_BYLAYER;
        public double LineTypeScale { get; set; } = 1.0;
        public double PenWidth { get; set; }
        public VisibilityEnum visibility { get; set; }
        public TransparencyMethodEnum TransparencyMethod { get; set; }
        public bool HighLight { get; set; }
        /// <summary>Whether the entity's grips are shown (nothing is drawn).</summary>
        public bool ShowGrips { get; set; }

        public override void setDocumentDefaults()
        {
            if (Document == null) return;
            Layer = Document.ActiveLayer;
            LineType = Document.ActiveLineType;
            PenColor = new vdColor(Document.ActivePenColor);
        }
        /// <summary>Colour, line type and line weight follow the layer.</summary>
        public void SetPropertiesFromLayer(vdDocument document)
        {
            PenColor = new vdColor(vdColor.ColorType.ByLayer);
            LineType = document?.LineTypes.ByLayer;
            LineWeight = VdConstLineWeight.LW_BYLAYER;
        }

        protected override void CloneParts()
        {
            PenColor = new vdColor(PenColor);
        }

        /// <summary>The points that outline the entity in world coordinates (used for extents and selection).</summary>
        internal virtual IEnumerable<gPoint> OutlinePoints() { yield break; }

        public Box BoundingBox
        {
            get { var b = new Box(); foreach (var p in OutlinePoints()) b.AddPoint(p); return b; }
        }

        /// <summary>Moves, turns or scales the entity's geometry by <paramref name="m"/>.</summary>
        public virtual bool Transformby(Matrix m) { return false; }

        /// <summary>Draws the entity: nothing is drawn.</summary>
        public void Draw(vdRender render) { }
    }

    public class vdLayer : vdPrimary
    {
        public vdLayer() { }
        public vdLayer(vdDocument document) { SetUnRegisterDocument(document); setDocumentDefaults(); }
        public vdLayer(vdDocument document, string name) : this(document) { Name = name; }
        public vdLayer(vdDocument document, string name, vdColor color) : this(document, name) { PenColor = color; }

        public string Name { get; set; }
        public bool Frozen { get; set; }
        public bool On { get; set; } = true;
        public bool Lock { get; set; }
        public vdColor PenColor { get; set; } = new vdColor(Color.White);
        public vdLineType LineType { get; set; }
        public VdConstLineWeight LineWeight { get; set; } = VdConstLineWeight.LW_DEFAULT;

        public override void setDocumentDefaults() { if (Document != null) LineType = Document.LineTypes.Solid; }
        protected override void CloneParts() { PenColor = new vdColor(PenColor); }

        /// <summary>The objects of the document that refer to this layer.</summary>
        public vdPrimary[] GetReferenceObjects()
        {
            var r = new List<vdPrimary>();
            if (Document != null)
            {
                foreach (var f in Document.AllFigures()) if (ReferenceEquals(f.Layer, this)) r.Add(f);
                foreach (vdBlock b in Document.Blocks) foreach (vdFigure f in b.Entities) if (ReferenceEquals(f.Layer, this)) r.Add(f);
            }
            return r.ToArray();
        }
        public override string ToString() { return Name; }
    }

    public class vdBlock : vdPrimary
    {
        public vdBlock() { Entities = new vdEntities(this); }
        public vdBlock(vdDocument document, string name) : this() { SetUnRegisterDocument(document); Name = name; }
        public string Name { get; set; }
        public vdEntities Entities { get; private set; }
        protected override void CloneParts()
        {
            var src = Entities; Entities = new vdEntities(this);
            foreach (vdFigure f in src) Entities.Add((vdFigure)f.Clone(Document));
        }
    }

    /// <summary>Segments of a line type pattern.</summary>
    public class vdLinetypeSegments : List<double>
    {
        public double OverAllLength { get { double l = 0; foreach (var d in this) l += Math.Abs(d); return l; } }
    }

    public class vdLineType : vdPrimary
    {
        public vdLineType() { }
        public vdLineType(vdDocument document, string name) { SetUnRegisterDocument(document); Name = name; }
        public string Name { get; set; }
        public bool IsDPIScale { get; set; }
        public vdLinetypeSegments Segments { get; } = new vdLinetypeSegments();
        public grLineType GetgrLineType() { return new grLineType(); }
        public override string ToString() { return Name; }
    }

    public class vdTextstyle : vdPrimary
    {
        public vdTextstyle() { }
        public vdTextstyle(vdDocument document, string name) { SetUnRegisterDocument(document); Name = name; }
        public string Name { get; set; }
        public string FontFile { get; set; } = "Arial";
        public double Height { get; set; }
        public double WidthFactor { get; set; } = 1.0;
        public bool Bold { get; set; }
        public bool IsItalic { get; set; }
        public bool IsUnderLine { get; set; }
        public bool IsStrikeOut { get; set; }
        public bool IsOverLine { get; set; }
        public override string ToString() { return Name; }
    }

    public class vdDimstyle : vdPrimary
    {
        public vdDimstyle() { }
        public vdDimstyle(vdDocument document, string name) { SetUnRegisterDocument(document); Name = name; }
        public string Name { get; set; }
        public short DecimalPrecision { get; set; } = 4;
        public vdColor TextColor { get; set; } = new vdColor(vdColor.ColorType.ByBlock);
        public double TextHeight { get; set; } = 0.18;
        public double ArrowSize { get; set; } = 0.18;
        public VdConstDimTextVerJust TextVerJust { get; set; }
    }

    public class vdGroup : vdPrimary
    {
        public vdGroup() { }
        public vdGroup(vdDocument document, string name) { SetUnRegisterDocument(document); Name = name; }
        public string Name { get; set; }
        public List<vdFigure> Items { get; } = new List<vdFigure>();
        public void AddItem(vdFigure f) { Items.Add(f); }
    }

    /// <summary>The picture of an image definition.</summary>
    public class vdImageBitmap
    {
        internal Image image;
        public string FileName { get; private set; }
        public bool SelectImage(string fileName)
        {
            FileName = fileName;
            try { using (var img = Image.FromFile(fileName)) image = new Bitmap(img); return true; }
            catch (Exception) { image = null; return false; }
        }
    }

    public class vdImageDef : vdPrimary
    {
        public vdImageDef() { }
        public vdImageDef(vdDocument document, string name) { SetUnRegisterDocument(document); Name = name; }
        public string Name { get; set; }
        public vdImageBitmap Image { get; } = new vdImageBitmap();
        public void EmbedImage() { }
        public int Width { get { return Image.image?.Width ?? 0; } }
        public int Height { get { return Image.image?.Height ?? 0; } }
    }

    /// <summary>A space holding entities and a view onto them.</summary>
    public class vdLayout : vdPrimary
    {
        public vdLayout() { Entities = new vdEntities(this); }
        public vdLayout(vdDocument document, string name) : this() { SetUnRegisterDocument(document); Name = name; }

        public string Name { get; set; }
        public vdEntities Entities { get; }
        public vdSectionClips Sections { get; } = new vdSectionClips();
        public vdPrint Printer { get; } = new vdPrint();
        readonly vdRender render = new vdRender();
        public vdRender Render { get { if (Document != null) render.GlobalProperties = Document.GlobalRenderProperties; return render; } }
        public vdRender ActiveActionRender { get { return Render; } }
        public vdViewport ActiveViewPort { get; set; }
        public bool DisableShowPrinterPaper { get; set; }

        public Matrix World2ViewMatrix { get; set; } = new Matrix();
        public gPoint ViewCenter { get; set; } = new gPoint();
        public double ViewSize { get; set; } = 100.0;
        public vdRender.Mode RenderMode { get; set; } = vdRender.Mode.Wire2d;
        public vdRender.VdConstPerspectiveMod PerspectiveMod { get; set; }
        public double FocalLength { get; set; } = 50.0;
        public double LensAngle { get; set; } = 40.0;
        /// <summary>Pixel size of the (absent) screen.</summary>
        public int DisplayWidth { get; set; } = 800;
        public int DisplayHeight { get; set; } = 600;

        public Matrix View2WorldMatrix { get { return World2ViewMatrix.GetInvertion(); } }
        public Matrix User2WorldMatrix { get { return new Matrix(); } }
        public Matrix World2UserMatrix { get { return new Matrix(); } }
        /// <summary>View to pixel: the view centre maps to the middle of the display, y grows downwards.</summary>
        public Matrix View2PixelMatrix
        {
            get
            {
                double pix = DisplayHeight > 0 ? ViewSize / DisplayHeight : 1.0;
                var m = new Matrix();
                m.TranslateMatrix(-ViewCenter.x, -ViewCenter.y, 0);
                m.ScaleMatrix(1.0 / pix, -1.0 / pix, 1.0);
                m.TranslateMatrix(DisplayWidth / 2.0, DisplayHeight / 2.0, 0);
                return m;
            }
        }
        public Matrix Pixel2ViewMatrix { get { return View2PixelMatrix.GetInvertion(); } }
        public Matrix World2PixelMatrix { get { var m = new Matrix(World2ViewMatrix); m.Multiply(View2PixelMatrix); return m; } }

        public bool IsActive { get { return Document != null && ReferenceEquals(Document.ActiveLayOut, this); } }
        /// <summary>Takes the view centre, size and direction of a saved view.</summary>
        public void SetFromView(vdView view)
        {
            if (view == null) return;
            ViewCenter = new gPoint(view.ViewCenter); ViewSize = view.ViewSize; World2ViewMatrix = new Matrix(view.World2ViewMatrix);
        }

        /// <summary>Extents of the layout's entities in world coordinates.</summary>
        public Box GetExtents() { return Entities.GetBoundingBox(true, false); }

        /// <summary>Fits the view to the extents of the entities.</summary>
        public void ZoomExtents()
        {
            var b = GetExtents();
            if (b.IsEmpty) return;
            b.TransformBy(World2ViewMatrix);
            ZoomWindow(b.Min, b.Max);
        }
        /// <summary>Fits the view to the rectangle of two view points.</summary>
        public void ZoomWindow(gPoint p1, gPoint p2)
        {
            ViewCenter = new gPoint((p1.x + p2.x) / 2, (p1.y + p2.y) / 2, 0);
            double h = Math.Abs(p2.y - p1.y), w = Math.Abs(p2.x - p1.x);
            double aspect = DisplayHeight > 0 ? (double)DisplayWidth / DisplayHeight : 1.0;
            double size = Math.Max(h, w / aspect);
            if (size > 0) ViewSize = size;
        }

        /// <summary>The topmost entity whose outline passes within <paramref name="pickSize"/> pixels of the pixel point.</summary>
        public vdFigure GetEntityFromPoint(Point pixel, int pickSize, bool ignoreLocked)
        {
            var toPix = World2PixelMatrix;
            for (int i = Entities.Count - 1; i >= 0; i--)
            {
                var f = Entities[i];
                if (f.Deleted || f.visibility == vdFigure.VisibilityEnum.Invisible) continue;
                if (f.Layer != null && (!f.Layer.On || f.Layer.Frozen || (ignoreLocked && f.Layer.Lock))) continue;
                var b = f.BoundingBox; if (b.IsEmpty) continue;
                b.TransformBy(toPix);
                if (pixel.X >= b.Min.x - pickSize && pixel.X <= b.Max.x + pickSize && pixel.Y >= b.Min.y - pickSize && pixel.Y <= b.Max.y + pickSize) return f;
            }
            return null;
        }

        /// <summary>Sets the user coordinate system; only the world system exists here.</summary>
        public void UCS(string name) { }
        public void RenderToGraphics(Graphics g, Box box, int width, int height) { }
    }

    /// <summary>A layout split into viewports onto the model.</summary>
    public class vdLayoutSplit : vdLayout
    {
        public enum SplitStyleEnum
        {
            UnSplitted, TwoHorizontal, TwoVertical, _3LeftBigger, _3LeftSmaller, _3RightBigger, _3RightSmaller,
            _3TopBigger, _3TopSmaller, QuadratFourEqual, QuadratFourToLeft, QuadratFourToRight,
        }

        public vdLayoutSplit(vdDocument document, string name, SplitStyleEnum style) : base(document, name)
        {
            int n = style == SplitStyleEnum.UnSplitted ? 1 : style <= SplitStyleEnum.TwoVertical ? 2 : style <= SplitStyleEnum._3TopSmaller ? 3 : 4;
            for (int i = 0; i < n; i++)
            {
                var vp = new vdViewport(document);
                Entities.AddItem(vp);
            }
            ActiveViewPort = (vdViewport)Entities[0];
        }
        public int ActiveViewPortId { get { int i = Entities.IndexOf(ActiveViewPort); return i < 0 ? 0 : i; } }
    }

    /// <summary>A named view: a saved view centre, size and direction.</summary>
    public class vdView : vdPrimary
    {
        public vdView() { }
        public vdView(vdDocument document, string name) { SetUnRegisterDocument(document); Name = name; }
        public string Name { get; set; }
        public gPoint ViewCenter { get; set; } = new gPoint();
        public double ViewSize { get; set; }
        public Matrix World2ViewMatrix { get; set; } = new Matrix();
        public void SetFromLayout(vdLayout layout)
        {
            ViewCenter = new gPoint(layout.ViewCenter); ViewSize = layout.ViewSize; World2ViewMatrix = new Matrix(layout.World2ViewMatrix);
        }
    }
}
