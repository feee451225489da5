using System;
using System.Linq;
using Color = System.Drawing.Color;

using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Constants;

using aldenor.VDRAW;
using LINQtoCSV;
using aldenor.GEO.aldenorTools;
using System.IO;



namespace obmeno.PaL
{
    /// <summary>
    /// Definiert einen Linien-Symbol, dass in der Liste der Line-Symbole vorkommt
    /// </summary>
    public class CL_obmenoLineSymbol
    {
        /// <summary>
        /// Owning collection, used only to resolve FullFileName_Pic against its RootPath; null for
        /// symbols built without a collection, and then FullFileName_Pic throws.
        /// </summary>
        internal CL_obmenoLineSymbolCollection MyCollection;
        /// <summary> Symbol Code des Symbols </summary>
        public string Code { get; set; }
        /// <summary> Symbol BMP </summary>
        public string PathRelative_Pic { get; set; }
        /// <summary> Breite des Symbols in Meter </summary>
        public double Width { get; set; }
        /// <summary> Name des Layers, auf den die Linie gelegt werden soll </summary>
        public string Layername { get; set; }
        /// <summary> Linetype der Line gemäß der prädefinierten Line Types in VD. Der Name wird immer in UpperCase gespeichert! </summary>
        public string Linetype { get; set; }
        /// <summary> ColorName der Farbe für die Linie: Auch hier wird die prädefinierte Farben in VectorDraw verwendet ! </summary>
        public string Colorname { get; set; }
        /// <summary> aldenor Color </summary>
        public CL_aldenorColor aldenorColor { get; set; }
        /// <summary>Symbol - CODESCHLÜSSEL DES SYMBOLS </summary>
        public string Symbol { get; set; }
      
        /// <summary>
        /// Defaults give a solid black line of width zero with no layer, code, symbol or picture.
        /// </summary>
        public CL_obmenoLineSymbol()
        {
            Code = string.Empty;
            PathRelative_Pic = string.Empty;
            Width = 0;
            Layername = string.Empty;
            Linetype = "SOLID";
            Colorname = "Black";
            aldenorColor = new CL_aldenorColor();
            MyCollection = null;
            Symbol = string.Empty;
        }
        public CL_obmenoLineSymbol(string csCode, double dWidth, string csLinetype, string csLayername, string csColorname)
            : this(csCode, dWidth, csLinetype, csLayername, csColorname, null)
        {
        }
        /// <summary>
        /// Konstruktor einer Linie
        /// </summary>
        /// <param name="csCode">Nummernschlüssel</param>
        /// <param name="dWidth">Breite der Linie in Meter</param>
        /// <param name="csColorname">csColorname - Farbe der Linie</param>
        /// <param name="csLinetype">csLinetype - Der Type der Linie</param>
        /// <param name="csLayername">csLayername - Der Layername, auf dem die Linie gezeichnet werden soll</param>
        public CL_obmenoLineSymbol(string csCode, double dWidth, string csLinetype, string csLayername, string csColorname, CL_obmenoLineSymbolCollection _MyCollection)
        {
            Code = csCode;
            Width = dWidth;
            // Linetype is stored upper-cased, so "Solid" becomes "SOLID" and matches the default
            // set by the parameterless constructor.
            Linetype = csLinetype.ToUpper();
            Layername = csLayername;
            Colorname = csColorname;
            // Any name containing '#' is parsed as an HTML colour such as "#FF8000"; otherwise it
            // is looked up as a known colour name, and an unknown name yields an empty colour
            // rather than an exception.
            if (csColorname.Contains("#"))
                aldenorColor = new CL_aldenorColor(System.Drawing.ColorTranslator.FromHtml(csColorname));
            else
                aldenorColor = new CL_aldenorColor(System.Drawing.Color.FromName(csColorname));
            MyCollection = _MyCollection;
            Symbol = string.Empty;
            PathRelative_Pic = string.Empty;
        }
        /// <summary>
        /// Konstruktor einer Linie
        /// </summary>
        /// <param name="csCode">Nummernschlüssel</param>
        /// <param name="dWidth">Breite der Linie in Meter</param>
        /// <param name="ARGB">ARGB - Farbe der Linie</param>
        /// <param name="csLinetype">csLinetype - Der Type der Linie</param>
        /// <param name="csLayername">csLayername - Der Layername, auf dem die Linie gezeichnet werden soll</param>
        public CL_obmenoLineSymbol(string csCode, double dWidth, string csLinetype, string csLayername, int ARGB, CL_obmenoLineSymbolCollection _MyCollection)
        {
            Code = csCode;
            Width = dWidth;
            Linetype = csLinetype.ToUpper();
            Layername = csLayername;
            // The initial value is overwritten at once; the colour comes only from the ARGB
            // integer, e.g. -65536 gives opaque red (0xFFFF0000).
            System.Drawing.Color KnownColor = new System.Drawing.Color();
            KnownColor = Color.FromArgb(ARGB);
            // For an ARGB value that matches no named colour, Name is the hex string, e.g.
            // "ff123456", which contains no '#' and so is not read back as HTML when exported and
            // reloaded.
            Colorname = KnownColor.Name;
            aldenorColor = new CL_aldenorColor(KnownColor);
            MyCollection = _MyCollection;
            Symbol = string.Empty;
            PathRelative_Pic = string.Empty;
        }
        /// <summary>
        /// Konstruktor einer Linie
        /// </summary>
        /// <param name="csCode">Nummernschlüssel</param>
        /// <param name="dWidth">Breite der Linie in Meter</param>
        /// <param name="csColorname">csColorname - Farbe der Linie</param>
        /// <param name="csLinetype">csLinetype - Der Type der Linie</param>
        /// <param name="csLayername">csLayername - Der Layername, auf dem die Linie gezeichnet werden soll</param>
        public CL_obmenoLineSymbol(string csCode, double dWidth, string csLinetype, string csLayername, string csColorname, CL_obmenoLineSymbolCollection _MyCollection, string csSymbol, string csPath)
        {
            Code = csCode;
            Width = dWidth;
            Linetype = csLinetype.ToUpper();
            Layername = csLayername;
            Colorname = csColorname;
            if (csColorname.Contains("#"))
                aldenorColor = new CL_aldenorColor(System.Drawing.ColorTranslator.FromHtml(csColorname));
            else
                aldenorColor = new CL_aldenorColor(System.Drawing.Color.FromName(csColorname));
            MyCollection = _MyCollection;
            Symbol = csSymbol;
            PathRelative_Pic = csPath;
        }
        public CL_obmenoLineSymbol(string csCode, double dWidth, string csLinetype, string csLayername, int ARGB, CL_obmenoLineSymbolCollection _MyCollection, string csSymbol)
            : this(csCode, dWidth, csLinetype, csLayername, ARGB, _MyCollection, csSymbol, string.Empty)
        {
        }
        /// <summary>
        /// Konstruktor einer Linie
        /// </summary>
        /// <param name="csCode">Nummernschlüssel</param>
        /// <param name="dWidth">Breite der Linie in Meter</param>
        /// <param name="ARGB">ARGB - Farbe der Linie</param>
        /// <param name="csLinetype">csLinetype - Der Type der Linie</param>
        /// <param name="csLayername">csLayername - Der Layername, auf dem die Linie gezeichnet werden soll</param>
        public CL_obmenoLineSymbol(string csCode, double dWidth, string csLinetype, string csLayername, int ARGB, CL_obmenoLineSymbolCollection _MyCollection, string csSymbol, string csPath)
        {
            Code = csCode;
            Width = dWidth;
            Linetype = csLinetype.ToUpper();
            Layername = csLayername;
            System.Drawing.Color KnownColor = new System.Drawing.Color();
            KnownColor = Color.FromArgb(ARGB);
            Colorname = KnownColor.Name;
            aldenorColor = new CL_aldenorColor(KnownColor);
            MyCollection = _MyCollection;
            Symbol = csSymbol;
            PathRelative_Pic = csPath;
        }
        /// <summary>
        /// The colour object is copied, but MyCollection is shared, so the clone still resolves its
        /// picture path against the same root.
        /// </summary>
        public CL_obmenoLineSymbol Clone()
        {
            CL_obmenoLineSymbol clone = new CL_obmenoLineSymbol();
            clone.Code = this.Code;
            clone.Width = this.Width;
            clone.Linetype = this.Linetype;
            clone.Layername = this.Layername;
            clone.Colorname = this.Colorname;
            clone.aldenorColor = new CL_aldenorColor(this.aldenorColor.SysColor);
            clone.MyCollection = this.MyCollection;
            clone.Symbol = this.Symbol;
            clone.PathRelative_Pic = this.PathRelative_Pic;
            return clone;
        }
        /// <summary> Full Path FileName PictureFile </summary>
        public string FullFileName_Pic
        {
            // Throws if MyCollection is null, as for symbols built by GetItem_Symbol with five
            // values; a rooted PathRelative_Pic replaces RootPath under Path.Combine.
            get { return System.IO.Path.Combine(MyCollection.RootPath, PathRelative_Pic); }
        }
    }
}
