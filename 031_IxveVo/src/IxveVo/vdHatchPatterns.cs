using System;

namespace IxveVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeIdentifier with this Guid lets the runtime treat this local declaration as the same COM
    /// interface as any other declaration carrying the same Guid.
    /// </summary>
    [Guid("39BE01AB-4869-4E75-B9DD-B8E3C3FE0C40"), ComImport, TypeIdentifier]
    public interface vdHatchPatterns
    {
        [DispId(6010)]
        object WrapperObject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6010)]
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
        /// DispId(0) makes the indexer the collection's default member, so a late-bound call on the
        /// collection with a single index argument reaches it.
        /// </summary>
        [DispId(0)]
        vdHatchPattern this[[In] int Index]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// A return marshaled as Interface comes back as a COM interface pointer wrapped by the
        /// runtime, so callers receive it already typed as vdHatchPattern rather than as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdHatchPattern Add([In, MarshalAs(UnmanagedType.BStr)] string PatternName);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdHatchPattern FindName([In, MarshalAs(UnmanagedType.BStr)] string PatternName);

        [DispId(6017)]
        string ObjectType
        {
            [DispId(6017)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
