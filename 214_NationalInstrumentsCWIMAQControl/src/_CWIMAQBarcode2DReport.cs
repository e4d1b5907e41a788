/*
 * Declares the dispatch COM interface of a two-dimensional barcode report, a collection of report
 * items with keyed access, enumeration, removal and adding. Calls go through IDispatch by DispId,
 * and Item is the default member.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(0x1010), Guid("764AC20B-31F0-4F9C-A540-7D36779C73A6"), DefaultMember("Item"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CWIMAQBarcode2DReport
    {
        /// <summary>
        /// Item has DispId 0, the default-member id that DefaultMember mirrors, and takes its key
        /// as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        NationalInstruments.CWIMAQControls.CWIMAQBarcode2DReportItem Item([MarshalAs(UnmanagedType.Struct), In] object Item);
        /// <summary>
        /// DispId -4 marks the enumerator, and the custom marshaler adapts the COM IEnumVARIANT to
        /// IEnumerator for foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4), PreserveSig]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object Element);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x103)]
        void RemoveAll();
        /// <summary>
        /// NumItems may be omitted, and the call still returns one report item interface.
        /// </summary>
        [PreserveSig, DispId(0x200), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NationalInstruments.CWIMAQControls.CWIMAQBarcode2DReportItem Add([MarshalAs(UnmanagedType.Struct), Optional, In] object NumItems);
    }
}
