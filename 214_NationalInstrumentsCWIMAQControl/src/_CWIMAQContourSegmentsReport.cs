/*
 * Wraps a late-bound COM collection of contour-segment results supporting Item lookup,
 * enumeration, Add, Remove and RemoveAll, with each call selected on the COM side by its DispId.
 */
namespace NationalInstruments.CWIMAQControls
{
   using System;
   using System.Reflection;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   
   
   [ComImport()]
   [DefaultMember("Item")]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   [Guid("936C1C34-4168-4A3B-87A0-4EB2114F5207")]
   [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
   public interface _CWIMAQContourSegmentsReport
   {
      
      
      /// <summary>
      /// DispId 0 and DefaultMember both make Item the default member. The argument crosses as a
      /// VARIANT whose meaning the COM object sets.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(0)]
      [return: MarshalAs(UnmanagedType.Interface)]
      CWIMAQContourSegmentsReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
      
      [DispId(-4)]
      [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      System.Collections.IEnumerator GetEnumerator();
      
      /// <summary>
      /// Element is passed as a VARIANT, so which values identify an entry is decided by the COM
      /// object.
      /// </summary>
      [DispId(257)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
      
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(259)]
      void RemoveAll();
      
      /// <summary>
      /// Add accepts an optional VARIANT count and returns a CWIMAQContourSegmentsReportItem
      /// interface.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(512)]
      CWIMAQContourSegmentsReportItem Add([Optional()] [MarshalAs(UnmanagedType.Struct)] object NumItems);
   }
}
