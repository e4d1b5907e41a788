/*
 * Wraps a creatable COM collection of QR data tokens, built the same way as the profile-report
 * class. It has no managed code, so each extern call is forwarded to the COM object and matched by
 * its dispatch ID. Item is both dispatch ID 0 and the DefaultMember, GetEnumerator uses the
 * enumerator marshaler so foreach works, and Add, Remove and RemoveAll edit the contents.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ComImport, ClassInterface((short) 0), TypeLibType((short) 2), DefaultMember("Item"), Guid("6F78A6D0-02D8-4EE4-8E24-84120B156B90")]
    public class CWIMAQQRDataTokensClass : _CWIMAQQRDataTokens, CWIMAQQRDataTokens, IEnumerable
    {
        [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQQRDataToken Item([MarshalAs(UnmanagedType.Struct)] object Item);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x101)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        [DispId(0x103), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAll();
        /// <summary>
        /// As in CWIMAQProfileReportClass, Add is dispatch ID 0x200, takes an optional VARIANT and
        /// returns a single CWIMAQQRDataToken.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x200)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQQRDataToken Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
    }
}
