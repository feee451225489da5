using System;

namespace TelsaNex
{
    /// <summary>
    /// Corners of a CustomButton that are rounded or carry the long-press marker. The member names
    /// are parsed back by RoundCornersEditor and MarkCornersEditor.
    /// </summary>
    [Flags]
    public enum Corners
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        Bottom = BottomLeft | BottomRight,
        All = TopLeft | TopRight | BottomLeft | BottomRight
    }
}
