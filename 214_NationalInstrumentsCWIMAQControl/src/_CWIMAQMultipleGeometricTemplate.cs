/*
 * Declares a dispatch interface that registers template images under string labels and attaches
 * geometric match options to a label. The two calls are linked only by that label string.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("CE1D5780-73F5-4C3B-9404-67BE38CF20B0"), InterfaceType(((short)(ComInterfaceType.InterfaceIsIDispatch))), TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)))]
    public interface _CWIMAQMultipleGeometricTemplate
    {
        [DispId(0x1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddTemplate([MarshalAs(UnmanagedType.Interface)] CWIMAQImage Template, [MarshalAs(UnmanagedType.BStr)] string Label);
        /// <summary>
        /// Label is passed as a BSTR and the options object as an interface pointer.
        /// </summary>
        [DispId(0x2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetMatchOptions([MarshalAs(UnmanagedType.BStr)] string Label, [MarshalAs(UnmanagedType.Interface)] CWIMAQMatchGeometricPatternOptions MatchOptions);
    }
}
