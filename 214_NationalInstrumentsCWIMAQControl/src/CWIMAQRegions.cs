/*
 * Exposes a COM region collection to .NET: the enum names region shape kinds, and the class is a
 * ComImport wrapper whose extern members each forward to the COM object by DispId, so no logic
 * runs in managed code. Regions are added through Add, the shape-specific Add methods or
 * AddRegion. They are read back through Item or foreach and removed with Remove or RemoveAll. Mask
 * conversion, transforms, profiles, copying and bounding work all run on the whole collection
 * inside the COM component.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls {
  /// <summary>
  /// Each value is a distinct power of two, from 1 up to 524288 (2^19), with a gap between 1024 and
  /// 262144; the numbers must stay as listed because they cross to the COM side as plain integers.
  /// </summary>
  public enum CWIMAQRegionShapes {
    cwimaqRegionNone = 1,
    cwimaqRegionPoint = 8,
    cwimaqRegionLine = 16,
    cwimaqRegionRect = 32,
    cwimaqRegionOval = 64,
    cwimaqRegionBrokenline = 128,
    cwimaqRegionPolygon = 256,
    cwimaqRegionFreeline = 512,
    cwimaqRegionFreeregion = 1024,
    cwimaqRegionAnnulus = 262144,
    cwimaqRegionRotatedRect = 524288
  }
  /// <summary>
  /// ComImport with ClassInterfaceType.None means instances are created from the Guid and callers
  /// reach members through the implemented interfaces; each member's DispId must match the COM type
  /// library or late-bound calls reach the wrong member.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("C85CD1F2-4372-11D3-B033-00A024D8324D")]
  [DefaultMember("Item")]
  [ComImport]
  [TypeLibType(2)]
  public class CWIMAQRegionsClass : _CWIMAQRegions, CWIMAQRegions, IEnumerable {
    
    /// <summary>
    /// Count is typed short, so a value above 32767 cannot be represented through this property.
    /// </summary>
    [DispId(256)]
    public virtual extern short Count
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(256)]
      get;
      [DispId(256)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    /// <summary>
    /// The color travels as an unsigned 32-bit value; its channel layout is set by the COM side.
    /// </summary>
    [DispId(1)]
    public virtual extern uint DefaultRegionColor
    {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    /// <summary>
    /// DispId 0 marks Item as the COM default value member, matching DefaultMember; the argument is
    /// marshalled as a VARIANT, so any boxed value reaches the COM object, which decides how to
    /// look it up.
    /// </summary>
    [DispId(0)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CWIMAQRegion Item([MarshalAs(UnmanagedType.Struct), In] object Item);
    
    /// <summary>
    /// DispId -4 is the standard new-enum ID, and the custom marshaler wraps the returned COM
    /// enumerator as an IEnumerator, which is what lets foreach walk the regions.
    /// </summary>
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern IEnumerator GetEnumerator();
    
    /// <summary>
    /// Element is marshalled as a VARIANT like Item's argument, so the COM object decides which
    /// region it selects.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(257)]
    public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
    
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(259)]
    public virtual extern void RemoveAll();
    
    /// <summary>
    /// TypeLibFunc 64 is the hidden flag, so type library browsers do not list this member, though
    /// it can still be called; it takes no shape and returns the added region.
    /// </summary>
    [TypeLibFunc(64)]
    [DispId(2)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CWIMAQRegion Add();
    
    /// <summary>
    /// Optional arguments left out by the caller reach COM as missing VARIANTs, so the component
    /// applies its own handling for UseModelImage and FillValue.
    /// </summary>
    [TypeLibFunc(64)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(3)]
    public virtual extern void RegionsToMask([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage DestImage, [Optional, In, MarshalAs(UnmanagedType.Struct)] object UseModelImage, [Optional, In, MarshalAs(UnmanagedType.Struct)] object FillValue);
    
    /// <summary>
    /// MaxPointsExceeded is passed by reference so the COM call can report back through it; read it
    /// after the call returns.
    /// </summary>
    [TypeLibFunc(64)]
    [DispId(4)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    public virtual extern void MaskToRegions([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, ref bool MaxPointsExceeded, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ExternalEdgesOnly, [Optional, In, MarshalAs(UnmanagedType.Struct)] object MaxPoints);
    
    /// <summary>
    /// Takes two position and angle triples, positions as ints and angles as floats; all six must
    /// be given since none is optional.
    /// </summary>
    [TypeLibFunc(64)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(5)]
    public virtual extern void TransformRegions([In] int X1, [In] int Y1, [In] float Angle1, [In] int X2, [In] int Y2, [In] float Angle2);
    
    /// <summary>
    /// The three ref object arguments are VARIANTs passed in and out, so the COM side can replace
    /// their contents; inspect their types after the call rather than before.
    /// </summary>
    [DispId(6)]
    [TypeLibFunc(64)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    public virtual extern void RegionsProfile([MarshalAs(UnmanagedType.Struct), In, Out] ref object ProfileArray, [In, MarshalAs(UnmanagedType.Interface)] CWIMAQProfileReport ProfileReport, [MarshalAs(UnmanagedType.Struct), In, Out] ref object XCoordinates, [MarshalAs(UnmanagedType.Struct), In, Out] ref object YCoordinates);
    
    /// <summary>
    /// The destination is typed as the CWIMAQRegions interface, and with a void result the copy
    /// shows only in DestRegions.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    public virtual extern void CopyTo([In, MarshalAs(UnmanagedType.Interface)] CWIMAQRegions DestRegions);
    
    /// <summary>
    /// Each shape-specific adder takes one shape object and returns the region created for it;
    /// AddAnnulus through AddFreeregion follow this pattern with DispIds 8 to 17.
    /// </summary>
    [DispId(8)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CWIMAQRegion AddAnnulus([In, MarshalAs(UnmanagedType.Interface)] CWIMAQAnnulus Annulus);
    
    [DispId(9)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CWIMAQRegion AddLine([MarshalAs(UnmanagedType.Interface), In] CWIMAQLine Line);
    
    [DispId(10)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CWIMAQRegion AddOval([In, MarshalAs(UnmanagedType.Interface)] CWIMAQOval Oval);
    
    [DispId(11)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CWIMAQRegion AddPoint([In, MarshalAs(UnmanagedType.Interface)] CWIMAQPoint Point);
    
    [DispId(12)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CWIMAQRegion AddRectangle([In, MarshalAs(UnmanagedType.Interface)] CWIMAQRectangle Rectangle);
    
    [DispId(13)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CWIMAQRegion AddRotatedRectangle([In, MarshalAs(UnmanagedType.Interface)] CWIMAQRotatedRectangle RotatedRectangle);
    
    [DispId(14)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CWIMAQRegion AddBrokenline([In, MarshalAs(UnmanagedType.Interface)] CWIMAQBrokenline Brokenline);
    
    [DispId(15)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CWIMAQRegion AddPolygon([In, MarshalAs(UnmanagedType.Interface)] CWIMAQPolygon Polygon);
    
    [DispId(16)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CWIMAQRegion AddFreeline([MarshalAs(UnmanagedType.Interface), In] CWIMAQFreeline Freeline);
    
    [DispId(17)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CWIMAQRegion AddFreeregion([In, MarshalAs(UnmanagedType.Interface)] CWIMAQFreeregion Freeregion);
    
    /// <summary>
    /// Returns nothing, so any result has to come back through the rectangle object passed in.
    /// </summary>
    [DispId(18)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    public virtual extern void GetBoundingRectangle([MarshalAs(UnmanagedType.Interface), In] CWIMAQRectangle Rectangle);
    
    /// <summary>
    /// Takes an existing region rather than a shape object, with DispId 19 following the shape
    /// adders.
    /// </summary>
    [DispId(19)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CWIMAQRegion AddRegion([MarshalAs(UnmanagedType.Interface), In] CWIMAQRegion Region);
  }
}
