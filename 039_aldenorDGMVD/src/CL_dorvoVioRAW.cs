using aldenor.DGM;
using VectorDraw.Professional.vdObjects;

namespace aldenor.DGM_VD
{
  /// <summary>
  /// Das DGM in der Zeichnung unter dem Namen, den die übrigen Programmteile verwenden.
  /// </summary>
  public class CL_dorvoVioRAW : VectorDrawDgmLoader
  {
    /// <summary>
    /// Konstruktor mit Übergabe von ApplikationKonfiguration.
    /// </summary>
    /// <param name="clDgmApp">Konfigurationsdaten.</param>
    /// <param name="clVdDocument">Zeichnungsdokument.</param>
    public CL_dorvoVioRAW(CL_melbeVik_App clDgmApp, vdDocument clVdDocument)
      : base(clDgmApp, clVdDocument)
    {
    }
  }
}
