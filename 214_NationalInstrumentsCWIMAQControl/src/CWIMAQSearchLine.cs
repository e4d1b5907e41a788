/*
 * Read-only COM interface for one search line, giving its line coordinates and edge report;
 * InterfaceType(2) makes it dispatch-only, so every call goes through IDispatch by DispId.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls {
  [TypeLibType(4096)]
  [Guid("C6663D0E-CE4E-4D77-AA93-3A9617BC21C6")]
  [ComImport]
  [InterfaceType(2)]
  public interface CWIMAQSearchLine {
    
    [DispId(1)]
    CWIMAQLine LineCoordinates {
      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(1)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(2)]
    CWIMAQEdgeReport2 EdgeReport {
      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(2)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
  }
}
