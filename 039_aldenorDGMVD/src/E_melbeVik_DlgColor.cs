/*
 * Three display modes numbered from 1; ShowBoth's value 3 equals onlyContour and onlyColorScale
 * OR-ed together.
 */
namespace aldenor.DGM_VD
{
    public enum E_melbeVik_DlgColor
    {
        onlyContour = 1,
        onlyColorScale = 2,
        ShowBoth = 3
    }
}
