/*
 * Declares the dispatch-only COM interface for a video-file session: opening or creating a file by
 * path, moving frames between it and CWIMAQImage objects, and listing filter names. Calls are
 * routed through IDispatch by DispId, so the DispId values must match the COM object, while the
 * order of the methods does not matter.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 0x1010 combines the hidden and dispatchable type flags.
    /// </summary>
    [ComImport, Guid("9800E326-2999-497D-AA6D-044EFCB564A8"), TypeLibType(0x1010), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CWIMAQAVISession
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1), PreserveSig]
        void Open([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2), PreserveSig]
        void Close();
        /// <summary>
        /// The four parameters after Path are optional VARIANTs, so a caller may omit any of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(3)]
        void Create([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FramesPerSecond, [MarshalAs(UnmanagedType.Struct), Optional, In] object MaxDataSize, [Optional, In, MarshalAs(UnmanagedType.Struct)] object FilterName, [Optional, MarshalAs(UnmanagedType.Struct), In] object Quality);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4), PreserveSig]
        void ReadFrame([In, MarshalAs(UnmanagedType.Interface)] NationalInstruments.CWIMAQControls.CWIMAQImage DestImage, int FrameNumber, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Data);
        [DispId(5), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void WriteFrame([In, MarshalAs(UnmanagedType.Interface)] NationalInstruments.CWIMAQControls.CWIMAQImage SourceImage, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Data);
        /// <summary>
        /// Filters is passed in and out by reference as a VARIANT, so the list comes back in the
        /// caller's variable rather than as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14), PreserveSig]
        void GetFilterNames([In, Out, MarshalAs(UnmanagedType.Struct)] ref object Filters);
    }
}
