/*
 * Declares the dispatch COM interface of an arc, which callers set from its bounding oval's left,
 * top, width and height plus a start and end angle, or copy into another arc; calls go through
 * IDispatch by DispId.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(0x1010), Guid("10BF4478-FF65-428B-864A-828059E208DC"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CWIMAQArc
    {
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x100)]
        void CopyTo([MarshalAs(UnmanagedType.Interface), In] NationalInstruments.CWIMAQControls.CWIMAQArc DestArc);
        [PreserveSig, DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Initialize(float OvalLeft, float OvalTop, float OvalWidth, float OvalHeight, float StartAngle, float EndAngle);
    }
}
