/*
 * Declares the dispatch COM interface of a barcode report, a collection of report items with keyed
 * access, enumeration, removal and adding. Calls are dispatched through IDispatch by DispId.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5C626B93-B718-11D3-B04D-00A024D8324D"), TypeLibType(0x1010), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("Item")]
    public interface _CWIMAQBarcodeReport
    {
        /// <summary>
        /// DispId 0 makes Item the default member, matching DefaultMember, and the key travels as a
        /// VARIANT.
        /// </summary>
        [PreserveSig, DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NationalInstruments.CWIMAQControls.CWIMAQBarcodeReportItem Item([MarshalAs(UnmanagedType.Struct), In] object Item);
        /// <summary>
        /// DispId -4 is the enumerator id, and the custom marshaler turns the returned IEnumVARIANT
        /// into an IEnumerator for foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object Element);
        [PreserveSig, DispId(0x103), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveAll();
        /// <summary>
        /// NumItems is an optional VARIANT, and the call returns a single report item.
        /// </summary>
        [PreserveSig, DispId(0x200), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NationalInstruments.CWIMAQControls.CWIMAQBarcodeReportItem Add([Optional, In, MarshalAs(UnmanagedType.Struct)] object NumItems);
    }
}
