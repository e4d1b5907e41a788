/*
 * Declares the dispatch interface through which .NET reaches a COM rotated-rectangle object.
 * Angle, Width and Height are read-write float properties, Center is a read-only CWIMAQPoint, and
 * Initialize takes the center coordinates, size and angle in a single call.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ComImport, Guid("EA0CEC17-6C85-4213-9944-B996ECE6836C"), TypeLibType((short) 0x1010), InterfaceType((short) 2)]
    public interface _CWIMAQRotatedRectangle
    {
        [DispId(2)]
        float Angle { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        [DispId(3)]
        float Width { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }
        [DispId(4)]
        float Height { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x100)]
        void CopyTo([MarshalAs(UnmanagedType.Interface)] CWIMAQRotatedRectangle DestRotatedRectangle);
        [DispId(1)]
        CWIMAQPoint Center { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Initialize(float CenterX, float CenterY, float Width, float Height, float Angle);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
        void GetBoundingRectangle([MarshalAs(UnmanagedType.Interface)] CWIMAQRectangle BoundingRectangle);
    }
}
