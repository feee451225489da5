/*
 * Six DGM selection options numbered 1 to 6, so the default value 0 matches none of them.
 */
namespace aldenor.DGM_VD
{
    public enum eSelectDGM
    {
        OnlyFromDrawing=1,
        OnlyFromDrawingWithSaveAs=2,
        FromDrawingOrDg1=3,
        FromDrawingOrDg1OrDg3=4,
        OnlyDg1=5,
        OnlyDg3=6
    }
}
