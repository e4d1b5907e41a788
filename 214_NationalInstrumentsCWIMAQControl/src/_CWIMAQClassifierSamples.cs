/*
 * Exposes a late-bound COM collection of classifier samples with Item lookup, enumeration, Remove
 * and RemoveAll. Its Add takes an image and a class name instead of a count, and every call is
 * routed by DispId through IDispatch.
 */
namespace NationalInstruments.CWIMAQControls
{
   using System;
   using System.Reflection;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   
   
   /// <summary>
   /// DefaultMember marks Item, DispId 0, as the default member for reflection and late-bound
   /// access.
   /// </summary>
   [ComImport()]
   [DefaultMember("Item")]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   [Guid("C26E7415-918B-44D1-BC60-B767F9B5BCDC")]
   [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
   public interface _CWIMAQClassifierSamples
   {
      
      
      [DispId(0)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [return: MarshalAs(UnmanagedType.Interface)]
      CWIMAQClassifierSample Item([MarshalAs(UnmanagedType.Struct)] object Item);
      
      /// <summary>
      /// The marshaler adapts the COM enumerator from DispId -4 to IEnumerator.
      /// </summary>
      [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(-4)]
      System.Collections.IEnumerator GetEnumerator();
      
      [DispId(257)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
      
      [DispId(259)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      void RemoveAll();
      
      /// <summary>
      /// Add returns nothing here. SampleClass is marshaled as a BSTR and Regions is an optional
      /// VARIANT.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(512)]
      void Add([MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [MarshalAs(UnmanagedType.BStr)] string SampleClass, [Optional()] [MarshalAs(UnmanagedType.Struct)] object Regions);
   }
}
