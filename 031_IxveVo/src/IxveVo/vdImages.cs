/*
 * Declares a COM interface to a collection of image definitions that callers can index, count, add
 * to from an image file name, look up by file name, or purge. Items come back as vdImageDef
 * interface pointers, which ties this collection to that interface. As with vdImageDef, the
 * runtime forwards every call to the COM object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IxveVo
{
    [Guid("EA8207F9-08E1-47FE-99FD-FF7F1B91EC95")]
    [ComImport]
    [TypeIdentifier]
    public interface vdImages
    {
        [DispId(6010)]
        object WrapperObject
        {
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

        /// <summary>
        /// The indexer uses DispId 0, the default member, so late-bound callers can write
        /// collection(Index); the valid range and base of Index are set by the COM object.
        /// </summary>
        [DispId(0)]
        vdImageDef this[[In] int Index]
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Add passes the file name as a BStr and returns whatever vdImageDef interface the COM
        /// object supplies for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdImageDef Add([In] [MarshalAs(UnmanagedType.BStr)] string ImageFileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        int Purge();

        /// <summary>
        /// FindName takes the same kind of file-name string as Add and returns an interface pointer
        /// from the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdImageDef FindName([In] [MarshalAs(UnmanagedType.BStr)] string ImageFileName);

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
