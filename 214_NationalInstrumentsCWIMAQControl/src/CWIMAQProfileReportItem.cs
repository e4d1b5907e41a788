/*
 * Describes one profile-report entry as a dispatch-only COM interface (InterfaceType 2 is
 * InterfaceIsIDispatch, TypeLibType 0x1000 is FDispatchable), so each property is reached through
 * IDispatch by its dispatch ID. PixelCount, Mean, StandardDeviation and ProfileArray can be read
 * and written, while BoundingRectangle, Coordinates and PixelRange are get-only and return COM
 * interface objects.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ComImport, Guid("89747460-7C05-4DE4-868F-F6E55C8EF6E5"), TypeLibType((short) 0x1000), InterfaceType((short) 2)]
    public interface CWIMAQProfileReportItem
    {
        [DispId(1)]
        int PixelCount { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }
        [DispId(2)]
        float Mean { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        [DispId(3)]
        float StandardDeviation { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// ProfileArray is typed object, so it arrives as whatever VARIANT the COM object returns
        /// and callers must cast it to the array type they expect.
        /// </summary>
        [DispId(4)]
        object ProfileArray { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }
        [DispId(5)]
        CWIMAQRectangle BoundingRectangle { [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(6)]
        CWIMAQPoints Coordinates { [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(7)]
        CWIMAQRange PixelRange { [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
