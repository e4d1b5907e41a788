/*
 * Describes one entry of the geometric feature report as a dispatch-only COM interface. It has two
 * read-write properties: Type, a CWIMAQGeometricFeatureTypes value, and Data, an untyped object.
 */
namespace NationalInstruments.CWIMAQControls
{
    
    /// <summary>
    /// Flag 4096 marks the interface dispatchable, and InterfaceIsIDispatch sends every call
    /// through IDispatch by DispId. The DispId values, not the member order, must match the COM
    /// type.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.GuidAttribute("7F72EB59-35D5-4202-BD79-A3247C690F34")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQGeometricFeatureReportItem
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        NationalInstruments.CWIMAQControls.CWIMAQGeometricFeatureTypes Type
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// Data is declared as object, so its runtime type is whatever was stored in it. Callers
        /// must check that type before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        object Data
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
    }
}
