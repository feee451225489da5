/*
 * Declares a COM interface through which managed code reads an image definition's name, pixel size
 * and color count, reads or sets its transparency, and asks it to export itself to a file. Every
 * member is marked InternalCall and carries no managed body, so the runtime forwards each call to
 * the COM object behind the interface. The Guid together with TypeIdentifier lets the runtime
 * treat this interface as equivalent to any other declaration carrying the same Guid.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IxveVo
{
    [Guid("8D50B72B-2934-453A-BF53-179170BF0D3F")]
    [DefaultMember("Name")]
    [ComImport]
    [TypeIdentifier]
    public interface vdImageDef
    {
        [DispId(6010)]
        object WrapperObject
        {
            // Marshaling as IDispatch hands the wrapper back as a late-bound automation object,
            // typed here only as object.
            [DispId(6010)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5000)]
        int objectptr
        {
            [DispId(5000)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0)]
        string Name
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1)]
        int Width
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        int Height
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        int NumColors
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        int Transparency
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The setter shares DispId 4 with the getter, so both reach the same property on the
            // COM side.
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The file name crosses to the COM object as a BStr, and the bool result comes straight
        /// from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        bool ExportToFile([In][MarshalAs(UnmanagedType.BStr)] string FileName);

        [DispId(6017)]
        string ObjectType
        {
            [DispId(6017)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
