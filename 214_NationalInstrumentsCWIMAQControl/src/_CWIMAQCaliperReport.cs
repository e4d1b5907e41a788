/*
 * Gives late-bound access to a COM collection of caliper results. Callers reach entries through
 * Item or a foreach over GetEnumerator, change the set through Add, Remove and RemoveAll, and read
 * or write each entry's edge contrast, second edge position, score and separation by index. Every
 * member is invoked through IDispatch, so its DispId, not its name or position, selects what the
 * COM object runs.
 */
namespace NationalInstruments.CWIMAQControls
{
   using System;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   
   
   /// <summary>
   /// The runtime supplies the bodies of all members here, so nothing is implemented in managed
   /// code. The GUID must match the COM interface for a cast to this type to succeed.
   /// </summary>
   [ComImport()]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   [Guid("0BB1D0C1-AF97-11D1-B66E-00A024D63828")]
   [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
   public interface _CWIMAQCaliperReport
   {
      
      
      /// <summary>
      /// DispId 0 makes Item the COM default member. Its argument crosses as a VARIANT, so the COM
      /// object decides which values it accepts.
      /// </summary>
      [DispId(0)]
      [return: MarshalAs(UnmanagedType.Interface)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      CWIMAQCaliperReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
      
      /// <summary>
      /// DispId -4 is the standard enumerator slot, and the custom marshaler wraps the returned COM
      /// enumerator as a managed IEnumerator.
      /// </summary>
      [System.Runtime.InteropServices.DispIdAttribute(-4)]
      [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      System.Collections.IEnumerator GetEnumerator();
      
      [DispId(257)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
      
      [DispId(259)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      void RemoveAll();
      
      [DispId(512)]
      [return: MarshalAs(UnmanagedType.Interface)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      CWIMAQCaliperReportItem Add([Optional()] [MarshalAs(UnmanagedType.Struct)] object NumItems);
      
      /// <summary>
      /// Each get_/set_ pair shares a DispId and is told apart only by property-get versus
      /// property-put invocation, so both halves must keep the same number. Index picks the entry
      /// and A_2 is the value written.
      /// </summary>
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      void set_Edge1Contrast(int Index, float A_2);
      
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(3)]
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      float get_Edge1Contrast(int Index);
      
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [DispId(4)]
      void set_Edge2Position(int Index, float A_2);
      
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(4)]
      float get_Edge2Position(int Index);
      
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(5)]
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      void set_Edge2Contrast(int Index, float A_2);
      
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [DispId(5)]
      float get_Edge2Contrast(int Index);
      
      [DispId(6)]
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      void set_Score(int Index, float A_2);
      
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      [DispId(6)]
      float get_Score(int Index);
      
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(7)]
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      void set_Separation(int Index, float A_2);
      
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(7)]
      [TypeLibFunc(TypeLibFuncFlags.FHidden)]
      float get_Separation(int Index);
   }
}
