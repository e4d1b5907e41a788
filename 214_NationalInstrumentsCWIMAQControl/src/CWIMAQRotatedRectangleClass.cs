/*
 * Wraps a COM rotated rectangle whose extern members each forward to the COM object by DispId.
 * Angle, Width and Height are float properties, while Center is a read-only point object.
 * Initialize sets center, size and angle in one call, and CopyTo and GetBoundingRectangle return
 * nothing, so their results go into the objects the caller passes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls {
  [Guid("E14AEF24-7B32-4A00-928F-7C5BCED63DE9")]
  [ComImport]
  [TypeLibType(2)]
  [ClassInterface(ClassInterfaceType.None)]
  public class CWIMAQRotatedRectangleClass : _CWIMAQRotatedRectangle, CWIMAQRotatedRectangle {
    
    [DispId(2)]
    public virtual extern float Angle
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(2)]
      get;
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    [DispId(3)]
    public virtual extern float Width
    {
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(3)]
      set;
    }
    
    [DispId(4)]
    public virtual extern float Height
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(4)]
      get;
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }
    
    [DispId(256)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    public virtual extern void CopyTo([MarshalAs(UnmanagedType.Interface), In] CWIMAQRotatedRectangle DestRotatedRectangle);
    
    /// <summary>
    /// Only a getter exists, so the center cannot be replaced by assignment; Initialize takes its
    /// coordinates as two floats instead.
    /// </summary>
    [DispId(1)]
    public virtual extern CWIMAQPoint Center
    {
      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(1)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(5)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    public virtual extern void Initialize([In] float CenterX, [In] float CenterY, [In] float Width, [In] float Height, [In] float Angle);
    
    /// <summary>
    /// With a void result, the bounds arrive only through the rectangle passed in.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(6)]
    public virtual extern void GetBoundingRectangle([MarshalAs(UnmanagedType.Interface), In] CWIMAQRectangle BoundingRectangle);
  }
}
