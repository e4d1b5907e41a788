/*
 * Declares a dispatch interface that builds a meter arc in one of two ways: from three points (the
 * needle base and the minimum and maximum needle positions) or from two needle-position lines.
 * Both ways take the LightNeedle flag.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [InterfaceType(((short)(ComInterfaceType.InterfaceIsIDispatch))), Guid("45515C90-66CD-11D3-B034-00A024D8324D"), TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable))), ComImport]
    public interface _CWIMAQMeterArc
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CreateFromPoints(bool LightNeedle, [MarshalAs(UnmanagedType.Interface)] CWIMAQPoint NeedleBase, [MarshalAs(UnmanagedType.Interface)] CWIMAQPoint MinimumNeedlePosition, [MarshalAs(UnmanagedType.Interface)] CWIMAQPoint MaximumNeedlePosition);
        /// <summary>
        /// This overload takes two lines instead of three points, and it still requires the
        /// LightNeedle flag.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CreateFromLines(bool LightNeedle, [MarshalAs(UnmanagedType.Interface)] CWIMAQLine InitialNeedlePosition, [MarshalAs(UnmanagedType.Interface)] CWIMAQLine FullScaleNeedlePosition);
    }
}
