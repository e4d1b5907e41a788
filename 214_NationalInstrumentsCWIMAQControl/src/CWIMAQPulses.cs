/*
 * Collection interface for CWIMAQPulse objects, reached through IDispatch. Item (ID 0, also the
 * DefaultMember) looks up a pulse by a VARIANT key, GetEnumerator (ID -4) lets foreach walk the
 * collection, and Add, Remove and RemoveAll change its contents.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ComImport, TypeLibType((short) 4096), Guid("2B58092A-95F4-11D3-81F7-00C04F6B8CEB"), InterfaceType((short) 2), DefaultMember("Item")]
    public interface CWIMAQPulses
    {
        [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQPulse Item([MarshalAs(UnmanagedType.Struct)] object Item);
        [DispId(-4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x101)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x103)]
        void RemoveAll();
        /// <summary>
        /// Unlike the report and token collections, Add here takes no argument and returns a single
        /// CWIMAQPulse.
        /// </summary>
        [DispId(0x102), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQPulse Add();
        /// <summary>
        /// Count is a short and also has a setter, so the .NET side can hold at most 32767; what a
        /// write does is decided by the COM object.
        /// </summary>
        [DispId(0x100)]
        short Count { [DispId(0x100), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x100)] set; }
    }
}
