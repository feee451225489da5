// Stand-in for the CAD library's object namespace (VectorDraw.Professional.vdObjects): the library is a
// whole CAD system that no registry serves. A document holds model, layouts, layers, blocks, line
// types, text styles, images, selections and entities with their extended data; handles are unique
// in a document and FindFromHandle finds what was registered. Save/Open keep the entities in a plain
// XML form of the stand-in's own; other file formats are not decoded. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdObjects
{
    public class vdBaseObject
    {
        public virtual vdDocument Document { get; set; }
    }

    public class vdObject : vdBaseObject { }

    /// <summary>An object of a document: it has a handle, extended data and a deleted flag.</summary>
    public class vdPrimary : vdObject
    {
        internal vdHandle handle;
        vdXProperties xprops;

        /// <summary>The handle; an object of a document gets one (and is registered) when first asked.</summary>
        public vdHandle Handle
        {
            get { if (handle == null && Document != null) Document.Register(this); return handle; }
        }
        public bool Deleted { get; set; }
        public vdXProperties XProperties { get { return xprops ?? (xprops = new vdXProperties()); } }
        /// <summary>True when the object is registered in its document.</summary>
        public bool IsDocumentRegister { get { return handle != null && Document != null && ReferenceEquals(Document.FindFromHandle(handle, null), this); } }

        /// <summary>Sets the document without registering the object (no handle yet).</summary>
        public void SetUnRegisterDocument(vdDocument document) { Document = document; }
        /// <summary>Takes the document's active layer, line type, colour and text style.</summary>
        public virtual void setDocumentDefaults() { }
        public virtual void Update() { }
        public virtual void Invalidate() { }

        /// <summary>A copy of the object (not registered) for <paramref name="document"/>.</summary>
        public virtual vdPrimary Clone(vdDocument document)
        {
            var c = (vdPrimary)MemberwiseClone();
            c.handle = null;
            c.Document = document ?? Document;
            c.xprops = null;
            foreach (vdXProperty x in XProperties) c.XProperties.AddItem(new vdXProperty(x.Name, x.PropValue));
            c.CloneParts();
            return c;
        }
        /// <summary>Deep-copies the mutable parts after a member-wise clone.</summary>
        protected virtual void CloneParts() { }
    }


    /// <summary>The handle of a document object: a number unique in its document.</summary>
    public class vdHandle
    {
        public ulong Value { get; }
        public vdHandle(ulong value) { Value = value; }
        public string ToStringValue() { return Value.ToString("X"); }
        public override string ToString() { return ToStringValue(); }
        public override bool Equals(object obj) { return obj is vdHandle h && h.Value == Value; }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public static bool operator ==(vdHandle a, vdHandle b) { return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && !ReferenceEquals(b, null) && a.Value == b.Value); }
        public static bool operator !=(vdHandle a, vdHandle b) { return !(a == b); }
    }

    /// <summary>Base of named values such as extended data items.</summary>
    public class vdProperty
    {
        public string Name { get; set; }
        public object PropValue { get; set; }
    }

    /// <summary>One item of an object's extended data.</summary>
    public class vdXProperty : vdProperty
    {
        public vdXProperty() { }
        public vdXProperty(string name, object value) { Name = name; PropValue = value; }
    }

    public class vdColor
    {
        public enum ColorType { ByLayer, ByBlock, BackGroundColor, ByColor, ByIndex }

        Color systemColor = Color.White;
        public vdColor() { }
        public vdColor(Color c) { systemColor = c; }
        public vdColor(ColorType t) { ColorFlag = t; }
        public vdColor(vdColor other) { CopyFrom(other); }
        public vdColor(Color c, byte alpha) { SystemColor = Color.FromArgb(alpha, c); }
        public object Clone() { return new vdColor(this); }

        internal ColorType ColorFlag = ColorType.ByColor;
        public vdPalette Palette { get; set; }
        public byte AlphaBlending { get; set; } = 255;
        public short OldColorIndex { get; set; } = -1;

        /// <summary>The palette index (0 ByBlock, 256 ByLayer; a true colour gives the nearest palette colour).</summary>
        public int ColorIndex
        {
            get
            {
                if (ColorFlag == ColorType.ByLayer) return 256;
                if (ColorFlag == ColorType.ByBlock) return 0;
                if (ColorFlag == ColorType.ByIndex) return index;
                // a true colour: the index of the nearest palette colour
                var p = Palette ?? vdPalette.Default;
                int best = -1, dist = int.MaxValue;
                for (int i = 1; i < p.Count; i++)
                {
                    Color c = p[i].SystemColor;
                    int d = (c.R - systemColor.R) * (c.R - systemColor.R) + (c.G - systemColor.G) * (c.G - systemColor.G) + (c.B - systemColor.B) * (c.B - systemColor.B);
                    if (d < dist) { dist = d; best = i; }
                }
                return best;
            }
            set
            {
                if (value == 256) { ColorFlag = ColorType.ByLayer; return; }
                if (value == 0) { ColorFlag = ColorType.ByBlock; return; }
                index = value; ColorFlag = ColorType.ByIndex;
                var p = Palette ?? vdPalette.Default;
                if (value > 0 && value < p.Count) systemColor = p[value].SystemColor;
            }
        }
        internal int index = -1;

        public Color SystemColor
        {
            get { return Color.FromArgb(AlphaBlending, systemColor); }
            set { systemColor = value; ColorFlag = ColorType.ByColor; AlphaBlending = value.A; }
        }
        public void FromSystemColor(Color c) { SystemColor = c; }
        public byte Red { get { return systemColor.R; } }
        public byte Green { get { return systemColor.G; } }
        public byte Blue { get { return systemColor.B; } }
        public bool ByLayer { get { return ColorFlag == ColorType.ByLayer; } set { if (value) ColorFlag = ColorType.ByLayer; else if (ColorFlag == ColorType.ByLayer) ColorFlag = ColorType.ByColor; } }
        public bool ByBlock { get { return ColorFlag == ColorType.ByBlock; } set { if (value) ColorFlag = ColorType.ByBlock; else if (ColorFlag == ColorType.ByBlock) ColorFlag = ColorType.ByColor; } }

        public void CopyFrom(vdColor other)
        {
            if (other == null) return;
            systemColor = other.systemColor; ColorFlag = other.ColorFlag; index = other.index;
            AlphaBlending = other.AlphaBlending; Palette = other.Palette; OldColorIndex = other.OldColorIndex;
        }
        internal string Save() { return ((int)ColorFlag) + ";" + index + ";" + systemColor.ToArgb() + ";" + AlphaBlending; }
        internal static vdColor Load(string s)
        {
            var p = s.Split(';'); var c = new vdColor();
            c.ColorFlag = (ColorType)int.Parse(p[0]); c.index = int.Parse(p[1]); c.systemColor = Color.FromArgb(int.Parse(p[2])); c.AlphaBlending = byte.Parse(p[3]);
            return c;
        }
    }

    /// <summary>The document's colour table (256 indexed colours) with its background colour.</summary>
    public class vdPalette : List<vdColor>
    {
        internal static readonly vdPalette Default = new vdPalette();
        public vdPalette()
        {
            Color[] basic = { Color.Black, Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta, Color.White, Color.Gray, Color.LightGray };
            for (int i = 0; i < 256; i++)
            {
                var c = new vdColor(i < basic.Length ? basic[i] : Color.FromArgb((i * 37) % 256, (i * 73) % 256, (i * 151) % 256));
                c.ColorFlag = vdColor.ColorType.ByIndex;
                c.index = i;
                Add(c);
            }
        }
        public Color Background { get; set; } = Color.Black;
        public Color Forground { get; set; } = Color.White;
    }

    /// <summary>A section plane of a layout or viewport.</summary>
    public class vdSectionClip : vdPrimary
    {
        public string Name { get; set; }
        public gPoint OriginPoint { get; set; } = new gPoint();
        public Vector Direction { get; set; } = new Vector(0, 0, 1);
        public bool Enable { get; set; }
    }

    public class vdHatchProperties
    {
        public vdHatchProperties() { }
        public vdHatchProperties(VdConstFill fillMode) { FillMode = fillMode; }
        public VdConstFill FillMode { get; set; } = VdConstFill.VdFillModeNone;
        public vdColor FillColor { get; set; } = new vdColor();
        public vdColor FillBkColor { get; set; } = new vdColor();
        public bool DrawBoundary { get; set; } = true;
        public byte Solid2dTransparency { get; set; }
    }

    /// <summary>
    /// Criteria of a filtered selection: an entity matches when every non-empty list holds its type
    /// name, layer name, block name (inserts) or the name of one of its extended data items.
    /// </summary>
    public class vdFilterObject
    {
        public VectorDraw.Generics.vdArray<string> Types { get; } = new VectorDraw.Generics.vdArray<string>();
        public VectorDraw.Generics.vdArray<string> Layers { get; } = new VectorDraw.Generics.vdArray<string>();
        public VectorDraw.Generics.vdArray<string> Blocks { get; } = new VectorDraw.Generics.vdArray<string>();
        public VectorDraw.Generics.vdArray<string> XProperties { get; } = new VectorDraw.Generics.vdArray<string>();

        /// <summary>0: only entities not deleted.</summary>
        public int Deleted { get; set; }

        internal bool Matches(vdFigure f)
        {
            if (f == null || f.Deleted) return false;
            StringComparison ic = StringComparison.OrdinalIgnoreCase;
            if (Types.Count > 0 && !Types.Exists(t => string.Equals(t, f.GetType().Name, ic))) return false;
            if (Layers.Count > 0 && (f.Layer == null || !Layers.Exists(l => string.Equals(l, f.Layer.Name, ic)))) return false;
            if (Blocks.Count > 0 && !(f is vdInsert ins && ins.Block != null && Blocks.Exists(b => string.Equals(b, ins.Block.Name, ic)))) return false;
            if (XProperties.Count > 0 && !XProperties.Exists(x => f.XProperties.FindName(x) != null)) return false;
            return true;
        }
    }

    public class vdFileProperties
    {
        public string ExternalFileVersion { get; set; }
        public PDFExportPropertiesFlags PDFExportProperties { get; set; }

        [System.Flags]
        public enum PDFExportPropertiesFlags { None = 0, Portable = 1, ExportGeometry = 2 }
    }

    public class MARGINS
    {
        public int Left, Top, Right, Bottom;
        public MARGINS() { }
        public MARGINS(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    }

    public class PrinterScale
    {
        public double Numerator, Denumerator;
        public PrinterScale(double numerator, double denumerator) { Numerator = numerator; Denumerator = denumerator; }
    }

    /// <summary>The printer settings of a layout; printing does nothing.</summary>
    public class vdPrint
    {
        public MARGINS margins { get; set; } = new MARGINS();
        public PrinterScale PrintScale { get; set; } = new PrinterScale(1, 1);
        public bool LandScape { get; set; }
        public void PrintExtents() { }
        public void PrintScaleToFit() { }
        public void InitializePreviewFormProperties(bool a, bool b, bool c, bool d) { }
    }

    /// <summary>Progress meter of long operations; shows nothing.</summary>
    public class vdProgressMeter
    {
        public void start(string title, long max) { }
        public void stop() { }
        public void SetProgressBarPercent(double percent) { }
    }

    /// <summary>Undo recording; the stand-in records nothing.</summary>
    public class vdUndoHistory
    {
        public void PushEnable(bool enable) { }
        public void PopEnable() { }
        public void StoreUndoGroup(bool begin) { }
        public void Undo() { }
    }

    public delegate void GripSelectionModifiedEventHandler(object sender, vdLayout layout, vdSelection gripSelection);
    public delegate void ActionDrawEventHandler(object sender, object action, bool isHideMode, ref bool cancel);

    public class vdViewCube
    {
        public enum ViewCubeDisplayFlags { None = 0, Visible = 1 }
        public ViewCubeDisplayFlags Display { get; set; }
    }
}
