/*
 * Declares a dispatch collection of CWIMAQNearestNeighborTrainClassScore objects. It has the same
 * layout as the other list interfaces here: a VARIANT-keyed default Item, enumeration, removal and
 * Add, but no CopyTo.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable))), DefaultMember("Item"), InterfaceType(((short)(ComInterfaceType.InterfaceIsIDispatch))), Guid("79482355-A296-41D6-9C4B-B407B5DE9655")]
    public interface _CWIMAQNearestNeighborTrainClassScores
    {
        /// <summary>
        /// DispId 0 makes Item the default-value member, so IDispatch clients can index the
        /// collection without naming Item.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQNearestNeighborTrainClassScore Item([MarshalAs(UnmanagedType.Struct)] object Item);
        [DispId(-4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(0x101), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        [DispId(0x103), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll();
        /// <summary>
        /// NumItems is optional, and the call returns one score reference, whatever count is
        /// passed.
        /// </summary>
        [DispId(0x200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQNearestNeighborTrainClassScore Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
    }
}
