/*
 * Wraps a COM collection of geometric pattern match report items. Every member is an extern call
 * that the runtime forwards to the COM object, so all behavior lives on the COM side. Entries are
 * fetched by Item or walked with foreach via GetEnumerator, added with Add and removed with Remove
 * or RemoveAll. Each entry is a CWIMAQGeometricPatternMatchReportItem, which links to a geometric
 * feature report collection through its GeometricFeatures property.
 */
namespace NationalInstruments.CWIMAQControls
{
    
    /// <summary>
    /// The creatable-coclass flag 2, ComImport and ClassInterfaceType.None mean the class gets no
    /// generated class interface of its own. It reaches the COM object only through the interfaces
    /// it lists.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("1B8B22DB-8B21-4169-86F5-4E4D31E6E0F4")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("Item")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class CWIMAQGeometricPatternMatchReportClass : _CWIMAQGeometricPatternMatchReport, NationalInstruments.CWIMAQControls.CWIMAQGeometricPatternMatchReport, System.Collections.IEnumerable
    {
        /// <summary>
        /// Item is the DispId 0 default member. Its key is passed as a VARIANT, so which key types
        /// work depends on the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern NationalInstruments.CWIMAQControls.CWIMAQGeometricPatternMatchReportItem Item([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// The marshaler converts the COM IEnumVARIANT behind DispId -4 into an IEnumerator, so
        /// foreach over this class works without manual enumeration.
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
        /// NumItems is an optional VARIANT, so C# callers with no value pass Type.Missing. The item
        /// comes back as a COM interface reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(512)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern NationalInstruments.CWIMAQControls.CWIMAQGeometricPatternMatchReportItem Add([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.Optional()] object NumItems);
    }
}
