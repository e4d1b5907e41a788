/*
 * Wraps a late-bound COM collection of circle-match results that supports lookup through Item,
 * enumeration, Add, Remove and RemoveAll, with each call dispatched through IDispatch by its
 * DispId.
 */
namespace NationalInstruments.CWIMAQControls
{
   using System;
   using System.Reflection;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   
   
   /// <summary>
   /// DefaultMember names Item as the default member for reflection and late-bound callers, in line
   /// with its DispId 0.
   /// </summary>
   [ComImport()]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   [Guid("B09AF5EA-2531-40C5-ADC5-A78181C6C875")]
   [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
   [DefaultMember("Item")]
   public interface _CWIMAQCircleMatchReport
   {
      
      
      [DispId(0)]
      [return: MarshalAs(UnmanagedType.Interface)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      CWIMAQCircleMatchReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
      
      [DispId(-4)]
      [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      System.Collections.IEnumerator GetEnumerator();
      
      /// <summary>
      /// Element crosses as a VARIANT, so what identifies an entry is up to the COM object.
      /// </summary>
      [DispId(257)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
      
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(259)]
      void RemoveAll();
      
      /// <summary>
      /// NumItems is passed as a VARIANT and may be omitted. The returned item interface is wrapped
      /// in a runtime callable wrapper.
      /// </summary>
      [DispId(512)]
      [return: MarshalAs(UnmanagedType.Interface)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      CWIMAQCircleMatchReportItem Add([Optional()] [MarshalAs(UnmanagedType.Struct)] object NumItems);
   }
}
