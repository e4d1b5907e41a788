#pragma warning disable 1591

namespace NationalInstruments.CWIMAQControls {
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    using System.Collections;
    using Microsoft.Win32;
    
    
    /// <summary>
    /// CWIMAQMatchModes
    /// </summary>
    public enum CWIMAQMatchModes
    {
        
        /// <summary>
        /// Numbering starts at 1, so default(CWIMAQMatchModes), which is 0, is not a named member;
        /// an uninitialized field of this type holds a value with no name here.
        /// </summary>
        cwimaqMatchShiftInvariant = 1,
        
        cwimaqMatchRotationInvariant = 2,
    }
    
    /// <summary>
    /// CWIMAQMathLookupOperators
    /// </summary>
    public enum CWIMAQMathLookupOperators
    {
        
        /// <summary>
        /// Values are explicit and contiguous from 0 to 6; since they cross to COM as integers,
        /// they must be kept exactly as written rather than renumbered.
        /// </summary>
        cwimaqMathLookupLin = 0,
        
        cwimaqMathLookupLog = 1,
        
        cwimaqMathLookupExp = 2,
        
        cwimaqMathLookupSqr = 3,
        
        cwimaqMathLookupSqrt = 4,
        
        cwimaqMathLookupPowX = 5,
        
        cwimaqMathLookupPow1X = 6,
    }
    
    /// <summary>
    /// CWIMAQMeasurementTypes
    /// </summary>
    public enum CWIMAQMeasurementTypes
    {
        
        /// <summary>
        /// The values are explicit and skip 15, 34, 40, 44, 47, 52, 57 and 67, so looping an int
        /// from 0 to 88 and casting it produces values with no member here; use Enum.GetValues to
        /// walk the real members.
        /// </summary>
        cwimaqMeasurementCenterMassX = 0,
        
        cwimaqMeasurementCenterMassY = 1,
        
        cwimaqMeasurementFirstPixelX = 2,
        
        cwimaqMeasurementFirstPixelY = 3,
        
        cwimaqMeasurementBoundingRectLeft = 4,
        
        cwimaqMeasurementBoundingRectTop = 5,
        
        cwimaqMeasurementBoundingRectRight = 6,
        
        cwimaqMeasurementBoundingRectBottom = 7,
        
        cwimaqMeasurementMaxFeretDiameterStartX = 8,
        
        cwimaqMeasurementMaxFeretDiameterStartY = 9,
        
        cwimaqMeasurementMaxFeretDiameterEndX = 10,
        
        cwimaqMeasurementMaxFeretDiameterEndY = 11,
        
        cwimaqMeasurementMaxHorizSegmentLengthLeft = 12,
        
        cwimaqMeasurementMaxHorizSegmentLengthRight = 13,
        
        cwimaqMeasurementMaxHorizSegmentLengthRow = 14,
        
        cwimaqMeasurementBoundingRectWidth = 16,
        
        cwimaqMeasurementBoundingRectHeight = 17,
        
        cwimaqMeasurementBoundingRectDiagonal = 18,
        
        cwimaqMeasurementPerimeter = 19,
        
        cwimaqMeasurementConvexHullPerimeter = 20,
        
        cwimaqMeasurementHolesPerimeter = 21,
        
        cwimaqMeasurementMaxFeretDiameter = 22,
        
        cwimaqMeasurementEquivalentEllipseMajorAxis = 23,
        
        cwimaqMeasurementEquivalentEllipseMinorAxis = 24,
        
        cwimaqMeasurementEquivalentEllipseMinorAxisFeret = 25,
        
        cwimaqMeasurementEquivalentRectLongSide = 26,
        
        cwimaqMeasurementEquivalentRectShortSide = 27,
        
        cwimaqMeasurementEquivalentRectDiagonal = 28,
        
        cwimaqMeasurementEquivalentRectShortSideFeret = 29,
        
        cwimaqMeasurementAverageHorizSegmentLength = 30,
        
        cwimaqMeasurementAverageVertSegmentLength = 31,
        
        cwimaqMeasurementHydraulicRadius = 32,
        
        cwimaqMeasurementWaddelDiskDiameter = 33,
        
        cwimaqMeasurementArea = 35,
        
        cwimaqMeasurementHolesArea = 36,
        
        cwimaqMeasurementParticleAndHolesArea = 37,
        
        cwimaqMeasurementConvexHullArea = 38,
        
        cwimaqMeasurementImageArea = 39,
        
        cwimaqMeasurementNumberOfHoles = 41,
        
        cwimaqMeasurementNumberOfHorizSegments = 42,
        
        cwimaqMeasurementNumberOfVertSegments = 43,
        
        cwimaqMeasurementOrientation = 45,
        
        cwimaqMeasurementMaxFeretDiameterOrientation = 46,
        
        cwimaqMeasurementAreaByImageArea = 48,
        
        cwimaqMeasurementAreaByParticleAndHolesArea = 49,
        
        cwimaqMeasurementRatioOfEquivalentEllipseAxes = 50,
        
        cwimaqMeasurementRatioOfEquivalentRectSides = 51,
        
        cwimaqMeasurementElongationFactor = 53,
        
        cwimaqMeasurementCompactnessFactor = 54,
        
        cwimaqMeasurementHeywoodCircularityFactor = 55,
        
        cwimaqMeasurementTypesFactor = 56,
        
        cwimaqMeasurementSumX = 58,
        
        cwimaqMeasurementSumY = 59,
        
        cwimaqMeasurementSumXX = 60,
        
        cwimaqMeasurementSumXY = 61,
        
        cwimaqMeasurementSumYY = 62,
        
        cwimaqMeasurementSumXXX = 63,
        
        cwimaqMeasurementSumXXY = 64,
        
        cwimaqMeasurementSumXYY = 65,
        
        cwimaqMeasurementSumYYY = 66,
        
        cwimaqMeasurementMomentOfInertiaXX = 68,
        
        cwimaqMeasurementMomentOfInertiaXY = 69,
        
        cwimaqMeasurementMomentOfInertiaYY = 70,
        
        cwimaqMeasurementMomentOfInertiaXXX = 71,
        
        cwimaqMeasurementMomentOfInertiaXXY = 72,
        
        cwimaqMeasurementMomentOfInertiaXYY = 73,
        
        cwimaqMeasurementMomentOfInertiaYYY = 74,
        
        cwimaqMeasurementNormMomentOfInertiaXX = 75,
        
        cwimaqMeasurementNormMomentOfInertiaXY = 76,
        
        cwimaqMeasurementNormMomentOfInertiaYY = 77,
        
        cwimaqMeasurementNormMomentOfInertiaXXX = 78,
        
        cwimaqMeasurementNormMomentOfInertiaXXY = 79,
        
        cwimaqMeasurementNormMomentOfInertiaXYY = 80,
        
        cwimaqMeasurementNormMomentOfInertiaYYY = 81,
        
        /// <summary>
        /// HuMoment1 through HuMoment7 occupy 82 to 88 in order, so the n-th one has value 81 + n;
        /// for example HuMoment3 is 84.
        /// </summary>
        cwimaqMeasurementHuMoment1 = 82,
        
        cwimaqMeasurementHuMoment2 = 83,
        
        cwimaqMeasurementHuMoment3 = 84,
        
        cwimaqMeasurementHuMoment4 = 85,
        
        cwimaqMeasurementHuMoment5 = 86,
        
        cwimaqMeasurementHuMoment6 = 87,
        
        cwimaqMeasurementHuMoment7 = 88,
    }
    
    /// <summary>
    /// CWIMAQMorphOperations
    /// </summary>
    public enum CWIMAQMorphOperations
    {
        
        /// <summary>
        /// Contiguous from 0 to 12, and 0 is cwimaqMorphAutoMedian, so a zero-initialized field of
        /// this type already equals that member rather than meaning no operation.
        /// </summary>
        cwimaqMorphAutoMedian = 0,
        
        cwimaqMorphClose = 1,
        
        cwimaqMorphDilate = 2,
        
        cwimaqMorphErode = 3,
        
        cwimaqMorphGradient = 4,
        
        cwimaqMorphGradientOut = 5,
        
        cwimaqMorphGradientIn = 6,
        
        cwimaqMorphHitMiss = 7,
        
        cwimaqMorphOpen = 8,
        
        cwimaqMorphPClose = 9,
        
        cwimaqMorphPOpen = 10,
        
        cwimaqMorphThick = 11,
        
        cwimaqMorphThin = 12,
    }
    
    /// <summary>
    /// CWIMAQNearestNeighborMethods
    /// </summary>
    public enum CWIMAQNearestNeighborMethods
    {
        
        /// <summary>
        /// Three members valued 0 to 2; default(CWIMAQNearestNeighborMethods) equals
        /// cwimaqNearestNeighbor.
        /// </summary>
        cwimaqNearestNeighbor = 0,
        
        cwimaqKNearestNeighbor = 1,
        
        cwimaqMinimumMeanDistance = 2,
    }
    
    /// <summary>
    /// CWIMAQNearestNeighborMetrics
    /// </summary>
    public enum CWIMAQNearestNeighborMetrics
    {
        
        /// <summary>
        /// As with the methods enum, the zero default of this type equals cwimaqMetricMaximum.
        /// </summary>
        cwimaqMetricMaximum = 0,
        
        cwimaqMetricSum = 1,
        
        cwimaqMetricEuclidean = 2,
    }
    
    /// <summary>
    /// CWIMAQNormalizationMethods
    /// </summary>
    public enum CWIMAQNormalizationMethods
    {
        
        /// <summary>
        /// Here 0 is cwimaqNoNormalization, so the zero default of this type is the member named
        /// for no normalization.
        /// </summary>
        cwimaqNoNormalization = 0,
        
        cwimaqHistogramMatching = 1,
        
        cwimaqAverageMatching = 2,
    }
    
    /// <summary>
    /// With ClassInterface None no class interface is produced, so only the interfaces listed after
    /// the colon are exposed; new CWIMAQMeterArcClass() creates the COM object registered under
    /// this Guid.
    /// </summary>
    [ComImport]
    [TypeLibType(2)]
    [Guid("45515C91-66CD-11D3-B034-00A024D8324D")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CWIMAQMeterArcClass : _CWIMAQMeterArc, CWIMAQMeterArc {
        
        /// <summary>
        /// The three points are passed as COM interface pointers, after LightNeedle, and the method
        /// returns nothing to the caller; DispId 1 is the number the COM side uses to identify this
        /// member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void CreateFromPoints(bool LightNeedle, [MarshalAs(UnmanagedType.Interface)] CWIMAQPoint NeedleBase, [MarshalAs(UnmanagedType.Interface)] CWIMAQPoint MinimumNeedlePosition, [MarshalAs(UnmanagedType.Interface)] CWIMAQPoint MaximumNeedlePosition);
        
        /// <summary>
        /// An alternative construction from two CWIMAQLine objects instead of three points; like
        /// CreateFromPoints it takes LightNeedle first and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void CreateFromLines(bool LightNeedle, [MarshalAs(UnmanagedType.Interface)] CWIMAQLine InitialNeedlePosition, [MarshalAs(UnmanagedType.Interface)] CWIMAQLine FullScaleNeedlePosition);
    }
    
    /// <summary>
    /// Being IDispatch-only, every property access goes through IDispatch::Invoke with the DispId,
    /// so the numbers 1 to 3, not the member names, are what the COM object matches.
    /// </summary>
    [ComImport]
    [TypeLibType(4096)]
    [Guid("857F7CFA-BF47-4C39-A0A3-DEC800A3ABAA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface CWIMAQMultiThresholdDataItem {
        
        /// <summary>
        /// The getter and setter share DispId 1 and are told apart by the dispatch call kind,
        /// property get versus property put.
        /// </summary>
        [DispId(1)]
        float NewValue {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }
        
        /// <summary>
        /// Read-write like NewValue, under its own DispId 2.
        /// </summary>
        [DispId(2)]
        bool DoReplacement {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so the range object cannot be replaced; callers work with the
        /// CWIMAQRange it returns. Unlike the two scalar properties, this getter adds PreserveSig
        /// and marshals its result as an interface pointer.
        /// </summary>
        [DispId(3)]
        CWIMAQRange ThresholdRange {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// DefaultMember names Item as the default member for late-bound callers, but C# still calls
    /// Item(...) as a method, because it is declared as a method and not as an indexer.
    /// </summary>
    [ComImport]
    [DefaultMember("Item")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2A2F13BF-91C8-40B9-8ED5-8EB90C3F40B7")]
    [TypeLibType(2)]
    public class CWIMAQMultiThresholdDataClass : _CWIMAQMultiThresholdData, CWIMAQMultiThresholdData, IEnumerable {
        
        /// <summary>
        /// The selector marshals as a VARIANT, so it is passed untyped as object and interpreted by
        /// the COM side; DispId 0 is the standard default-value member, matching the DefaultMember
        /// attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQMultiThresholdDataItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// DispId -4 is the standard new-enumerator member; EnumeratorToEnumVariantMarshaler wraps
        /// the returned COM enumerator as an IEnumerator, which is what lets foreach walk the
        /// collection through the IEnumerable declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        public virtual extern IEnumerator GetEnumerator();
        
        /// <summary>
        /// Remove takes its element as a VARIANT object, the same way Item takes its selector.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(257)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(259)]
        public virtual extern void RemoveAll();
        
        /// <summary>
        /// NumItems carries Optional and marshals as a VARIANT, so callers may leave it out; the
        /// method returns one item interface, which callers then configure through NewValue,
        /// DoReplacement and ThresholdRange.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(512)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQMultiThresholdDataItem Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
    }
    
    /// <summary>
    /// Both members take a Label string marshaled as a COM BSTR, so a .NET string is converted on
    /// each call.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(2)]
    [Guid("35FD4240-0E72-4E24-AC1F-AFE808AD10A4")]
    public class CWIMAQMultipleGeometricTemplateClass : _CWIMAQMultipleGeometricTemplate, CWIMAQMultipleGeometricTemplate {
        
        /// <summary>
        /// The template image is passed as a CWIMAQImage interface pointer together with its label.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void AddTemplate([MarshalAs(UnmanagedType.Interface)] CWIMAQImage Template, [MarshalAs(UnmanagedType.BStr)] string Label);
        
        /// <summary>
        /// Pairs a label with a CWIMAQMatchGeometricPatternOptions object, for example an instance
        /// of the options class declared next.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void SetMatchOptions([MarshalAs(UnmanagedType.BStr)] string Label, [MarshalAs(UnmanagedType.Interface)] CWIMAQMatchGeometricPatternOptions MatchOptions);
    }
    
    /// <summary>
    /// The scalar settings have both a getter and a setter, while the range, curve and advanced
    /// settings are get-only objects that are adjusted through what their getters return.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("CBF99E2B-C1F1-4532-900C-2A47ECD004F8")]
    [TypeLibType(2)]
    public class CWIMAQMatchGeometricPatternOptionsClass : _CWIMAQMatchGeometricPatternOptions, CWIMAQMatchGeometricPatternOptions {
        
        /// <summary>
        /// The CWIMAQGeometricMatchModes value crosses to COM as its underlying integer.
        /// </summary>
        [DispId(1)]
        public virtual extern CWIMAQGeometricMatchModes MatchMode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] set; }
        
        [DispId(2)]
        public virtual extern bool SubPixelAccuracy { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] set; }
        
        /// <summary>
        /// Get-only with PreserveSig and interface marshaling, the same pattern used for
        /// ScaleRange, OcclusionRange, CurveOptions and AdvancedOptions; there is no setter for
        /// assigning a new ranges object.
        /// </summary>
        [DispId(3)]
        public virtual extern CWIMAQRanges RotationAngleRanges { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(4)]
        public virtual extern CWIMAQRange ScaleRange { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// NumMatchesRequested is a 32-bit int and MinimumMatchScore a single-precision float; the
        /// DispIds here run 1 to 10 in declaration order with no gaps.
        /// </summary>
        [DispId(5)]
        public virtual extern int NumMatchesRequested { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] set; }
        
        [DispId(6)]
        public virtual extern float MinimumMatchScore { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] set; }
        
        [DispId(7)]
        public virtual extern CWIMAQRange OcclusionRange { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(8)]
        public virtual extern CWIMAQCurveOptions CurveOptions { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(9)]
        public virtual extern CWIMAQMatchGeometricPatternAdvancedOptions AdvancedOptions { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(9)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// The last dispatch member, DispId 10; like the other scalar properties, its accessors
        /// lack PreserveSig.
        /// </summary>
        [DispId(10)]
        public virtual extern bool UseLearnCurveOptions { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] set; }
    }
    
    /// <summary>
    /// Same collection shape as CWIMAQMultiThresholdDataClass, with the same DispIds 0, -4, 257,
    /// 259 and 512, but holding CWIMAQNearestNeighborTrainClassScore items; unlike the other
    /// classes here it has no TypeLibType attribute.
    /// </summary>
    [ComImport]
    [DefaultMember("Item")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("721BB34B-07AF-4B05-9F97-90CA1299A4B4")]
    public class CWIMAQNearestNeighborTrainClassScoresClass : _CWIMAQNearestNeighborTrainClassScores, CWIMAQNearestNeighborTrainClassScores, IEnumerable {
        
        /// <summary>
        /// As in the threshold collection, the selector is an untyped VARIANT interpreted by the
        /// COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQNearestNeighborTrainClassScore Item([MarshalAs(UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// The custom marshaler adapts the COM enumerator behind DispId -4 so foreach can walk the
        /// scores.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        public virtual extern IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(257)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(259)]
        public virtual extern void RemoveAll();
        
        /// <summary>
        /// Returns one score item, and its NumItems argument may be omitted because it is marked
        /// Optional.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(512)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CWIMAQNearestNeighborTrainClassScore Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
    }
    
    /// <summary>
    /// A ComImport class like the others, so new CWIMAQOvalClass() creates the registered COM
    /// object and only the two listed interfaces are exposed.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(2)]
    [Guid("F6AAB01E-57A8-4A82-92BD-E2E0D46E3435")]
    public class CWIMAQOvalClass : _CWIMAQOval, CWIMAQOval {
        
        /// <summary>
        /// The destination is taken as a parameter and nothing is returned, so the caller supplies
        /// an existing CWIMAQOval, for example another new CWIMAQOvalClass().
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(256)]
        public virtual extern void CopyTo([MarshalAs(UnmanagedType.Interface)] CWIMAQOval DestOval);
        
        /// <summary>
        /// Passes all four values in one call, as floats in the order Left, Top, Width, Height; for
        /// example Initialize(10f, 20f, 100f, 50f) sends Left 10, Top 20, Width 100 and Height 50.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Initialize(float Left, float Top, float Width, float Height);
    }
}
#pragma warning restore 1591
