/*
 * Describes one point symbol: its code, the symbol and picture file paths relative to a root, a
 * unit scale and a layer name, together with the collection it belongs to. FullFilename and
 * FullFileName_Pic combine the relative paths with that collection's RootPath, so both need
 * MyCollection to be set. Clone copies every field into a new object but shares the same
 * collection reference.
 */
using System.IO;

namespace obmeno.PaL
{
  public class CL_obmenoPointSymbol
  {
    public string Code { get; set; }

    public string PathRelative_Symbol { get; set; }

    public string PathRelative_Pic { get; set; }

    // UnitScale
    public double Scale { get; set; }

    public string Layername { get; set; }

    /// <summary>
    /// Supplies RootPath to the full-path properties; the parameterless constructor and the
    /// four-argument constructor leave it null.
    /// </summary>
    internal CL_obmenoPointSymbolCollection MyCollection;

    public CL_obmenoPointSymbol()
    {
      Code = string.Empty;
      PathRelative_Symbol = string.Empty;
      PathRelative_Pic = string.Empty;
      Scale = 1;
      Layername = string.Empty;
      MyCollection = null;
    }

    /// <summary>
    /// Passes a null collection, so the full-path properties cannot be used until MyCollection is
    /// assigned.
    /// </summary>
    public CL_obmenoPointSymbol(string csCode, string csPathRelative_Symbol, double dScale, string csLayername)
      : this(csCode, csPathRelative_Symbol, dScale, csLayername, null)
    {
    }

    public CL_obmenoPointSymbol(string csCode, string csPathRelative_Symbol, double dScale, string csLayername, CL_obmenoPointSymbolCollection _MyCollection)
    {
      Code = csCode;
      PathRelative_Symbol = csPathRelative_Symbol;
      // This constructor takes no picture path, so FullFileName_Pic resolves to the root folder
      // alone.
      PathRelative_Pic = string.Empty;
      Scale = dScale;
      Layername = csLayername;
      MyCollection = _MyCollection;
    }

    public CL_obmenoPointSymbol(string csCode, string csPathRelative_Symbol, double dScale, string csLayername, CL_obmenoPointSymbolCollection _MyCollection, string csPathRelativ_Pic)
    {
      Code = csCode;
      PathRelative_Symbol = csPathRelative_Symbol;
      PathRelative_Pic = csPathRelativ_Pic;
      Scale = dScale;
      Layername = csLayername;
      MyCollection = _MyCollection;
    }

    public CL_obmenoPointSymbol Clone()
    {
      CL_obmenoPointSymbol clPointSymbol = new CL_obmenoPointSymbol();
      clPointSymbol.Code = Code;
      clPointSymbol.PathRelative_Symbol = PathRelative_Symbol;
      clPointSymbol.PathRelative_Pic = PathRelative_Pic;
      clPointSymbol.Scale = Scale;
      clPointSymbol.Layername = Layername;
      clPointSymbol.MyCollection = MyCollection;
      return clPointSymbol;
    }

    public string FullFilename 
    {
       get 
       {
         return Path.Combine(MyCollection.RootPath, PathRelative_Symbol);
       }
    }

    public string FullFileName_Pic
    {
      get
      {
        return Path.Combine(MyCollection.RootPath, PathRelative_Pic);
      }
    }
  }
}
