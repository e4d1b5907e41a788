/*
 * Declares the dispatch COM interface of a particle report: a collection of report items plus
 * hidden indexed properties that read and write a particle's bounding rectangle and surface by
 * index. Calls go through IDispatch by DispId, and a getter and setter that share a DispId are the
 * get and put halves of one property.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8300B185-4BA9-11D1-B608-00A024D63828"), TypeLibType(0x1010), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CWIMAQBasicParticleReport
    {
        /// <summary>
        /// SpecialName marks these methods as property accessors, and TypeLibFunc 0x40 is the
        /// hidden flag, so RectHeight is a hidden indexed property. The setter takes the index
        /// first and the new value as A_2.
        /// </summary>
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(3), TypeLibFunc((short)0x40)]
        void set_RectHeight(int Index, int A_2);
        /// <summary>
        /// The getter has the same DispId as set_RectHeight, so both calls address one property and
        /// differ only in get or put.
        /// </summary>
        [TypeLibFunc((short)0x40), DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, PreserveSig]
        int get_RectHeight(int Index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, PreserveSig, TypeLibFunc((short)0x40), DispId(4)]
        void set_RectLeft(int Index, int A_2);
        [TypeLibFunc((short)0x40), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(4)]
        int get_RectLeft(int Index);
        [DispId(5), PreserveSig, TypeLibFunc((short)0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        void set_RectTop(int Index, int A_2);
        [TypeLibFunc((short)0x40), PreserveSig, DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        int get_RectTop(int Index);
        [TypeLibFunc((short)0x40), DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, PreserveSig]
        void set_RectWidth(int Index, int A_2);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(6), TypeLibFunc((short)0x40)]
        int get_RectWidth(int Index);
        /// <summary>
        /// Surface is the only one of these indexed properties typed as float; the four rectangle
        /// properties are int.
        /// </summary>
        [DispId(7), TypeLibFunc((short)0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, PreserveSig]
        void set_Surface(int Index, float A_2);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, TypeLibFunc((short)0x40), PreserveSig, DispId(7)]
        float get_Surface(int Index);
        /// <summary>
        /// Item has DispId 0, the default-member id, and takes its key as a VARIANT.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        NationalInstruments.CWIMAQControls.CWIMAQBasicParticleReportItem Item([In, MarshalAs(UnmanagedType.Struct)] object Item);
        /// <summary>
        /// DispId -4 is the standard enumerator id, and the custom marshaler adapts IEnumVARIANT to
        /// IEnumerator so foreach can walk the items.
        /// </summary>
        [PreserveSig, DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// Element is passed as a VARIANT, like the key of Item.
        /// </summary>
        [DispId(0x101), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void Remove([MarshalAs(UnmanagedType.Struct), In] object Element);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x103)]
        void RemoveAll();
        /// <summary>
        /// NumItems is an optional VARIANT, but the call returns a single item interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x200), PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        NationalInstruments.CWIMAQControls.CWIMAQBasicParticleReportItem Add([Optional, In, MarshalAs(UnmanagedType.Struct)] object NumItems);
    }
}
