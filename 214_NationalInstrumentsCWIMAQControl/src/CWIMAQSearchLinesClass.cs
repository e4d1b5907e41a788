/*
 * Wraps a COM collection of search lines whose extern members each forward to the COM object by
 * DispId. Lines come back through Item or foreach, which use the standard default-member and
 * enumerator DispIds 0 and -4. They are dropped with Remove or RemoveAll; no Count is exposed
 * here.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace NationalInstruments.CWIMAQControls {
  [DefaultMember("Item")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  [Guid("B4D990A1-0620-4337-B805-DD3B10133EA3")]
  [TypeLibType(2)]
  public class CWIMAQSearchLinesClass : _CWIMAQSearchLines, CWIMAQSearchLines, IEnumerable {

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(0)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CWIMAQSearchLine Item([MarshalAs(UnmanagedType.Struct), In] object Item);
    
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern IEnumerator GetEnumerator();
    
    [DispId(257)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
    
    [DispId(259)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    public virtual extern void RemoveAll();
    
    /// <summary>
    /// NumItems is optional and sent as a VARIANT, so when omitted COM receives a missing value;
    /// the return type is a single search line whatever is passed.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
    [DispId(512)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CWIMAQSearchLine Add([Optional, In, MarshalAs(UnmanagedType.Struct)] object NumItems);
  }
}
