/*
 * Exposes a COM collection of geometric feature report items to managed code. Every member is an
 * extern call that the runtime forwards to the underlying COM object, so no logic runs in C#.
 * Callers read entries through Item or with foreach through GetEnumerator, add entries with Add,
 * and drop them with Remove or RemoveAll. Each entry is a CWIMAQGeometricFeatureReportItem. The
 * CWIMAQGeometricFeatureReport interface this class implements is also what a pattern match report
 * item returns from its GeometricFeatures property.
 */
namespace NationalInstruments.CWIMAQControls
{
    
    /// <summary>
    /// TypeLibType flag 2 marks the coclass as creatable. ComImport means instances wrap a COM
    /// object rather than a managed one. DefaultMember makes Item the default member for late-bound
    /// callers.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("54754555-A6E3-4B04-8C99-194B39D31860")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("Item")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CWIMAQGeometricFeatureReportClass : _CWIMAQGeometricFeatureReport, NationalInstruments.CWIMAQControls.CWIMAQGeometricFeatureReport, System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId 0 is the COM default-value id. The index arrives as a VARIANT, so the COM object
        /// decides which key types it accepts; this signature does not.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern NationalInstruments.CWIMAQControls.CWIMAQGeometricFeatureReportItem Item([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// DispId -4 is the standard new-enum id. The custom marshaler wraps the returned COM
        /// IEnumVARIANT as an IEnumerator, which is what lets foreach walk the items.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        [System.Runtime.InteropServices.DispIdAttribute(257)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Remove([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Element);
        
        [System.Runtime.InteropServices.DispIdAttribute(259)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void RemoveAll();
        
        /// <summary>
        /// NumItems is an optional VARIANT, so C# callers that have no value pass Type.Missing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(512)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern NationalInstruments.CWIMAQControls.CWIMAQGeometricFeatureReportItem Add([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.Optional()] object NumItems);
    }
}
