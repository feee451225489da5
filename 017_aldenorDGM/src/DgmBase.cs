namespace aldenor.DGM
{
  /// <summary>
  /// Basis der Zeichenschicht (039): das DGM selbst, unter dem Namen, den die Zeichenschicht
  /// für ihre Basisklasse verwendet.
  /// </summary>
  public class DgmBase : CL_melbeVik
  {
    public DgmBase(CL_melbeVik_App clApp)
      : base(clApp)
    {
    }
  }
}
