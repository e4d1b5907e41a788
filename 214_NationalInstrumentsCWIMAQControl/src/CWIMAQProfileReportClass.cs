/*
 * Wraps a creatable COM profile-report collection for .NET with no managed code of its own. Every
 * method is extern with InternalCall, so the runtime forwards each call to the native object, and
 * each method carries the dispatch ID of the COM member it stands for. Item and GetEnumerator read
 * entries, while Add, Remove and RemoveAll change them. Per-index points and statistics are read
 * and written through get_/set_ method pairs that share one dispatch ID, which is the form an
 * indexed COM property takes when it can't be a C# property.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// ClassInterface 0 is ClassInterfaceType.None, so no class interface is generated and COM sees
    /// only the listed interfaces; TypeLibType 2 is FCanCreate.
    /// </summary>
    [ComImport, Guid("6D2A8D80-4BC3-11D1-B608-00A024D63828"), TypeLibType((short) 2), ClassInterface((short) 0)]
    public class CWIMAQProfileReportClass : _CWIMAQProfileReport, CWIMAQProfileReport, IEnumerable
    {
        /// <summary>
        /// Dispatch ID 0 makes Item the default member. The key is passed as a VARIANT, so the COM
        /// object decides which key types work and what happens with an unknown key.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQProfileReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
        /// <summary>
        /// Dispatch ID -4 is the standard new-enumerator ID, and the custom marshaler turns the
        /// returned IEnumVARIANT into an IEnumerator, which is what lets foreach run over the
        /// collection through IEnumerable.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x101)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x103)]
        public virtual extern void RemoveAll();
        /// <summary>
        /// Add is dispatch ID 0x200 here, but in CWIMAQPulses it is 0x102 and takes no argument, so
        /// dispatch IDs must be taken from each interface and not copied from another collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x200)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQProfileReportItem Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
        /// <summary>
        /// TypeLibFunc 0x40 is FHidden. This setter and get_EndPointX share dispatch ID 3 because
        /// they are the put and get halves of one indexed property, and A_2 is the value stored at
        /// Index.
        /// </summary>
        [TypeLibFunc((short) 0x40), DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_EndPointX(int Index, int A_2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc((short) 0x40), DispId(3)]
        public virtual extern int get_EndPointX(int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4), TypeLibFunc((short) 0x40)]
        public virtual extern void set_EndPointY(int Index, int A_2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc((short) 0x40), DispId(4)]
        public virtual extern int get_EndPointY(int Index);
        /// <summary>
        /// The point accessors (IDs 3, 4, 8 and 9) carry int values and the statistics from ID 5 on
        /// carry float values; keep each setter and its getter on the same ID and value type.
        /// </summary>
        [TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void set_MaxValue(int Index, float A_2);
        [DispId(5), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern float get_MaxValue(int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc((short) 0x40), DispId(6)]
        public virtual extern void set_Mean(int Index, float A_2);
        [TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern float get_Mean(int Index);
        [TypeLibFunc((short) 0x40), DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_MinValue(int Index, float A_2);
        [TypeLibFunc((short) 0x40), DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern float get_MinValue(int Index);
        [TypeLibFunc((short) 0x40), DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_StartPointX(int Index, int A_2);
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc((short) 0x40)]
        public virtual extern int get_StartPointX(int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc((short) 0x40), DispId(9)]
        public virtual extern void set_StartPointY(int Index, int A_2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc((short) 0x40), DispId(9)]
        public virtual extern int get_StartPointY(int Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc((short) 0x40), DispId(10)]
        public virtual extern void set_StdDeviation(int Index, float A_2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(10), TypeLibFunc((short) 0x40)]
        public virtual extern float get_StdDeviation(int Index);
    }
}
