/*
 * Declares the dispatch COM interface of an annulus shape, which callers set from a center point,
 * an inner and outer radius, and a start and end angle, or copy into another annulus; calls go
 * through IDispatch by DispId.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(0x1010), Guid("182AA3F7-009F-4F36-8E81-47A9403ABD9E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CWIMAQAnnulus
    {
        [DispId(0x100), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] NationalInstruments.CWIMAQControls.CWIMAQAnnulus DestAnnulus);
        [PreserveSig, DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Initialize(float CenterX, float CenterY, float InnerRadius, float OuterRadius, float StartAngle, float EndAngle);
    }
}
