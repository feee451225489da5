// Stand-in for the CAD library's objects under their other spelling
// (VectorDraw.Professional.vdObjects), which 025 names for a few types: the library is a whole CAD
// system that no registry serves. These convert to and from the MiviTro.Professional.vdObjects types.
namespace VectorDraw.Professional.vdObjects
{
    public class vdHandle
    {
        readonly MiviTro.Professional.vdObjects.vdHandle h;
        vdHandle(MiviTro.Professional.vdObjects.vdHandle h) { this.h = h; }
        public static implicit operator vdHandle(MiviTro.Professional.vdObjects.vdHandle h) { return h == null ? null : new vdHandle(h); }
        public static implicit operator MiviTro.Professional.vdObjects.vdHandle(vdHandle h) { return h?.h; }
    }

    public class PrinterScale : MiviTro.Professional.vdObjects.PrinterScale
    {
        public PrinterScale(double numerator, double denumerator) : base(numerator, denumerator) { }
    }

    public class MARGINS : MiviTro.Professional.vdObjects.MARGINS
    {
        public MARGINS(int left, int top, int right, int bottom) : base(left, top, right, bottom) { }
    }

    public static class vdFileProperties
    {
        [System.Flags]
        public enum PDFExportPropertiesFlags { None = 0, Portable = 1, ExportGeometry = 2 }
    }
}
