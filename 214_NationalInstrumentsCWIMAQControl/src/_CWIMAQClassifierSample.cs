/*
 * Declares a late-bound COM sample interface with one call, GetThumbnail, dispatched by DispId 1,
 * which takes a caller-supplied destination image rather than returning one.
 */
namespace NationalInstruments.CWIMAQControls
{
   using System;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   
   
   [ComImport()]
   [Guid("B82DD83A-AADA-4E17-A108-0D52C66B0F85")]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
   public interface _CWIMAQClassifierSample
   {
      
      
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      void GetThumbnail([MarshalAs(UnmanagedType.Interface)] CWIMAQImage DestImage);
   }
}
