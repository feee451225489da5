/*
 * Declares the COM contract for converting between GDI+ Bitmap objects and OLE picture objects,
 * plus two event delegate types. A nested namespace re-declares the standard OLE IPictureDisp and
 * IFontDisp dispatch interfaces so managed code can call picture and font objects late-bound by
 * dispatch id. IvdUtilityEx is visible to COM, while both delegates are hidden from it.
 */
namespace IxreNia
{
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Drawing;
    using System.Security.Permissions;
    using IxreNia.STDOLE;
    /// <summary>
    /// The fixed Guid is the identity COM clients bind to, so changing it breaks clients built
    /// against this interface.
    /// </summary>
    [ComVisible(true), Guid("0A154CDB-D121-4D14-8B30-7EEC41B30A75")]
    public interface IvdUtilityEx
    {
        /// <summary>
        /// The result is typed as object, so managed callers must cast it to IPictureDisp before
        /// using picture members.
        /// </summary>
        object BitmapToIPictureDisp(Bitmap bmp);
        Bitmap IPictureDispToBitmap(object Picture);
    }

    [ComVisible(false)]
    public delegate void PropertyChangedEventHandler(object sender);
    [ComVisible(false)]
    public delegate void ActionFlagChangedEventHandler(object sender, cvdActions.ActionFlags flags);
}
namespace IxreNia.STDOLE
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    /// <summary>
    /// ComImport with this Guid binds to the existing system interface instead of defining a new
    /// one. InterfaceIsIDispatch routes every call through IDispatch by DispId, so the ids must
    /// match, not the member order.
    /// </summary>
    [ComImport, Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPictureDisp
    {
        /// <summary>
        /// OLE_HANDLE is marshalled as a 32-bit int here.
        /// </summary>
        [ComAliasName("stdole.OLE_HANDLE"), DispId(0)]
        int Handle { get; }
        [DispId(2), ComAliasName("stdole.OLE_HANDLE")]
        int hPal { get; set; }
        [DispId(3)]
        short Type { get; }
        /// <summary>
        /// Width and Height are in HIMETRIC units (0.01 mm), not pixels.
        /// </summary>
        [ComAliasName("stdole.OLE_XSIZE_HIMETRIC"), DispId(4)]
        int Width { get; }
        [DispId(5), ComAliasName("stdole.OLE_YSIZE_HIMETRIC")]
        int Height { get; }
        /// <summary>
        /// Draws into device context hdc at the pixel rectangle x, y, cx, cy. The source region
        /// xSrc, ySrc, cxSrc, cySrc is given in HIMETRIC.
        /// </summary>
        [DispId(6)]
        void Render(int hdc, int x, int y, int cx, int cy, [ComAliasName("stdole.OLE_XPOS_HIMETRIC")] int xSrc, [ComAliasName("stdole.OLE_YPOS_HIMETRIC")] int ySrc, [ComAliasName("stdole.OLE_XSIZE_HIMETRIC")] int cxSrc, [ComAliasName("stdole.OLE_YSIZE_HIMETRIC")] int cySrc, IntPtr prcWBounds);
    }

    [ComImport, Guid("BEF6E003-A874-101A-8BBA-00AA00300CAB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IFontDisp
    {
        [DispId(0)]
        string Name { get; set; }
        [DispId(2)]
        decimal Size { get; set; }
        [DispId(3)]
        bool Bold { get; set; }
        [DispId(4)]
        bool Italic { get; set; }
        [DispId(5)]
        bool Underline { get; set; }
        [DispId(6)]
        bool Strikethrough { get; set; }
        [DispId(7)]
        short Weight { get; set; }
        [DispId(8)]
        short Charset { get; set; }
    }
    /// <summary>
    /// These values are the OLE picture-type constants reported by IPictureDisp.Type. Type is a
    /// short, so it needs a cast to compare with this int-based enum.
    /// </summary>
    internal enum PICTYPE
    {
        PICTYPE_UNINITIALIZED = -1,
        PICTYPE_NONE = 0,
        PICTYPE_BITMAP = 1,
        PICTYPE_METAFILE = 2,
        PICTYPE_ICON = 3,
        PICTYPE_ENHMETAFILE = 4
    }
}
