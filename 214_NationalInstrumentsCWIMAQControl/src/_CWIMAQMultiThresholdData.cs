/*
 * Declares a dispatch collection of CWIMAQMultiThresholdDataItem objects. It has the same layout
 * as the line collection: a default Item lookup keyed by a VARIANT, a new-enum member wrapped as a
 * managed IEnumerator, and members to remove items and add them. Unlike the line collection, it
 * has no CopyTo.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, DefaultMember("Item"), InterfaceType(((short)(ComInterfaceType.InterfaceIsIDispatch))), TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable))), Guid("3B9170D3-56A0-41D8-A7DA-D4B721AE5789")]
    public interface _CWIMAQMultiThresholdData
    {
        [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQMultiThresholdDataItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
        /// <summary>
        /// The custom marshaler turns the native IEnumVARIANT into an IEnumerator, so foreach can
        /// iterate the items.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(0x101), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        [DispId(0x103), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll();
        /// <summary>
        /// Add returns a single item reference, whatever value NumItems holds.
        /// </summary>
        [DispId(0x200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQMultiThresholdDataItem Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
    }
}
