/*
 * Exposes a late-bound COM collection of class scores with Item lookup, enumeration, Add, Remove
 * and RemoveAll, with every call dispatched by DispId through IDispatch.
 */
namespace NationalInstruments.CWIMAQControls
{
   using System;
   using System.Reflection;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   
   
   /// <summary>
   /// DefaultMember makes Item the default member, so reflection-based callers reach it without
   /// naming it. It matches DispId 0.
   /// </summary>
   [ComImport()]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   [Guid("3E1EB0F0-676A-45E0-9487-649A6C3823A2")]
   [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
   [DefaultMember("Item")]
   public interface _CWIMAQClassScores
   {
      
      
      [DispId(0)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Interface)]
      CWIMAQClassScore Item([MarshalAs(UnmanagedType.Struct)] object Item);
      
      /// <summary>
      /// The custom marshaler turns the enumerator returned from DispId -4 into a managed
      /// IEnumerator for foreach.
      /// </summary>
      [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(-4)]
      System.Collections.IEnumerator GetEnumerator();
      
      [DispId(257)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
      
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(259)]
      void RemoveAll();
      
      /// <summary>
      /// NumItems is optional and crosses as a VARIANT, and a CWIMAQClassScore interface comes
      /// back.
      /// </summary>
      [DispId(512)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Interface)]
      CWIMAQClassScore Add([Optional()] [MarshalAs(UnmanagedType.Struct)] object NumItems);
   }
}
