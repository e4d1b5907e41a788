/*
 * Declares a dispatch interface for an oval that is set from a float bounding box (left, top,
 * width, height) and can be copied into another oval.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(((short)(ComInterfaceType.InterfaceIsIDispatch))), TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable))), Guid("998517A4-46D7-4495-8F2A-44D61133A88B")]
    public interface _CWIMAQOval
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x100)]
        void CopyTo([MarshalAs(UnmanagedType.Interface)] CWIMAQOval DestOval);
        /// <summary>
        /// Initialize uses DispId 5 and CopyTo uses 0x100. These ids come from the native type and
        /// do not follow declaration order.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Initialize(float Left, float Top, float Width, float Height);
    }
}
