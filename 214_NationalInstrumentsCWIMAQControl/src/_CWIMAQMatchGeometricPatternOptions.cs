/*
 * Declares the late-bound options interface for geometric pattern matching. Scalar settings such
 * as the match mode, the requested match count and the minimum score can be read and written. The
 * nested range and option objects are exposed through getters only, so callers can fetch them but
 * cannot replace them through this interface.
 */
namespace NationalInstruments.CWIMAQControls
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B8A06C21-6F97-4FE5-926A-483526B5E990"), InterfaceType(((short)(ComInterfaceType.InterfaceIsIDispatch))), TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)))]
    public interface _CWIMAQMatchGeometricPatternOptions
    {
        [DispId(1)]
        CWIMAQGeometricMatchModes MatchMode
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            set;
        }
        [DispId(2)]
        bool SubPixelAccuracy
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            set;
        }
        /// <summary>
        /// DispIds here do not follow declaration order; for example, NumMatchesRequested uses 5
        /// and UseLearnCurveOptions uses 10. Copy any new id from the native type and do not infer
        /// it from position.
        /// </summary>
        [DispId(5)]
        int NumMatchesRequested
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            set;
        }
        /// <summary>
        /// MinimumMatchScore is a float, so any double assigned to it is narrowed to single
        /// precision.
        /// </summary>
        [DispId(6)]
        float MinimumMatchScore
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            set;
        }
        [DispId(10)]
        bool UseLearnCurveOptions
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            set;
        }
        /// <summary>
        /// The getter returns an interface pointer. Because the property has no setter, the object
        /// cannot be swapped through this interface.
        /// </summary>
        [DispId(3)]
        CWIMAQRanges RotationAngleRanges
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(4)]
        CWIMAQRange ScaleRange
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(7)]
        CWIMAQRange OcclusionRange
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(8)]
        CWIMAQCurveOptions CurveOptions
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(9)]
        CWIMAQMatchGeometricPatternAdvancedOptions AdvancedOptions
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(9)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
