/*
 * Presents a late-bound COM collection of circle results, with Item lookup, enumeration, Add,
 * Remove and RemoveAll, plus indexed integer accessors for each entry's radius and center
 * coordinates. All calls go through IDispatch, so keeping each DispId intact is what ties a call
 * to the right COM member.
 */
namespace NationalInstruments.CWIMAQControls
{
   using System;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   
   
   [ComImport()]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   [Guid("8499DCE1-40C0-11D1-B5F6-00A024D63828")]
   [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
   public interface _CWIMAQCirclesReport
   {
      
      
      [DispId(0)]
      [return: MarshalAs(UnmanagedType.Interface)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      CWIMAQCirclesReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
      
      /// <summary>
      /// The marshaler adapts the COM enumerator behind DispId -4 to IEnumerator so foreach can
      /// walk the collection.
      /// </summary>
      [DispId(-4)]
      [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      System.Collections.IEnumerator GetEnumerator();
      
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(257)]
      void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
      
      [DispId(259)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      void RemoveAll();
      
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(512)]
      [return: MarshalAs(UnmanagedType.Interface)]
      CWIMAQCirclesReportItem Add([Optional()] [MarshalAs(UnmanagedType.Struct)] object NumItems);
      
      /// <summary>
      /// Radius, XCenter and YCenter use DispIds 3, 4 and 5. Each DispId is shared by a getter and
      /// a setter that differ only in invoke kind. Values cross as 32-bit integers, and Index
      /// selects the entry.
      /// </summary>
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      void set_Radius(int Index, int A_2);
      
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      int get_Radius(int Index);
      
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      void set_XCenter(int Index, int A_2);
      
      /// <summary>
      /// XCenter's getter and setter must keep DispId 4 together, because giving one a different
      /// number would split reads and writes across two COM members.
      /// </summary>
      [DispId(4)]
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      int get_XCenter(int Index);
      
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(5)]
      void set_YCenter(int Index, int A_2);
      
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(5)]
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      int get_YCenter(int Index);
   }
}
