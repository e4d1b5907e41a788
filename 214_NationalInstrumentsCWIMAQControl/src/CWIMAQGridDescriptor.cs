/*
 * Describes a grid through a dispatch-only COM interface with three read-write properties: the X
 * and Y step sizes as floats, and a CWIMAQCalibrationUnits unit.
 */
namespace NationalInstruments.CWIMAQControls
{
    
    /// <summary>
    /// Flag 4096 marks the interface dispatchable, and InterfaceIsIDispatch routes every access
    /// through IDispatch by DispId. The ids 1 to 3 must stay as they are for calls to reach the
    /// right property.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.GuidAttribute("84B00D50-38BF-46FA-FD8A-25FB848725FB")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQGridDescriptor
    {
        /// <summary>
        /// XStep is a plain float with no managed-side check, so zero or negative steps reach the
        /// COM setter unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        float XStep
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// YStep is set separately from XStep, at DispId 2.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        float YStep
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// Unit is an enum, so any int cast to CWIMAQCalibrationUnits, even one with no named
        /// member, can be passed to the setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        NationalInstruments.CWIMAQControls.CWIMAQCalibrationUnits Unit
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
    }
}
