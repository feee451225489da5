/*
 * Declares how managed code calls a COM hatch pattern: a named list of line definitions, each an
 * angle, a base point, an offset and a dash set. Lines are added one at a time with
 * AddLineDefinition, read back by index with GetLineDefinitionAt, cleared with RemoveAllLines and
 * counted by NumLines. Every member is InternalCall with a DispId, so the runtime forwards each
 * call to the COM object behind the interface.
 */
using System;

namespace IxveVo
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// DefaultMember("Name") together with DispId(0) on Name makes Name the object's default value,
    /// the member a late-bound caller reaches when it uses the object itself as a value.
    /// </summary>
    [TypeIdentifier, Guid("CF714708-CD54-476F-8D6A-E4872C4FBBFC"), ComImport, DefaultMember("Name")]
    public interface vdHatchPattern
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

        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, so this property can carry
        /// whatever the COM side stores, such as an array, through a plain object.
        /// </summary>
        [DispId(1)]
        object PatternLines
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(2)]
        int NumLines
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void AddLineDefinition([In] double angle, [In] double basex, [In] double basey, [In] double offsetx, [In] double offsety, [In, MarshalAs(UnmanagedType.Struct)] object dashes);
        /// <summary>
        /// Each ref parameter is In/Out: the caller's values go to the COM method and the values it
        /// writes come back in the same variables, so reading one line takes an index plus six
        /// variables.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        bool GetLineDefinitionAt([In] int LineIndex, [Out, In] ref double angle, [Out, In] ref double basex, [Out, In] ref double basey, [Out, In] ref double offsetx, [Out, In] ref double offsety, [MarshalAs(UnmanagedType.Struct), Out, In] ref object dashes);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void RemoveAllLines();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void Transformby([In] double RotationAngle, [In] double ScaleFactor);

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
