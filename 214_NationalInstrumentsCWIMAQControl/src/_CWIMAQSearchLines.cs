/*
 * Declares the dispatch interface of a COM collection of CWIMAQSearchLine objects. Items are
 * fetched with Item or foreach, added with Add, and dropped with Remove or RemoveAll, and all of
 * the work is done by the COM object behind the dispatch IDs.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ComImport, Guid("B5C6A3DE-5612-464F-BAF3-BF72661C8C3E"), InterfaceType((short) 2), TypeLibType((short) 0x1010), DefaultMember("Item")]
    public interface _CWIMAQSearchLines
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQSearchLine Item([MarshalAs(UnmanagedType.Struct)] object Item);
        [DispId(-4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(0x101), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x103)]
        void RemoveAll();
        [DispId(0x200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQSearchLine Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
    }
}
