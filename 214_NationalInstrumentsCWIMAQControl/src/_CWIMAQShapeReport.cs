/*
 * Declares the dispatch interface of a COM collection of CWIMAQShapeReportItem objects. Items are
 * reached through Item or foreach and managed with Add, Remove and RemoveAll. CentroidY,
 * RectHeight, RectLeft, RectTop, RectWidth, Score and ShapeSize are indexed properties that read
 * or write a value by int index directly on the collection. C# cannot declare such properties on
 * an interface, so each appears as a get_ and set_ method pair that callers invoke by name.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ComImport, TypeLibType((short) 0x1010), Guid("7F8F83B1-AD5A-11D1-B66E-00A024D63828"), InterfaceType((short) 2)]
    public interface _CWIMAQShapeReport
    {
        [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQShapeReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
        [DispId(-4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(0x101), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x103)]
        void RemoveAll();
        [DispId(0x200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQShapeReportItem Add([MarshalAs(UnmanagedType.Struct), Optional] object NumItems);
        [TypeLibFunc((short) 0x40), DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName]
        int get_CentroidY(int Index);
        [SpecialName, DispId(3), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void set_CentroidY(int Index, int A_2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, TypeLibFunc((short) 0x40), DispId(4)]
        int get_RectHeight(int Index);
        [TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(4)]
        void set_RectHeight(int Index, int A_2);
        [TypeLibFunc((short) 0x40), DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName]
        int get_RectLeft(int Index);
        [DispId(5), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName]
        void set_RectLeft(int Index, int A_2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc((short) 0x40), SpecialName, DispId(6)]
        int get_RectTop(int Index);
        [DispId(6), TypeLibFunc((short) 0x40), SpecialName, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void set_RectTop(int Index, int A_2);
        [SpecialName, TypeLibFunc((short) 0x40), DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int get_RectWidth(int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7), TypeLibFunc((short) 0x40), SpecialName]
        void set_RectWidth(int Index, int A_2);
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, TypeLibFunc((short) 0x40)]
        float get_Score(int Index);
        [TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8), SpecialName]
        void set_Score(int Index, float A_2);
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, TypeLibFunc((short) 0x40)]
        int get_ShapeSize(int Index);
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, TypeLibFunc((short) 0x40)]
        void set_ShapeSize(int Index, int A_2);
    }
}
