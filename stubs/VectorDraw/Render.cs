// Stand-in for the CAD library's render namespace (VectorDraw.Render): the library is a whole CAD
// system that no registry serves. Nothing is drawn: a render never starts, so callers skip drawing.
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Geometry;

namespace VectorDraw.Render
{
    public class vdRender
    {
        public enum Mode { Wire2d, Wire3d, Hide, Shade, Render, ShadeOn, RenderOn, Wire2dGdiPlus }
        public enum RenderingQualityMode { Optimized, HighQuality, HighSpeed }
        public enum VdConstPerspectiveMod { PerspectOFF, PerspectON }

        public class Bounds { public double Xmin, Xmax, Ymin, Ymax; }

        public Graphics graphics { get; set; }
        public Point UpperLeft { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public gPoint ViewCenter { get; set; } = new gPoint();
        public double ViewSize { get; set; } = 1.0;
        public Bounds ClipBounds { get; } = new Bounds();
        public Matrix ProjectionMatrix { get; set; } = new Matrix();
        public vdRenderGlobalProperties GlobalProperties { get; set; } = new vdRenderGlobalProperties();
        /// <summary>Drawing units per pixel.</summary>
        public double PixelSize { get { return Height > 0 ? ViewSize / Height : 1.0; } }
        /// <summary>Always false: the stand-in draws nothing.</summary>
        public bool Started { get; private set; }

        public void Init() { }
        public void StartDraw(bool clear) { Started = false; }
        public void EndDraw() { }
        public void PushPenstyle(vdGdiPenStyle penstyle) { }
    }

    /// <summary>Colours of a terrain mesh by elevation.</summary>
    public class ElevatedGradientColors
    {
        public List<double> Elevations { get; } = new List<double>();
        readonly SortedDictionary<double, Color> colors = new SortedDictionary<double, Color>();
        public void SetAt(double elevation, Color color) { colors[elevation] = color; }
        public Color GetAt(double elevation) { return colors.TryGetValue(elevation, out var c) ? c : Color.Empty; }
        public Color this[double elevation] { get { return GetAt(elevation); } }
        public int Count { get { return colors.Count; } }
    }

    public class GDIPlusRender : vdRender
    {
        public GDIPlusRender(object owner) { }
    }

    /// <summary>A line type pattern as the renderer uses it.</summary>
    public class grLineType
    {
        public void DrawLine(object sender, vdRender render, gPoint p1, gPoint p2, double startDist, bool startNewLine, bool close) { }
    }

    public class vdGdiPenStyle
    {
        public grLineType LineType { get; set; }
        public double LineTypeScale { get; set; } = 1.0;
        public Color color { get; set; }
        public void SetLwWidth(double lineWeight, vdRender render) { }
    }

    public class vdRenderGlobalProperties
    {
        public enum SelectionPreviewFlags { None = 0, Disable = 0, Enable = 1, Single = 2 }
        public SelectionPreviewFlags SelectionPreview { get; set; } = SelectionPreviewFlags.Enable;
        public bool ShowCursor { get; set; } = true;
        public Color OsnapColor { get; set; } = Color.Yellow;
        public vdRender.RenderingQualityMode LineDrawQualityMode { get; set; }
        public int PickSize { get; set; } = 5;
        public string CustomRenderTypeName { get; set; }
    }

    public class RenderSelect
    {
        public enum SelectingMode { selPickFirst, LastObject, Last, visible, CrossingWindowRectangle, WindowRectangle, All }
    }
}
