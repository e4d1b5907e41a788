/*
 * Declares a dispatch interface for a color palette held as separate red, green and blue planes.
 * The planes are read back through ref VARIANT arguments, written through optional VARIANT
 * arguments, and the palette can be copied into another palette.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(((short)(ComInterfaceType.InterfaceIsIDispatch))), DefaultMember("_Type"), TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable))), Guid("A499D4E0-538F-11D1-B610-00A024D63828")]
    public interface _CWIMAQPalette
    {
        /// <summary>
        /// The three planes are ref VARIANTs, so the caller's variables are overwritten with
        /// whatever values the COM object places in them.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetPalette([MarshalAs(UnmanagedType.Struct)] ref object RedPlane, [MarshalAs(UnmanagedType.Struct)] ref object GreenPlane, [MarshalAs(UnmanagedType.Struct)] ref object BluePlane);
        /// <summary>
        /// Each plane argument is optional and marshaled as a VARIANT, so a caller can pass any
        /// subset of the three planes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        void SetPalette([Optional, MarshalAs(UnmanagedType.Struct)] object RedPlane, [Optional, MarshalAs(UnmanagedType.Struct)] object GreenPlane, [Optional, MarshalAs(UnmanagedType.Struct)] object BluePlane);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        void CopyTo([MarshalAs(UnmanagedType.Interface)] CWIMAQPalette DestPalette);
    }
}
