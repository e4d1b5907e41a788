/*
 * Exposes a COM collection of CWIMAQRegion objects to .NET as a dispatch-only interface, so each
 * call goes through IDispatch by the DispId on its member rather than by vtable slot. Regions
 * enter through Add or one of the shape-specific Add methods, are read back through Item or
 * foreach, and leave through Remove or RemoveAll. The other methods act on the whole collection at
 * once: they convert to and from mask images, transform, profile, copy and compute bounds. All
 * behaviour lives in the COM object; these declarations fix only names, dispatch IDs and how each
 * argument is marshaled.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// The Guid has to match the interface ID the COM object answers to. DefaultMember names Item,
    /// which also carries DispId 0, the standard default-value ID, so languages that honour default
    /// members can index the collection directly.
    /// </summary>
    [ComImport, Guid("CA1B0CF0-5ACA-11D1-B615-00A024D63828"), InterfaceType((short) 2), TypeLibType((short) 0x1010), DefaultMember("Item")]
    public interface _CWIMAQRegions
    {
        [DispId(0x100)]
        short Count { [DispId(0x100), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x100), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1), ComAliasName("stdole.OLE_COLOR")]
        uint DefaultRegionColor { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQRegion Item([MarshalAs(UnmanagedType.Struct)] object Item);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(0x101), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        [DispId(0x103), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll();
        [DispId(2), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQRegion Add();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3), TypeLibFunc((short) 0x40)]
        void RegionsToMask([MarshalAs(UnmanagedType.Interface)] CWIMAQImage DestImage, [Optional, MarshalAs(UnmanagedType.Struct)] object UseModelImage, [Optional, MarshalAs(UnmanagedType.Struct)] object FillValue);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc((short) 0x40), DispId(4)]
        void MaskToRegions([MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, ref bool MaxPointsExceeded, [Optional, MarshalAs(UnmanagedType.Struct)] object ExternalEdgesOnly, [Optional, MarshalAs(UnmanagedType.Struct)] object MaxPoints);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc((short) 0x40), DispId(5)]
        void TransformRegions(int X1, int Y1, float Angle1, int X2, int Y2, float Angle2);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc((short) 0x40), DispId(6)]
        void RegionsProfile([MarshalAs(UnmanagedType.Struct)] ref object ProfileArray, [MarshalAs(UnmanagedType.Interface)] CWIMAQProfileReport ProfileReport, [MarshalAs(UnmanagedType.Struct)] ref object XCoordinates, [MarshalAs(UnmanagedType.Struct)] ref object YCoordinates);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        void CopyTo([MarshalAs(UnmanagedType.Interface)] CWIMAQRegions DestRegions);
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQRegion AddAnnulus([MarshalAs(UnmanagedType.Interface)] CWIMAQAnnulus Annulus);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQRegion AddLine([MarshalAs(UnmanagedType.Interface)] CWIMAQLine Line);
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQRegion AddOval([MarshalAs(UnmanagedType.Interface)] CWIMAQOval Oval);
        [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQRegion AddPoint([MarshalAs(UnmanagedType.Interface)] CWIMAQPoint Point);
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQRegion AddRectangle([MarshalAs(UnmanagedType.Interface)] CWIMAQRectangle Rectangle);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQRegion AddRotatedRectangle([MarshalAs(UnmanagedType.Interface)] CWIMAQRotatedRectangle RotatedRectangle);
        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQRegion AddBrokenline([MarshalAs(UnmanagedType.Interface)] CWIMAQBrokenline Brokenline);
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQRegion AddPolygon([MarshalAs(UnmanagedType.Interface)] CWIMAQPolygon Polygon);
        [DispId(0x10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQRegion AddFreeline([MarshalAs(UnmanagedType.Interface)] CWIMAQFreeline Freeline);
        [DispId(0x11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQRegion AddFreeregion([MarshalAs(UnmanagedType.Interface)] CWIMAQFreeregion Freeregion);
        [DispId(0x12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetBoundingRectangle([MarshalAs(UnmanagedType.Interface)] CWIMAQRectangle Rectangle);
        [DispId(0x13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CWIMAQRegion AddRegion([MarshalAs(UnmanagedType.Interface)] CWIMAQRegion Region);
    }
}
