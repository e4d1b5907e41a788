/*
 * Describes one geometric pattern match result as a dispatch-only COM interface, bound by DispId
 * rather than by vtable order. The object-valued members are read-only and return COM interfaces:
 * Position, BoundingPoints, GeometricFeatures, CalibratedPosition and CalibratedBoundingPoints.
 * The scalar members have both a getter and a setter: the angles, the scores, Scale, ScaledAmount,
 * Occlusion, Inverse and Label. GeometricFeatures returns the CWIMAQGeometricFeatureReport
 * collection, whose entries are CWIMAQGeometricFeatureReportItem, so each match links down to its
 * feature list.
 */
namespace NationalInstruments.CWIMAQControls
{
    
    /// <summary>
    /// Flag 4096 marks the interface dispatchable. With InterfaceIsIDispatch, each property access
    /// becomes an IDispatch call keyed by DispId. A getter and its setter share one id and are told
    /// apart only by whether the call is a get or a put.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.GuidAttribute("53F04A64-18BA-4F7F-B7A1-A92ED809E54F")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQGeometricPatternMatchReportItem
    {
        
        /// <summary>
        /// Position has no setter, so the reference can't be replaced through this interface. Its
        /// getter returns a COM interface pointer to a CWIMAQPoint.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        NationalInstruments.CWIMAQControls.CWIMAQPoint Position
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Angle is a 4-byte float in both directions. A value set here is stored on the COM
        /// object, and the COM object decides any effect on other members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        float Angle
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// Score, like the other float members, has no range check on the managed side, so
        /// out-of-range values go straight to the COM object's setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        float Score
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// BoundingPoints returns a CWIMAQPoints collection interface and, like Position, has no
        /// setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        NationalInstruments.CWIMAQControls.CWIMAQPoints BoundingPoints
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Scale is a settable float at DispId 5. ScaledAmount, declared right after it, sits at
        /// DispId 16, so adjacent declarations do not imply adjacent ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        float Scale
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// Dispatch binds by id, so reordering members here changes nothing, but changing the
        /// number 16 breaks the binding to the COM property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        float ScaledAmount
        {
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// Inverse is a bool, which COM interop marshals by default as a VARIANT_BOOL, where true
        /// is -1 and false is 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        bool Inverse
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// Occlusion is a settable float with DispId 7. The interface places no bounds on it, so
        /// any float, including NaN, reaches the COM setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        float Occlusion
        {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// TemplateMatchCurveScore (DispId 8) and MatchTemplateCurveScore (DispId 9) differ only in
        /// word order. Swapping one for the other still compiles but reads or writes the other
        /// score.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        float TemplateMatchCurveScore
        {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        float MatchTemplateCurveScore
        {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// CorrelationScore has its own DispId 10 and is read and written independently of Score at
        /// DispId 3.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        float CorrelationScore
        {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// GeometricFeatures is read-only and returns the CWIMAQGeometricFeatureReport interface,
        /// the same one CWIMAQGeometricFeatureReportClass implements. It gives access to the
        /// feature items with their Type and Data.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        NationalInstruments.CWIMAQControls.CWIMAQGeometricFeatureReport GeometricFeatures
        {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Label is a string, which COM interop marshals as a BSTR by default.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        string Label
        {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// CalibratedPosition, CalibratedAngle and CalibratedBoundingPoints have the same types as
        /// Position, Angle and BoundingPoints. As with those, only the angle has a setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        NationalInstruments.CWIMAQControls.CWIMAQPoint CalibratedPosition
        {
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// CalibratedAngle is the only settable calibrated member, using DispId 14 for both its
        /// getter and its setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        float CalibratedAngle
        {
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// Like BoundingPoints, CalibratedBoundingPoints returns a CWIMAQPoints interface and
        /// cannot be reassigned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        NationalInstruments.CWIMAQControls.CWIMAQPoints CalibratedBoundingPoints
        {
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }
}
