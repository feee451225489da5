/*
 * Declares managed views of five external COM interfaces, each bound by Guid with ComImport and
 * TypeIdentifier so the runtime treats them as equivalent to other declarations with the same
 * Guid. Every member is an InternalCall stub carrying a DispId, so all work happens in the COM
 * object. Every interface exposes WrapperObject (6010) and objectptr (5000). The types reference
 * each other: vdxyz and vdxyzlist take a vdmatrix in Transformby, vdmatrix returns a vdxyz from
 * Rotations, and the two collections hold vdxyz or vdXProperty items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Permissions;
using System.Reflection;

namespace IxveVo
{
    /// <summary>
    /// Type equivalence keys on this Guid, so it must stay identical to the COM interface's Guid.
    /// </summary>
    [Guid("47795E3C-D752-4DDA-B05E-A56197356789"), TypeIdentifier]
    [ComImport]
    public interface vdxyz
    {
        /// <summary>
        /// Marshalled as IDispatch, so callers receive a late-bound reference typed as object.
        /// </summary>
        [DispId(6010)]
        object WrapperObject
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6010)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5000)]
        int objectptr
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5000)]
            get;
        }

        /// <summary>
        /// UnmanagedType.Struct on an object means a VARIANT, so the whole value crosses the
        /// boundary as one variant in either direction.
        /// </summary>
        [DispId(7)]
        object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// x, y and z are separate dispatch properties, so each read or write is its own call into
        /// the COM object.
        /// </summary>
        [DispId(1)]
        double x
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In]
            set;
        }

        [DispId(2)]
        double y
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In]
            set;
        }

        [DispId(3)]
        double z
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: In]
            set;
        }

        /// <summary>
        /// Takes the matrix as a COM interface pointer and returns nothing, so any effect can only
        /// be seen by reading this object back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void Transformby([In, MarshalAs(UnmanagedType.Interface)] vdmatrix mat);

        /// <summary>
        /// Sets all three coordinates in one call, instead of three separate property writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void SetValueEx([In] double x, [In] double y, [In] double z);

        [DispId(6017)]
        string ObjectType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6017)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    /// <summary>
    /// Extends IEnumerable so foreach works on the collection. Items can also be reached through
    /// the int indexer and through the Start, Last, Next and Previous properties together with
    /// SetPosition.
    /// </summary>
    [Guid("B0829AEB-1263-4074-B5BE-14A8A7A09383"), TypeIdentifier]
    [ComImport]
    public interface vdXProperties : IEnumerable
    {
        [DispId(6010)]
        object WrapperObject
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6010)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5000)]
        int objectptr
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5000)]
            get;
        }

        /// <summary>
        /// Start, Last, Next and Previous are read-only and return single items. SetPosition takes
        /// an item and reports a bool, which ties it to this cursor-style access.
        /// </summary>
        [DispId(1001)]
        vdXProperty Start
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1001)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1002)]
        vdXProperty Last
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1002)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1005)]
        vdXProperty Next
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1005)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1006)]
        vdXProperty Previous
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1006)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(1007)]
        bool SetPosition([In, MarshalAs(UnmanagedType.Interface)] vdXProperty entity);

        /// <summary>
        /// DispId 0 is the default member, so late-bound callers that index the collection directly
        /// reach this indexer.
        /// </summary>
        [DispId(0)]
        vdXProperty this[[In] int Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard enumerator id. The custom marshaler wraps the IEnumVARIANT
        /// returned by COM into an IEnumerator. The new keyword hides IEnumerable.GetEnumerator so
        /// this dispatch slot is the one called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// Count is read-only here, unlike vdxyzlist.Count, which also has a setter.
        /// </summary>
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        /// <summary>
        /// AddItem and RemoveItem take an existing item and return the COM object's bool result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        bool AddItem([In, MarshalAs(UnmanagedType.Interface)] vdXProperty Object);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        bool RemoveItem([In, MarshalAs(UnmanagedType.Interface)] vdXProperty Object);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        void EraseAll();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdXProperty AddXProperty([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] VdConstXPropType Type, [In, MarshalAs(UnmanagedType.Struct)] object Value);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdXProperties GetFilterData([In, MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdXProperty FindName([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// DefaultMember("Name") matches Name's DispId 0. A dual interface (also the default when the
    /// attribute is absent, as on the other interfaces here) can be called through its vtable, so
    /// member declaration order must match the COM interface.
    /// </summary>
    [ComImport, TypeIdentifier]
    [DefaultMember("Name")]
        [Guid("BF034D52-5E8A-4972-97E8-BA70AB7B5C65")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface vdXProperty
    {
        [DispId(6010)]
        object WrapperObject
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6010)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5000)]
        int objectptr
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5000)]
            get;
        }

        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1)]
        object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer value.
        /// </summary>
        [DispId(2)]
        VdConstXPropType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In]
            set;
        }
    }
    #region vdmatrix
    [Guid("A9F3EF1B-8D17-47C4-A730-BC45CFAFE752"), TypeIdentifier, ComImport]
    public interface vdmatrix : IEnumerable
    {
        [DispId(6010)]
        object WrapperObject
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6010)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5000)]
        int objectptr
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5000)]
            get;
        }

        /// <summary>
        /// Two short indices select one double entry, and DispId 0 makes this the default member.
        /// </summary>
        [DispId(0)]
        double this[[In] short Index0, [In] short Index1]
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
            [param: In]
            set;
        }

        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void Init();
        /// <summary>
        /// Like the other operations here, these return nothing, so results have to be read back
        /// through the indexer or the other properties.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void RotateX([In] double rotvalue);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void RotateY([In] double rotvalue);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void RotateZ([In] double rotvalue);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void Translate([In] double dx, [In] double dy, [In] double dz);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void ScaleMatrix([In] double xvalue, [In] double yvalue, [In] double zvalue);
        /// <summary>
        /// Takes another matrix by interface pointer.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void Mult([In, MarshalAs(UnmanagedType.Interface)] vdmatrix mat);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void Inverse();
        /// <summary>
        /// Returns a vdxyz, linking the matrix to the point interface.
        /// </summary>
        [DispId(15)]
        vdxyz Rotations
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        void ExtrudeMatrix([In] double extrutionX, [In] double extrutionY, [In] double extrutionZ);
        /// <summary>
        /// Both argument and result are VARIANTs, so the point's exact shape is decided by the COM
        /// object, not by this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object TransformPt([In, MarshalAs(UnmanagedType.Struct)] object point);

        /// <summary>
        /// Read-only and marshalled as a VARIANT.
        /// </summary>
        [DispId(18)]
        object MatrixProperties
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        [DispId(6017)]
        string ObjectType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6017)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

    }
    #endregion
    #region vdxyzlist
    /// <summary>
    /// A collection of vdxyz items, reachable through a settable int indexer, an enumerator and
    /// Count.
    /// </summary>
    [Guid("0452E7C0-A9DC-4479-9966-94072FA6359E"), TypeIdentifier, ComImport]
    public interface vdxyzlist : IEnumerable
    {
        [DispId(6010)]
        object WrapperObject
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6010)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5000)]
        int objectptr
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5000)]
            get;
        }

        /// <summary>
        /// Unlike the vdXProperties indexer, this one has a setter, which passes a vdxyz interface
        /// to the COM object at the given index.
        /// </summary>
        [DispId(0)]
        vdxyz this[[In] int Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// Count has a setter here, so callers can write the count directly.
        /// </summary>
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In]
            set;
        }

        /// <summary>
        /// Optional parameters with DefaultParameterValue(0.0) let callers omit trailing
        /// coordinates. For example, Add(1.5) passes x = 1.5, y = 0 and z = 0. The created vdxyz is
        /// returned.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdxyz Add([Optional, DefaultParameterValue(0.0), In] double x, [Optional, DefaultParameterValue(0.0), In] double y, [Optional, DefaultParameterValue(0.0), In] double z);
        /// <summary>
        /// Adds an existing vdxyz and returns the COM object's bool result.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        bool AddItem([In, MarshalAs(UnmanagedType.Interface)] vdxyz Object);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void RemoveAll();

        /// <summary>
        /// Gets or sets the whole list as one VARIANT, in the same way as vdxyz.Value does for a
        /// single item.
        /// </summary>
        [DispId(7)]
        object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Same signature as vdxyz.Transformby, also at DispId 8, but applied to the list.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void Transformby([In, MarshalAs(UnmanagedType.Interface)] vdmatrix mat);
        [DispId(6017)]
        string ObjectType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6017)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
    #endregion

}
