/*
 * Declares the dispatch COM interface of a collection of arc objects, with keyed access,
 * enumeration, removal, adding, and copying into another arc collection. Calls go through
 * IDispatch by DispId.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// DefaultMember names Item, which carries DispId 0, the standard default-member id, so
    /// indexing the collection reaches Item.
    /// </summary>
    [ComImport, DefaultMember("Item"), Guid("A3F06280-735B-4FDC-9EF9-916BCEFE0D4D"), TypeLibType(0x1010), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CWIMAQArcs
    {
        /// <summary>
        /// The key is a VARIANT, so the argument is not tied to one .NET type.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NationalInstruments.CWIMAQControls.CWIMAQArc Item([In, MarshalAs(UnmanagedType.Struct)] object Item);
        /// <summary>
        /// DispId -4 is the standard new-enumerator id, and the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator so foreach can walk the arcs.
        /// </summary>
        [PreserveSig, DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101), PreserveSig]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object Element);
        [DispId(0x103), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void RemoveAll();
        /// <summary>
        /// NumItems is an optional VARIANT, but the call returns a single arc interface.
        /// </summary>
        [PreserveSig, DispId(0x200), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NationalInstruments.CWIMAQControls.CWIMAQArc Add([Optional, MarshalAs(UnmanagedType.Struct), In] object NumItems);
        [PreserveSig, DispId(0x201), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] NationalInstruments.CWIMAQControls.CWIMAQArcs DestArcs);
    }
}
