// Written for the build: the entry points of the native image library that the analysis code calls, declared
// from its calls (argument and result types as the callers pass and read them). The library is not part of the
// tree and is not rebuilt: the calls stay DllImport, and where it is missing a call raises DllNotFoundException.
// A call that fails returns 0 (or a null pointer) and leaves its code for the library's last-error call.
using System;
using System.Runtime.InteropServices;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis.Internal
{
    internal static partial class VisionDll
    {
        /// <summary>
        /// All three image handles cross as untyped pointers with no marshaling, so the managed
        /// objects that own them must stay reachable until the native call returns.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqAbsoluteDifference(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// The pixel constant is a CVI_PixValue passed by value. It is copied onto the call stack,
        /// and nothing the native side does to it reaches the caller.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqAbsoluteDifferenceConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue);

        /// <summary>
        /// Same three-handle, int-result shape as imaqAbsoluteDifference. At the managed level only
        /// the entry name differs.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqAdd(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// Constant form of imaqAdd: a CVI_PixValue copied by value takes the place of the third
        /// image handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqAddConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue);

        /// <summary>
        /// Three image handles in and an int out. No argument needs marshaling beyond copying the
        /// pointer values.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqAnd(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// Constant form of imaqAnd. Because the CVI_PixValue argument is a copy, the caller's own
        /// value is untouched afterwards.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqAndConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue);

        /// <summary>
        /// newPixels is a rectangular float[,], which marshals as one pointer to its elements laid
        /// out row after row. The native side gets no dimensions from it, and plane goes as the
        /// ComplexPlane enum.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqArrayToComplexPlane(System.IntPtr image, System.IntPtr image1, float[,] newPixels, NationalInstruments.Vision.ComplexPlane plane);

        /// <summary>
        /// The AttenuateMode enum goes across as its underlying integer, after two image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqAttenuate(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.AttenuateMode attenuateMode);

        /// <summary>
        /// Returns a native pointer rather than an int, so its result is read from native memory.
        /// arg4 is an untyped pointer slot that callers may fill with IntPtr.Zero.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqAutoThreshold2(System.IntPtr image, System.IntPtr image1, int numberOfClasses, NationalInstruments.Vision.Analysis.ThresholdMethod method, System.IntPtr arg4);

        /// <summary>
        /// Three-handle form with an int result, like imaqAdd.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqAverage(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// Constant form of imaqAverage, with the CVI_PixValue copied in by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqAverageConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue);

        /// <summary>
        /// cviOptions goes by reference, so the caller's CVI_BCGOptions is passed by address and
        /// must be definitely assigned before the call. arg3 is an untyped pointer slot.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqBCGTransform(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_BCGOptions cviOptions, System.IntPtr arg3);

        /// <summary>
        /// Unlike the other point-array calls here, no length follows pointsArray. The coordinate
        /// system comes back through the out parameter, which the caller need not initialize.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqBuildCoordinateSystem(NationalInstruments.Vision.Internal.CVI_Point[] pointsArray, NationalInstruments.Vision.Analysis.Internal.CVI_ReferenceMode arg1, NationalInstruments.Vision.AxisOrientation orientation, out NationalInstruments.Vision.Internal.CVI_CoordinateSystem system);

        /// <summary>
        /// Takes only the image handle. Nothing is passed or returned by reference.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCalibrationCompactInformation(System.IntPtr image);

        /// <summary>
        /// Returns the Errors enum directly rather than an int, so callers compare against Errors
        /// members. The setup struct goes by reference, and roi is a raw handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern NationalInstruments.Vision.Internal.Errors imaqCalibrationCorrectionLearnSetup(System.IntPtr image, ref NationalInstruments.Vision.Analysis.Internal.CVI_CalibrationLearnSetupInfo cviCalibrationLearnSetupInfo, System.IntPtr roi);

        /// <summary>
        /// The flag is a uint passed by value, so a managed bool has to be converted to a number
        /// first. The result is a pointer into native memory.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqCalibrationGetCalibrationInfo(System.IntPtr image, uint isGetErrorMap_u32);

        /// <summary>
        /// Image handle in, native pointer out, with no other arguments.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqCalibrationGetCameraParameters(System.IntPtr image);

        /// <summary>
        /// type goes as the CalibrationThumbnailType enum and index as a uint, so a signed managed
        /// index needs a cast before it can be passed.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCalibrationGetThumbnailImage(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.CalibrationThumbnailType type, uint index);

        /// <summary>
        /// axisInfo_cvi goes by reference, so the caller's struct must be assigned first. The
        /// native side receives its address and may read or write it in place.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCalibrationSetAxisInfo(System.IntPtr image, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem axisInfo_cvi);

        /// <summary>
        /// Two point arrays, each followed by its own length. Each array reaches the native side as
        /// a bare pointer, so length and length4 are the only element counts it receives.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCalibrationSetAxisInfoByReferencePoints(System.IntPtr image, NationalInstruments.Vision.Internal.CVI_PointDouble[] pixelPoints_cvi, int length, NationalInstruments.Vision.Internal.CVI_PointDouble[] realWorldPoints_cvi, int length4);

        /// <summary>
        /// Both descriptor structs go by reference and must be assigned first. roi is a raw handle,
        /// and the result is a native pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqCalibrationTargetToPoints(System.IntPtr image, System.IntPtr roi, ref NationalInstruments.Vision.Internal.CVI_GridDescriptor cvi_grid, ref NationalInstruments.Vision.Analysis.Internal.CVI_MaxGridSize cvi_maxGridSize);

        /// <summary>
        /// nativeOptions is a ref CVI_CannyOptions, passed by address after the two image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCannyEdgeFilter(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_CannyOptions nativeOptions);

        /// <summary>
        /// The centroid comes back through an out CVI_PointFloat, which needs no initial value.
        /// arg2 is an untyped pointer slot.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCentroid(System.IntPtr image, out NationalInstruments.Vision.Internal.CVI_PointFloat centroid, System.IntPtr arg2);

        /// <summary>
        /// First of two overloads of one export. Here the last slot is a plain pointer named zero,
        /// where the other overload passes a white reference. The result is a CVI_Color2 returned
        /// by value, not a status code.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern NationalInstruments.Vision.Internal.CVI_Color2 imaqChangeColorSpace2(ref NationalInstruments.Vision.Internal.CVI_Color2 color, NationalInstruments.Vision.ColorMode colorMode, NationalInstruments.Vision.ColorMode destinationSpace, double offset, System.IntPtr zero);

        /// <summary>
        /// Second overload: whiteReference goes by reference, which is also a pointer at the native
        /// level, so both overloads bind to the same export with the same argument layout.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern NationalInstruments.Vision.Internal.CVI_Color2 imaqChangeColorSpace2(ref NationalInstruments.Vision.Internal.CVI_Color2 color, NationalInstruments.Vision.ColorMode colorMode, NationalInstruments.Vision.ColorMode destinationSpace, double offset, ref NationalInstruments.Vision.CieXyzValue whiteReference);

        /// <summary>
        /// After the image come roi as a raw handle and five structs by reference, each of which
        /// must be assigned before the call. The result is a native pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqClampMax2(System.IntPtr image, System.IntPtr roi, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem referenceSystem, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem measurementSystem, ref NationalInstruments.Vision.Analysis.Internal.CVI_CurveOptions cvi_curveOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_ClampSettings cvi_clampSettings, ref NationalInstruments.Vision.Analysis.Internal.CVI_ClampOverlaySettings cvi_clampOverlaySettings);

        /// <summary>
        /// tempBandsUsed is an untyped pointer paired with tempBandsLength, which goes by reference
        /// so the native side can write through it. arg6 is a C# char, which under the default ANSI
        /// character set marshals as one byte.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqClassificationTextureDefectOptions(System.IntPtr session, ref NationalInstruments.Vision.Analysis.Internal.CVI_WindowOptions tempWindowOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_WaveletOptions tempWaveletOptions, System.IntPtr tempBandsUsed, ref int tempBandsLength, ref NationalInstruments.Vision.Analysis.Internal.CVI_CooccurrenceOptions tempCooccurrenceOptions, char arg6);

        /// <summary>
        /// paletteArray is passed as a pointer to its first element with no length beside it.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqClipboardToImage(System.IntPtr image, NationalInstruments.Vision.Rgb32Value[] paletteArray);

        /// <summary>
        /// Three ref CVI_BCGOptions, each passed by address and each needing a value first. arg5 is
        /// an untyped pointer slot.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqColorBCGTransform(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_BCGOptions redCVIOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_BCGOptions greenCVIOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_BCGOptions blueCVIOptions, System.IntPtr arg5);

        /// <summary>
        /// Two image handles and an int passed by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqColorEqualize(System.IntPtr image, System.IntPtr image1, int arg2);

        /// <summary>
        /// This overload passes whiteReference by reference. The overload below puts a plain
        /// pointer named zero in the same slot, so callers can leave it out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqColorHistogram2(System.IntPtr image, int classes, NationalInstruments.Vision.ColorMode mode, ref NationalInstruments.Vision.CieXyzValue whiteReference, System.IntPtr arg4);

        /// <summary>
        /// Same export as the overload above. zero replaces the ref CieXyzValue, and both are
        /// pointer-sized, so the native side sees one layout.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqColorHistogram2(System.IntPtr image, int classes, NationalInstruments.Vision.ColorMode mode, System.IntPtr zero, System.IntPtr arg4);

        /// <summary>
        /// The three short arrays are blittable, so each is pinned and passed as a pointer to its
        /// first element, with no lengths. arg3 is an untyped pointer slot.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqColorLookup(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.ColorMode mode, System.IntPtr arg3, short[] plane1Array, short[] plane2Array, short[] plane3Array);

        /// <summary>
        /// replaceValue is an int by value. Each of the three plane ranges goes by reference, so
        /// all three CVI_Range values must be assigned first.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqColorThreshold(System.IntPtr image, System.IntPtr image1, int replaceValue, NationalInstruments.Vision.ColorMode mode, ref NationalInstruments.Vision.Internal.CVI_Range cviPlane1Range, ref NationalInstruments.Vision.Internal.CVI_Range cviPlane2Range, ref NationalInstruments.Vision.Internal.CVI_Range cviPlane3Range);

        /// <summary>
        /// comparisonFunction goes as the ComparisonFunction enum after three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCompare(System.IntPtr image, System.IntPtr image1, System.IntPtr image2, NationalInstruments.Vision.Analysis.ComparisonFunction comparisonFunction);

        /// <summary>
        /// Constant form of imaqCompare: a CVI_PixValue by value takes the third handle's place,
        /// followed by the same enum.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCompareConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue, NationalInstruments.Vision.Analysis.ComparisonFunction comparisonFunction);

        /// <summary>
        /// arg2 and arg3 are untyped pointers. The alignment and options structs go by reference
        /// and must be assigned before the call.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCompareGoldenTemplate(System.IntPtr image, System.IntPtr image1, System.IntPtr arg2, System.IntPtr arg3, ref NationalInstruments.Vision.Analysis.Internal.CVI_InspectionAlignment alignmentStruct, ref NationalInstruments.Vision.Analysis.Internal.CVI_InspectionOptions optionsStruct);

        /// <summary>
        /// stepSize is an int by value. cvi_edgeOptions is a ref CVI_EdgeOptions2, the same struct
        /// type that imaqRake2, imaqSpoke2, imaqEdgeTool4 and imaqStraightEdge take.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqConcentricRake2(System.IntPtr image, System.IntPtr roi, NationalInstruments.Vision.Analysis.ConcentricRakeDirection direction, NationalInstruments.Vision.Analysis.EdgeProcess process, int stepSize, ref NationalInstruments.Vision.Analysis.Internal.CVI_EdgeOptions2 cvi_edgeOptions);

        /// <summary>
        /// Two image handles only, with an int result.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqConjugate(System.IntPtr image, System.IntPtr image1);

        /// <summary>
        /// cvi_setupMatchData goes by reference. matchAdvancedSetupOptionsPtr is a raw pointer that
        /// carries no length, so count is the only element count the native side gets.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqContourAdvancedSetupMatchPattern(ref NationalInstruments.Vision.Analysis.Internal.CVI_SetupMatchPatternData cvi_setupMatchData, System.IntPtr matchAdvancedSetupOptionsPtr, int count);

        /// <summary>
        /// kernel is a uint by value, and curvatureClassesPtr is a raw pointer counted by count.
        /// The result is a native pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqContourClassifyCurvature(System.IntPtr image, uint kernel, System.IntPtr curvatureClassesPtr, int count);

        /// <summary>
        /// Same pointer-and-count tail as imaqContourClassifyCurvature, preceded by two image
        /// handles, a ref setup struct and a uint kernel.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqContourClassifyDistances(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_SetupMatchPatternData cvi_matchSetupData, uint smoothingKernel, System.IntPtr distanceClassesPtr, int count);

        /// <summary>
        /// Image handle and uint kernel in, native pointer out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqContourComputeCurvature(System.IntPtr image, uint kernel);

        /// <summary>
        /// Same leading arguments as imaqContourClassifyDistances, without the pointer-and-count
        /// pair.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqContourComputeDistances(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_SetupMatchPatternData cvi_matchSetupData, uint smoothingKernel);

        /// <summary>
        /// pixelRadius is a double and rejectOutliersInternal a uint, so a managed bool must become
        /// a number before it is passed.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqContourFitCircle(System.IntPtr image, double pixelRadius, uint rejectOutliersInternal);

        /// <summary>
        /// Same signature as imaqContourFitCircle under a different entry name.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqContourFitEllipse(System.IntPtr image, double pixelRadius, uint rejectOutliersInternal);

        /// <summary>
        /// Same as imaqContourFitCircle without the trailing uint flag.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqContourFitLine(System.IntPtr image, double pixelRadius);

        /// <summary>
        /// order is a uint, so a negative managed value cannot be passed without a cast.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqContourFitPolynomial(System.IntPtr image, uint order);

        /// <summary>
        /// degree and nControlPoints are both uints passed by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqContourFitSpline(System.IntPtr image, uint degree, uint nControlPoints);

        /// <summary>
        /// Only the image handle goes in, and the result is a native pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqContourInfo(System.IntPtr image);

        /// <summary>
        /// groupName is marshaled as an ANSI string. With BestFitMapping off, a character with no
        /// ANSI equivalent arrives as a question mark rather than a look-alike character. Both
        /// overlay settings go by reference.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false)]
        internal static extern int imaqContourOverlay(System.IntPtr image, System.IntPtr arg1, ref NationalInstruments.Vision.Analysis.Internal.CVI_ContourOverlaySettings cvi_pointsSettings, ref NationalInstruments.Vision.Analysis.Internal.CVI_ContourOverlaySettings cvi_equationSettings, string groupName);

        /// <summary>
        /// Two ref structs, each followed by an int, then a raw pointer counted by count. The
        /// result is a native pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqContourSetupMatchPattern(ref NationalInstruments.Vision.Analysis.Internal.CVI_ContourMatchMode cvi_matchMode, int arg1, ref NationalInstruments.Vision.Analysis.Internal.CVI_CurveParameters cvi_curveParameters, int arg3, System.IntPtr fullCurveSearchBoundsPtr, int count);

        /// <summary>
        /// connectivity goes as the Connectivity enum after two image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqConvexHull(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.Connectivity connectivity);

        /// <summary>
        /// arg2 is a float array passed as a pointer to its first element, so height and width are
        /// its only size information. arg6 is an untyped pointer, and optimize is a
        /// CVI_RoundingMode.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqConvolve2(System.IntPtr image, System.IntPtr image1, float[] arg2, int height, int width, float arg5, System.IntPtr arg6, NationalInstruments.Vision.Analysis.Internal.CVI_RoundingMode optimize);

        /// <summary>
        /// matrix and featuresPointer are IntPtr by reference, so the native side can hand pointers
        /// back through them. The row, column and feature ints also go by reference and must be
        /// assigned first.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCooccurrenceMatrix(System.IntPtr image, System.IntPtr arg1, int levelPixel, ref NationalInstruments.Vision.Analysis.Internal.CVI_DisplacementVector strDisplacementVector, System.IntPtr properties, int count, ref System.IntPtr matrix, ref int matrixRows, ref int matrixColumns, ref System.IntPtr featuresPointer, ref int featurerow);

        /// <summary>
        /// offset_cvi is a CVI_Point copied by value after two image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCopyCalibrationInfo2(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_Point offset_cvi);

        /// <summary>
        /// cviSourceRect and dstPoint are structs passed by value, so no change the native side
        /// makes to them reaches the caller.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCopyRect(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_Rectangle cviSourceRect, NationalInstruments.Vision.Internal.CVI_Point dstPoint);

        /// <summary>
        /// arg0 comes before the image handle. The pixel value is copied in, and roiPtr is a raw
        /// handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCorrectCalibratedImage(System.IntPtr arg0, System.IntPtr image, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue, int arg3, System.IntPtr roiPtr);

        /// <summary>
        /// nativeRectangle is a CVI_Rectangle passed by value after three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCorrelate(System.IntPtr image, System.IntPtr image1, System.IntPtr image2, NationalInstruments.Vision.Internal.CVI_Rectangle nativeRectangle);

        /// <summary>
        /// numberOfParticles is an out int, so the caller can declare it without a value and read
        /// it after the call.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCountParticles(System.IntPtr image, NationalInstruments.Vision.Analysis.Connectivity connectivity, out int numberOfParticles);

        /// <summary>
        /// Two image handles, int result.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqDanielssonDistance(System.IntPtr image, System.IntPtr image1);

        /// <summary>
        /// Results come back as a native pointer, and their count as an out int. The descriptor and
        /// both option structs go by reference, and arg4 is an untyped pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqDetectCircles(System.IntPtr image, ref NationalInstruments.Vision.Analysis.Internal.CVI_CircleDescriptor cviCircleDescriptor, ref NationalInstruments.Vision.Analysis.Internal.CVI_CurveOptions cviCurveOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_ShapeDetectionOptions cviShapeDetectionOptions, System.IntPtr arg4, out int count);

        /// <summary>
        /// Same shape as imaqDetectCircles, with a ref CVI_EllipseDescriptor in the descriptor
        /// slot.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqDetectEllipses(System.IntPtr image, ref NationalInstruments.Vision.Analysis.Internal.CVI_EllipseDescriptor cviellipseDescriptor, ref NationalInstruments.Vision.Analysis.Internal.CVI_CurveOptions cviCurveOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_ShapeDetectionOptions cviShapeDetectionOptions, System.IntPtr arg4, out int count);

        /// <summary>
        /// dataArray is a double array whose only count is length. nItems comes back through out
        /// int alongside the returned pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqDetectExtremes(double[] dataArray, int length, NationalInstruments.Vision.Analysis.PeakOrValley mode, ref NationalInstruments.Vision.Analysis.Internal.CVI_DetectExtremesOptions cvi_options, out int nItems);

        /// <summary>
        /// Same shape as imaqDetectCircles, with a ref CVI_LineDescriptor.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqDetectLines(System.IntPtr image, ref NationalInstruments.Vision.Analysis.Internal.CVI_LineDescriptor cviLineDescriptor, ref NationalInstruments.Vision.Analysis.Internal.CVI_CurveOptions cviCurveOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_ShapeDetectionOptions cviShapeDetectionOptions, System.IntPtr arg4, out int count);

        /// <summary>
        /// Same shape as imaqDetectCircles, with a ref CVI_RectangleDescriptor.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqDetectRectangles(System.IntPtr image, ref NationalInstruments.Vision.Analysis.Internal.CVI_RectangleDescriptor cviRectangleDescriptor, ref NationalInstruments.Vision.Analysis.Internal.CVI_CurveOptions cviCurveOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_ShapeDetectionOptions cviShapeDetectionOptions, System.IntPtr arg4, out int count);

        /// <summary>
        /// Both centres are CVI_PointFloat copied by value. radius is an int, arg5 a float, and the
        /// angle returns through out double.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqDetectRotation(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PointFloat cvi_referenceCenter, NationalInstruments.Vision.Internal.CVI_PointFloat cvi_testCenter, int radius, float arg5, out double rotationAngle);

        /// <summary>
        /// The managed type is only IntPtr, so the compiler cannot check what kind of native object
        /// is passed.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqDispose(System.IntPtr roiPointer);

        /// <summary>
        /// Three image handles followed by a CVI_RoundingMode enum by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqDivide2(System.IntPtr image, System.IntPtr image1, System.IntPtr image2, NationalInstruments.Vision.Analysis.Internal.CVI_RoundingMode optimize);

        /// <summary>
        /// Constant form of imaqDivide2: a CVI_PixValue by value replaces the third handle,
        /// followed by the rounding mode.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqDivideConstant2(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue, NationalInstruments.Vision.Analysis.Internal.CVI_RoundingMode optimize);

        /// <summary>
        /// arg0 precedes the image handle. start and end are CVI_Point structs copied by value, and
        /// nativeValue is a float.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqDrawLineOnImage(System.IntPtr arg0, System.IntPtr image, int arg2, NationalInstruments.Vision.Internal.CVI_Point start, NationalInstruments.Vision.Internal.CVI_Point end, float nativeValue);

        /// <summary>
        /// boundingRectangle is copied by value, arg3 is an int, and oval is typed CVI_ShapeMode.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqDrawShapeOnImage(System.IntPtr arg0, System.IntPtr image, NationalInstruments.Vision.Internal.CVI_Rectangle boundingRectangle, int arg3, NationalInstruments.Vision.Internal.CVI_ShapeMode oval, float nativeValue);

        /// <summary>
        /// text is marshaled as ANSI with best-fit mapping off, so unmappable characters arrive as
        /// question marks. nativeOptions goes by reference, and fontNameUsed comes back as an out
        /// int.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false)]
        internal static extern int imaqDrawTextOnImage(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_Point nativePoint, string text, ref NationalInstruments.Vision.Analysis.Internal.CVI_DrawTextOptions nativeOptions, out int fontNameUsed);

        /// <summary>
        /// The edge options go by reference and arg4 as a uint by value. The result is a native
        /// pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqEdgeTool4(System.IntPtr image, System.IntPtr roi, NationalInstruments.Vision.Analysis.EdgeProcess process, ref NationalInstruments.Vision.Analysis.Internal.CVI_EdgeOptions2 cvi_options, uint arg4);

        /// <summary>
        /// arg1 is an int, and the three remaining slots are untyped pointers that callers can fill
        /// with handles or IntPtr.Zero.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqExtractColorPlanes(System.IntPtr image, int arg1, System.IntPtr arg2, System.IntPtr arg3, System.IntPtr arg4);

        /// <summary>
        /// plane goes as the ComplexPlane enum, as in imaqArrayToComplexPlane.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqExtractComplexPlane(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.ComplexPlane plane);

        /// <summary>
        /// connectionConstraintsPtr is counted by count. arg1 and arg7 are untyped pointers, both
        /// enums go by value, and the curve parameters go by reference.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqExtractContour(System.IntPtr image, System.IntPtr arg1, NationalInstruments.Vision.Analysis.ExtractContourDirection direction, ref NationalInstruments.Vision.Analysis.Internal.CVI_CurveParameters cvi_curveParameters, System.IntPtr connectionConstraintsPtr, int count, NationalInstruments.Vision.Analysis.ExtractContourSelection selection, System.IntPtr arg7);

        /// <summary>
        /// curveReportCount is an out uint, so it needs a cast before it can serve as an int count
        /// or index.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqExtractCurves(System.IntPtr image, System.IntPtr arg1, ref NationalInstruments.Vision.Analysis.Internal.CVI_CurveOptions curveOptions, out uint curveReportCount);

        /// <summary>
        /// waveletBandsPointer is counted by waveletBandsCount. useWindowStruct is a char, which
        /// under the default ANSI character set goes across as one byte.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqExtractTextureFeatures(System.IntPtr image, System.IntPtr arg1, ref NationalInstruments.Vision.Analysis.Internal.CVI_WindowOptions windowOptionsStruct, ref NationalInstruments.Vision.Analysis.Internal.CVI_WaveletOptions waveletOptionsStruct, System.IntPtr waveletBandsPointer, int waveletBandsCount, ref NationalInstruments.Vision.Analysis.Internal.CVI_CooccurrenceOptions cooccurrenceOptionsStruct, char useWindowStruct);

        /// <summary>
        /// Same pointer-and-count pair as imaqExtractTextureFeatures, with only the wavelet options
        /// by reference.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqExtractWaveletBands(System.IntPtr image, ref NationalInstruments.Vision.Analysis.Internal.CVI_WaveletOptions waveletOptionsStruct, System.IntPtr waveletBandsPointer, int waveletBandsCount);

        /// <summary>
        /// Two image handles only.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqFFT(System.IntPtr image, System.IntPtr image1);

        /// <summary>
        /// The Connectivity enum follows two image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqFillHoles(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.Connectivity connectivity);

        /// <summary>
        /// arg2 and arg3 are floats, and circleReportCount returns through out int next to the
        /// returned pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqFindCircles(System.IntPtr image, System.IntPtr image1, float arg2, float arg3, out int circleReportCount);

        /// <summary>
        /// After image and roi come four structs by reference: two coordinate systems and two
        /// option blocks, each of which must be assigned before the call.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqFindCircularEdge2(System.IntPtr image, System.IntPtr roi, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem referenceStruct, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem measurementStruct, ref NationalInstruments.Vision.Analysis.Internal.CVI_FindCircularEdgeOptions circularEdgeOptionsNative, ref NationalInstruments.Vision.Analysis.Internal.CVI_CircularEdgeFitOptions circularEdgeFitOptionsNative);

        /// <summary>
        /// Same shape as imaqFindCircularEdge2, with the concentric option types.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqFindConcentricEdge2(System.IntPtr image, System.IntPtr roi, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem referenceSystem, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem measurementSystem, ref NationalInstruments.Vision.Analysis.Internal.CVI_FindConcentricEdgeOptions cvi_findConcentricEdgeOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_ConcentricEdgeFitOptions cvi_concentricEdgeFitOptions);

        /// <summary>
        /// Same shape again, with the find-edge and straight-edge option types.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqFindEdge2(System.IntPtr image, System.IntPtr roi, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem cvi_coordinateSystem, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem cvi_axisSystem, ref NationalInstruments.Vision.Analysis.Internal.CVI_FindEdgeOptions2 cvi_findEdgeOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_StraightEdgeOptions cvi_straightEdgeOptions);

        /// <summary>
        /// Here roi comes first and image second, the reverse of most calls in this class.
        /// lcdOptions goes by reference.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqFindLCDSegments(System.IntPtr roi, System.IntPtr image, ref NationalInstruments.Vision.Analysis.Internal.CVI_LCDOptions lcdOptions);

        /// <summary>
        /// mode goes by value and four structs by reference. cvi_axisReport comes back through out
        /// and needs no initial value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqFindTransformRect2(System.IntPtr image, System.IntPtr roi, NationalInstruments.Vision.Analysis.FindTransformMode mode, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem cvi_referenceSystem, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem cvi_measurementSystem, ref NationalInstruments.Vision.Analysis.Internal.CVI_FindTransformRectOptions2 cvi_findTransformRectOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_StraightEdgeOptions cvi_straightEdgeOptions, out NationalInstruments.Vision.Analysis.Internal.CVI_AxisReport cvi_axisReport);

        /// <summary>
        /// Takes two ROI handles, and the primary and secondary straight-edge options are separate
        /// ref structs.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqFindTransformRects2(System.IntPtr image, System.IntPtr roi, System.IntPtr roi2, NationalInstruments.Vision.Analysis.FindTransformMode mode, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem cvi_referenceSystem, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem cvi_measurementSystem, ref NationalInstruments.Vision.Analysis.Internal.CVI_FindTransformRectsOptions2 cvi_findTransformRectsOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_StraightEdgeOptions cvi_primaryStraightEdgeOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_StraightEdgeOptions cvi_secondaryStraightEdgeOptions, out NationalInstruments.Vision.Analysis.Internal.CVI_AxisReport cvi_axisReport);

        /// <summary>
        /// pointsArray is counted by length and options2 goes by reference. The result is a native
        /// pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqFitCircle2(NationalInstruments.Vision.Internal.CVI_PointFloat[] pointsArray, int length, ref NationalInstruments.Vision.Analysis.Internal.CVI_FitCircleOptions options2);

        /// <summary>
        /// Same shape as imaqFitCircle2, with ellipse options.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqFitEllipse2(NationalInstruments.Vision.Internal.CVI_PointFloat[] pointsArray, int length, ref NationalInstruments.Vision.Analysis.Internal.CVI_FitEllipseOptions options2);

        /// <summary>
        /// Same shape as imaqFitCircle2, with line options.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqFitLine(NationalInstruments.Vision.Internal.CVI_PointFloat[] pointsArray, int length, ref NationalInstruments.Vision.Analysis.Internal.CVI_FitLineOptions options2);

        /// <summary>
        /// operation goes as the SymmetryOperation enum.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqFlip(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.SymmetryOperation operation);

        /// <summary>
        /// Two image handles only.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqFlipFrequencies(System.IntPtr image, System.IntPtr image1);

        /// <summary>
        /// All four input points are CVI_PointFloat copied by value, and both output points come
        /// back through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGetBisectingLine(NationalInstruments.Vision.Internal.CVI_PointFloat line1Start, NationalInstruments.Vision.Internal.CVI_PointFloat line1End, NationalInstruments.Vision.Internal.CVI_PointFloat line2Start, NationalInstruments.Vision.Internal.CVI_PointFloat line2End, out NationalInstruments.Vision.Internal.CVI_PointFloat bisectingStart, out NationalInstruments.Vision.Internal.CVI_PointFloat bisectingEnd);

        /// <summary>
        /// The session is a raw pointer, and the colour options come back through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGetColorClassifierOptions(System.IntPtr session, out NationalInstruments.Vision.Analysis.Internal.CVI_ColorOptions tempColorOptions);

        /// <summary>
        /// Four points go in by value and one comes out through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGetIntersection(NationalInstruments.Vision.Internal.CVI_PointFloat line1Start, NationalInstruments.Vision.Internal.CVI_PointFloat line1End, NationalInstruments.Vision.Internal.CVI_PointFloat line2Start, NationalInstruments.Vision.Internal.CVI_PointFloat line2End, out NationalInstruments.Vision.Internal.CVI_PointFloat intersection);

        /// <summary>
        /// All three arguments go by value, the KernelFamily enum and two ints. The result is a
        /// native pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqGetKernel(NationalInstruments.Vision.Analysis.KernelFamily family, int size, int number);

        /// <summary>
        /// arg0 is an int, the parameter named roi is typed CVI_MeterArcMode, and roi2 is a raw
        /// pointer. Three points follow by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqGetMeterArc(int arg0, NationalInstruments.Vision.Analysis.Internal.CVI_MeterArcMode roi, System.IntPtr roi2, NationalInstruments.Vision.Internal.CVI_PointFloat arg3, NationalInstruments.Vision.Internal.CVI_PointFloat arg4, NationalInstruments.Vision.Internal.CVI_PointFloat arg5);

        /// <summary>
        /// Three points in by value, two out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGetMidLine(NationalInstruments.Vision.Internal.CVI_PointFloat lineStart, NationalInstruments.Vision.Internal.CVI_PointFloat lineEnd, NationalInstruments.Vision.Internal.CVI_PointFloat perpendicularPoint, out NationalInstruments.Vision.Internal.CVI_PointFloat midPoint, out NationalInstruments.Vision.Internal.CVI_PointFloat midEndPoint);

        /// <summary>
        /// The options struct comes back through out after the session pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGetNearestNeighborOptions(System.IntPtr session, out NationalInstruments.Vision.Analysis.Internal.CVI_NearestNeighborOptions cvi_NearestNeighborOptions);

        /// <summary>
        /// First overload of this export: zero fills the second slot and the options return through
        /// the third. The overload below swaps which slot is typed, so each call fetches only one
        /// struct.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGetParticleClassifierOptions2(System.IntPtr session, System.IntPtr zero, out NationalInstruments.Vision.Analysis.Internal.CVI_ParticleClassifierOptions tempParticleClassifierOptions);

        /// <summary>
        /// Second overload: the preprocessing options return through the second slot, and the third
        /// is a plain pointer named zero.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGetParticleClassifierOptions2(System.IntPtr session, out NationalInstruments.Vision.Analysis.Internal.CVI_ParticleClassifierPreprocessingOptions2 tempParticleClassifierPreprocessingOptions, System.IntPtr zero);

        /// <summary>
        /// Three points in by value and two out, then a trailing pointer named zero.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGetPerpendicularLine(NationalInstruments.Vision.Internal.CVI_PointFloat lineStart, NationalInstruments.Vision.Internal.CVI_PointFloat lineEnd, NationalInstruments.Vision.Internal.CVI_PointFloat perpendicularPoint, out NationalInstruments.Vision.Internal.CVI_PointFloat firstPerpendicularPoint, out NationalInstruments.Vision.Internal.CVI_PointFloat secondPerpendicularPoint, System.IntPtr zero);

        /// <summary>
        /// numberOfSegments returns through out int next to the returned pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqGetPointsOnContour(System.IntPtr image, out int numberOfSegments);

        /// <summary>
        /// Two CVI_Point structs go in by value, and numberOfPoints comes out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqGetPointsOnLine(NationalInstruments.Vision.Internal.CVI_Point lineStart, NationalInstruments.Vision.Internal.CVI_Point lineEnd, out int numberOfPoints);

        /// <summary>
        /// pointsArray is counted by length, and area comes back through out float.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGetPolygonArea(NationalInstruments.Vision.Internal.CVI_PointFloat[] pointsArray, int length, out float area);

        /// <summary>
        /// Returns the Errors enum directly, with the report filled through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern NationalInstruments.Vision.Internal.Errors imaqGradeDataMatrixBarcodeAIM(System.IntPtr image, out NationalInstruments.Vision.Analysis.Internal.CVI_AIMGradeReport cviReport);

        /// <summary>
        /// Errors return as well. The reflectance struct goes by reference and the report comes
        /// back through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern NationalInstruments.Vision.Internal.Errors imaqGradeDataMatrixBarcodeAIMDPM(System.IntPtr image, ref NationalInstruments.Vision.Analysis.Internal.CVI_CalibReflectanceStruct cviCalibReflectance, out NationalInstruments.Vision.Analysis.Internal.CVI_AIMDPMGradeReport cviReport);

        /// <summary>
        /// Errors return, with the ISO 15415 report filled through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern NationalInstruments.Vision.Internal.Errors imaqGradeDataMatrixBarcodeISO15415(System.IntPtr image, out NationalInstruments.Vision.Analysis.Internal.CVI_GradeReportISO15415 cviReport);

        /// <summary>
        /// Returns int, while the three grading calls above return Errors. The report comes back
        /// through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGradeDataMatrixBarcodeISO16022(System.IntPtr image, out NationalInstruments.Vision.Analysis.Internal.CVI_GradeReportISO16022 gradeReport);

        /// <summary>
        /// Overload with a plain pointer named zero in the structuring-element slot, so callers can
        /// omit the element.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGrayMorphology(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.MorphologyMethod method, System.IntPtr zero);

        /// <summary>
        /// Overload passing the structuring element by reference, which is pointer-sized like zero
        /// above, so both bind to the same export.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGrayMorphology(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.MorphologyMethod method, ref NationalInstruments.Vision.Analysis.Internal.CVI_StructuringElement e);

        /// <summary>
        /// First of four overloads of this export. Points are counted by length, zero fills the
        /// third slot, and zero6 stands where a structuring element could go.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGrayMorphologyReconstruct(System.IntPtr image, System.IntPtr image1, System.IntPtr zero, NationalInstruments.Vision.Internal.CVI_PointFloat[] cviPoints, int length, NationalInstruments.Vision.Analysis.MorphologyReconstructOperation method, System.IntPtr zero6, System.IntPtr imaqRoi);

        /// <summary>
        /// Point form with the structuring element passed by reference instead of zero6.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGrayMorphologyReconstruct(System.IntPtr image, System.IntPtr image1, System.IntPtr zero, NationalInstruments.Vision.Internal.CVI_PointFloat[] cviPoints, int length, NationalInstruments.Vision.Analysis.MorphologyReconstructOperation method, ref NationalInstruments.Vision.Analysis.Internal.CVI_StructuringElement cviElement, System.IntPtr imaqRoi);

        /// <summary>
        /// image2 takes the third slot, and zero with arg4 fill the point-array and length slots.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGrayMorphologyReconstruct(System.IntPtr image, System.IntPtr image1, System.IntPtr image2, System.IntPtr zero, int arg4, NationalInstruments.Vision.Analysis.MorphologyReconstructOperation method, System.IntPtr zero6, System.IntPtr imaqRoi);

        /// <summary>
        /// image2 form with the structuring element passed by reference.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGrayMorphologyReconstruct(System.IntPtr image, System.IntPtr image1, System.IntPtr image2, System.IntPtr zero, int arg4, NationalInstruments.Vision.Analysis.MorphologyReconstructOperation method, ref NationalInstruments.Vision.Analysis.Internal.CVI_StructuringElement cviElement, System.IntPtr imaqRoi);

        /// <summary>
        /// classes is an int, two floats follow, and arg4 is an untyped pointer. The result is a
        /// native pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqHistogram(System.IntPtr image, int classes, float arg2, float arg3, System.IntPtr arg4);

        /// <summary>
        /// Same palette-array shape as imaqClipboardToImage.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqImageToClipboard(System.IntPtr image, NationalInstruments.Vision.Rgb32Value[] paletteArray);

        /// <summary>
        /// Three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqInterlaceCombine(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// arg1 and arg2 are untyped pointers after the image handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqInterlaceSeparate(System.IntPtr image, System.IntPtr arg1, System.IntPtr arg2);

        /// <summary>
        /// pointsArray is counted by length. Two enums go by value, and numberOfPoints2 comes back
        /// through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqInterpolatePoints(System.IntPtr image, NationalInstruments.Vision.Internal.CVI_Point[] pointsArray, int length, NationalInstruments.Vision.Analysis.InterpolationMethod type, NationalInstruments.Vision.Analysis.SubPixelAccuracy accuracy, out int numberOfPoints2);

        /// <summary>
        /// arg2 is an untyped pointer slot.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqInverse(System.IntPtr image, System.IntPtr image1, System.IntPtr arg2);

        /// <summary>
        /// Two image handles only.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqInverseFFT(System.IntPtr image, System.IntPtr image1);

        /// <summary>
        /// particles returns through out int.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLabel2(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.Connectivity connectivity, out int particles);

        /// <summary>
        /// labelsInPtr is counted by numbersToConvert. isExternalEdgesAsInt32 is an int, so a bool
        /// must be converted before the call.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqLabelToROI(System.IntPtr image, System.IntPtr labelsInPtr, int numbersToConvert, int maxNumberOfVectors, int isExternalEdgesAsInt32);

        /// <summary>
        /// Four structs by reference, each needing a value first. roiPtr is a raw handle, and
        /// quality comes back through out float.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLearnCalibrationGrid(System.IntPtr image, System.IntPtr roiPtr, ref NationalInstruments.Vision.Internal.CVI_LearnCalibrationOptions cvi_learnCalibrationOptions, ref NationalInstruments.Vision.Internal.CVI_GridDescriptor cvi_gridDescriptor, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem cvi_axisInfo, ref NationalInstruments.Vision.Internal.CVI_RangeFloat cvi_thresholdRange, out float quality);

        /// <summary>
        /// The calibration points go by reference before roiPtr, and quality comes back through out
        /// float.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLearnCalibrationPoints(System.IntPtr image, ref NationalInstruments.Vision.Analysis.Internal.CVI_CalibrationPoints cvi_calibrationPoints, System.IntPtr roiPtr, ref NationalInstruments.Vision.Internal.CVI_LearnCalibrationOptions cvi_learnCalibrationOptions, ref NationalInstruments.Vision.Internal.CVI_GridDescriptor cvi_grid, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem cvi_axis, out float quality);

        /// <summary>
        /// Two ref structs, then addPointsAndLearn_i32 as an int by value. The result is a native
        /// pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqLearnCameraModel(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_CalibrationReferencePoints referencePoints_cvi, ref NationalInstruments.Vision.Analysis.Internal.CVI_CalibrationModelSetup calibrationModelSetup_cvi, int addPointsAndLearn_i32);

        /// <summary>
        /// Same signature as imaqLearnCameraModel under another entry name.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqLearnCameraModel2(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_CalibrationReferencePoints referencePoints_cvi, ref NationalInstruments.Vision.Analysis.Internal.CVI_CalibrationModelSetup calibrationModelSetup_cvi, int addPointsAndLearn_i32);

        /// <summary>
        /// sensitivity goes as an enum and saturation as an int. The result is a native pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqLearnColor(System.IntPtr image, System.IntPtr arg1, NationalInstruments.Vision.Analysis.ColorSensitivity sensitivity, int saturation);

        /// <summary>
        /// The options struct goes by reference.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLearnColorPattern(System.IntPtr image, ref NationalInstruments.Vision.Analysis.Internal.CVI_LearnColorPatternOptions cviOptions);

        /// <summary>
        /// Same arguments as imaqLearnCameraModel but returns an int instead of a pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLearnDistortionModel(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_CalibrationReferencePoints referencePoints_cvi, ref NationalInstruments.Vision.Analysis.Internal.CVI_CalibrationModelSetup calibrationModelSetup_cvi, int addPointsAndLearn_i32);

        /// <summary>
        /// Same signature as imaqLearnDistortionModel.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLearnDistortionModel2(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_CalibrationReferencePoints referencePoints_cvi, ref NationalInstruments.Vision.Analysis.Internal.CVI_CalibrationModelSetup calibrationModelSetup_cvi, int addPointsAndLearn_i32);

        /// <summary>
        /// originOffsetNative is copied by value, two structs go by reference, and arg4 is an
        /// untyped pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLearnGeometricPattern(System.IntPtr image, NationalInstruments.Vision.Internal.CVI_PointFloat originOffsetNative, ref NationalInstruments.Vision.Analysis.Internal.CVI_CurveOptions curveOptionsNative, ref NationalInstruments.Vision.Analysis.Internal.CVI_LearnGeometricPatternAdvancedOptions advancedOptionsNative, System.IntPtr arg4);

        /// <summary>
        /// Adds angleOffset as a double and takes the AdvancedOptions2 struct type.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLearnGeometricPattern2(System.IntPtr image, NationalInstruments.Vision.Internal.CVI_PointFloat originOffsetNative, double angleOffset, ref NationalInstruments.Vision.Analysis.Internal.CVI_CurveOptions curveOptionsNative, ref NationalInstruments.Vision.Analysis.Internal.CVI_LearnGeometricPatternAdvancedOptions2 advancedOptionsNative, System.IntPtr arg5);

        /// <summary>
        /// structNative is a CVI_PointFloat copied by value, and arg2 is an untyped pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLearnGoldenTemplate(System.IntPtr image, NationalInstruments.Vision.Internal.CVI_PointFloat structNative, System.IntPtr arg2);

        /// <summary>
        /// The reference points go by reference after two image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLearnMicroPlaneCalibration(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_CalibrationReferencePoints referencePoints_cvi);

        /// <summary>
        /// Declared unsafe: arg2 is a raw pointer to CVI_LearnPatternAdvancedOptions, so callers
        /// need an unsafe context and may pass null, which a ref parameter could not express. The
        /// struct it points to must not move during the call.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern unsafe int imaqLearnPattern3(System.IntPtr image, int arg1, NationalInstruments.Vision.Analysis.Internal.CVI_LearnPatternAdvancedOptions* arg2, System.IntPtr arg3);

        /// <summary>
        /// arrayptr is counted by count, and range goes by reference. The report comes back through
        /// out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLearnPattern4(System.IntPtr image, System.IntPtr arg1, NationalInstruments.Vision.Analysis.MatchingAlgorithm matchingAlgorithm, ref NationalInstruments.Vision.Analysis.Internal.CVI_PMRotationAngleRange range, System.IntPtr arrayptr, int count, out NationalInstruments.Vision.Analysis.Internal.CVI_LearnTemplateReport report);

        /// <summary>
        /// Same shape as imaqLearnMicroPlaneCalibration.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLearnPerspectiveCalibration(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_CalibrationReferencePoints referencePoints_cvi);

        /// <summary>
        /// mode goes as an enum, and rectangleInternal is copied by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqLinearAverages2(System.IntPtr image, NationalInstruments.Vision.Analysis.LinearAveragesModes mode, NationalInstruments.Vision.Internal.CVI_Rectangle rectangleInternal);

        /// <summary>
        /// start and end are CVI_Point structs copied by value. The result is a native pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqLineProfile(System.IntPtr image, NationalInstruments.Vision.Internal.CVI_Point start, NationalInstruments.Vision.Internal.CVI_Point end);

        /// <summary>
        /// windowWidth and windowHeight are uints, deviationWeight a double, and arg7 a float.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLocalThreshold(System.IntPtr image, System.IntPtr image1, uint windowWidth, uint windowHeight, NationalInstruments.Vision.Analysis.LocalThresholdMethod method, double deviationWeight, NationalInstruments.Vision.Analysis.ParticleType particleType, float arg7);

        /// <summary>
        /// Three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLogicalDifference(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// Constant form, with a CVI_PixValue by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLogicalDifferenceConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue);

        /// <summary>
        /// arrayToUse is a short array, pinned and passed with no length. arg3 is an untyped
        /// pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLookup(System.IntPtr image, System.IntPtr image1, short[] arrayToUse, System.IntPtr arg3);

        /// <summary>
        /// width and height are ints, arg4 a float, and arg5 an untyped pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqLowPass(System.IntPtr image, System.IntPtr image1, int width, int height, float arg4, System.IntPtr arg5);

        /// <summary>
        /// pointInternal is copied by value, with floats on either side of the Connectivity enum.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMagicWand(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_Point pointInternal, float arg3, NationalInstruments.Vision.Analysis.Connectivity connectivity, float arg5);

        /// <summary>
        /// Three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMask(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// roiMatchesImage returns through out int beside the returned pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqMaskToROI(System.IntPtr image, out int roiMatchesImage);

        /// <summary>
        /// The colour information goes by reference, and numberOfScores comes back through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqMatchColor(System.IntPtr image, ref NationalInstruments.Vision.Analysis.Internal.CVI_ColorInformation cviColorInformation, System.IntPtr arg2, out int numberOfScores);

        /// <summary>
        /// cviSearchArea is copied by value after the ref options, and numMatches comes back
        /// through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqMatchColorPattern(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_MatchColorPatternOptions cviOptions, NationalInstruments.Vision.Internal.CVI_Rectangle cviSearchArea, out int numMatches);

        /// <summary>
        /// extraInfo is an out IntPtr, a second native pointer handed back beside the function
        /// result.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqMatchGeometricPattern2(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_CurveOptions curveOptionsNative, ref NationalInstruments.Vision.Analysis.Internal.CVI_MatchGeometricPatternOptions optionsNative, ref NationalInstruments.Vision.Analysis.Internal.CVI_MatchGeometricPatternAdvancedOptions2 advancedOptions2, System.IntPtr arg5, out System.IntPtr extraInfo);

        /// <summary>
        /// Same shape as imaqMatchGeometricPattern2, with the AdvancedOptions3 struct type.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqMatchGeometricPattern3(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_CurveOptions curveOptionsNative, ref NationalInstruments.Vision.Analysis.Internal.CVI_MatchGeometricPatternOptions optionsNative, ref NationalInstruments.Vision.Analysis.Internal.CVI_MatchGeometricPatternAdvancedOptions3 advancedOptions3, System.IntPtr arg5, out System.IntPtr extraInfo);

        /// <summary>
        /// cviSearchArea is a CVI_Rectangle copied by value. numMatches comes back through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqMatchPattern2(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_MatchPatternOptions cviOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_MatchPatternAdvancedOptions cviAdvOptions, NationalInstruments.Vision.Internal.CVI_Rectangle cviSearchArea, out int numMatches);

        /// <summary>
        /// An untyped pointer, arg4, takes the place of the by-value search rectangle used in
        /// imaqMatchPattern2.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqMatchPattern3(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_MatchPatternOptions cviOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_MatchPatternAdvancedOptions cviAdvOptions, System.IntPtr arg4, out int numMatches);

        /// <summary>
        /// Two pointer-and-count pairs, rangeptr with count and dataoptionptr with count9.
        /// numRequestedMatches and minScore go by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqMatchPattern4(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.MatchingAlgorithm matchingAlgorithm, int numRequestedMatches, float minScore, System.IntPtr rangeptr, int count, System.IntPtr arg7, System.IntPtr dataoptionptr, int count9, out int numMatches);

        /// <summary>
        /// arg3 is an int and tolerance a double. shapeArrayCount returns through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqMatchShape(System.IntPtr image, System.IntPtr image1, System.IntPtr image2, int arg3, NationalInstruments.Vision.Analysis.Connectivity connectivity, double tolerance, out int shapeArrayCount);

        /// <summary>
        /// Three floats by value, then arg6 as an untyped pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMathTransform(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.MathLookupOperator mathOperator, float arg3, float arg4, float arg5, System.IntPtr arg6);

        /// <summary>
        /// Three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMax(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// Constant form, with a CVI_PixValue by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMaxConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue);

        /// <summary>
        /// measurementsArray is an enum array passed as a pointer with no length. arg3 is an
        /// untyped pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqMeasureParticles(System.IntPtr image, NationalInstruments.Vision.Analysis.ParticleMeasurementsCalibrationMode calibrationMode, NationalInstruments.Vision.Analysis.MeasurementType[] measurementsArray, System.IntPtr arg3);

        /// <summary>
        /// width and height are ints, and arg4 is an untyped pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMedianFilter(System.IntPtr image, System.IntPtr image1, int width, int height, System.IntPtr arg4);

        /// <summary>
        /// Three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMin(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// Constant form, with a CVI_PixValue by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMinConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue);

        /// <summary>
        /// Three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqModulo(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// Constant form, with a CVI_PixValue by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqModuloConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue);

        /// <summary>
        /// Overload with a plain pointer named zero for the structuring element.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMorphology(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.MorphologyMethod method, System.IntPtr zero);

        /// <summary>
        /// Overload passing the structuring element by reference in the same slot.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMorphology(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.MorphologyMethod method, ref NationalInstruments.Vision.Analysis.Internal.CVI_StructuringElement e);

        /// <summary>
        /// Point form counted by length. A Connectivity enum stands where the gray overloads take a
        /// structuring element.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMorphologyReconstruct(System.IntPtr image, System.IntPtr image1, System.IntPtr zero, NationalInstruments.Vision.Internal.CVI_PointFloat[] cviPoints, int length, NationalInstruments.Vision.Analysis.MorphologyReconstructOperation method, NationalInstruments.Vision.Analysis.Connectivity connectivity, System.IntPtr imaqRoi);

        /// <summary>
        /// image2 form, with zero and arg4 in the point and length slots.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMorphologyReconstruct(System.IntPtr image, System.IntPtr image1, System.IntPtr image2, System.IntPtr zero, int arg4, NationalInstruments.Vision.Analysis.MorphologyReconstructOperation method, NationalInstruments.Vision.Analysis.Connectivity connectivity, System.IntPtr imaqRoi);

        /// <summary>
        /// arg3 is a float by value after three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMulDiv(System.IntPtr image, System.IntPtr image1, System.IntPtr image2, float arg3);

        /// <summary>
        /// result is a ref uint, so the caller must assign it first and the native side can write
        /// through it. getCores goes as an enum by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMulticoreOptions(NationalInstruments.Vision.Analysis.Internal.CVI_MulticoreOperation getCores, ref uint result);

        /// <summary>
        /// Three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMultiply(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// Constant form, with a CVI_PixValue by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMultiplyConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue);

        /// <summary>
        /// internalThresholdData is counted by length.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqMultithreshold(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.Internal.CVI_ThresholdData[] internalThresholdData, int length);

        /// <summary>
        /// Three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqNand(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// Constant form, with a CVI_PixValue by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqNandConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue);

        /// <summary>
        /// Three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqNor(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// Constant form, with a CVI_PixValue by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqNorConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue);

        /// <summary>
        /// width, height and n are ints, and arg5 is an untyped pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqNthOrderFilter(System.IntPtr image, System.IntPtr image1, int width, int height, int n, System.IntPtr arg5);

        /// <summary>
        /// Three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqOr(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// Constant form, with a CVI_PixValue by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqOrConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue);

        /// <summary>
        /// cviCriteria is counted by length. The options go by reference, imaqRoi is a raw handle,
        /// and particles comes back through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqParticleFilter4(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.Internal.CVI_ParticleFilterCriteria2[] cviCriteria, int length, ref NationalInstruments.Vision.Analysis.Internal.CVI_ParticleFilterOptions2 cviOptions, System.IntPtr imaqRoi, out int particles);

        /// <summary>
        /// arg1 is an untyped pointer. The result is a native pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqQuantify(System.IntPtr image, System.IntPtr arg1);

        /// <summary>
        /// Same shape as imaqConcentricRake2, with a RakeDirection enum.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqRake2(System.IntPtr image, System.IntPtr roi, NationalInstruments.Vision.Analysis.RakeDirection direction, NationalInstruments.Vision.Analysis.EdgeProcess process, int stepSize, ref NationalInstruments.Vision.Analysis.Internal.CVI_EdgeOptions2 nativeOptions);

        /// <summary>
        /// type goes as BarcodeTypes, cviRoi as a raw handle, and arg3 as an int.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqReadBarcode(System.IntPtr image, NationalInstruments.Vision.Analysis.BarcodeTypes type, System.IntPtr cviRoi, int arg3);

        /// <summary>
        /// Three ref option structs after the grading-mode enum. The result is a native pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqReadDataMatrixBarcode2(System.IntPtr image, System.IntPtr cviRoi, NationalInstruments.Vision.Analysis.DataMatrixGradingMode gradingMode, ref NationalInstruments.Vision.Analysis.Internal.CVI_DataMatrixDescriptionOptions cviDataMatrixDescriptionOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_DataMatrixSizeOptions cviDataMatrixSizeOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_DataMatrixSearchOptions cviDataMatrixSearchOptions);

        /// <summary>
        /// Adds a raw pointer counted by count to the imaqReadDataMatrixBarcode2 arguments.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqReadDataMatrixBarcode3(System.IntPtr image, System.IntPtr cviRoi, NationalInstruments.Vision.Analysis.DataMatrixGradingMode gradingMode, ref NationalInstruments.Vision.Analysis.Internal.CVI_DataMatrixDescriptionOptions cviDataMatrixDescriptionOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_DataMatrixSizeOptions cviDataMatrixSizeOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_DataMatrixSearchOptions cviDataMatrixSearchOptions, System.IntPtr cviDataMatrixAdvancedOptions, int count);

        /// <summary>
        /// Adds meanLight as a ref float, which must be assigned before the call and can be written
        /// back.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqReadDataMatrixBarcode4(System.IntPtr image, System.IntPtr cviRoi, NationalInstruments.Vision.Analysis.DataMatrixGradingMode gradingMode, ref NationalInstruments.Vision.Analysis.Internal.CVI_DataMatrixDescriptionOptions cviDataMatrixDescriptionOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_DataMatrixSizeOptions cviDataMatrixSizeOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_DataMatrixSearchOptions cviDataMatrixSearchOptions, System.IntPtr cviDataMatrixAdvancedOptions, int count, ref float meanLight);

        /// <summary>
        /// lcdOptions goes by reference, the same struct type imaqFindLCDSegments takes.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqReadLCD(System.IntPtr image, System.IntPtr roi, ref NationalInstruments.Vision.Analysis.Internal.CVI_LCDOptions lcdOptions);

        /// <summary>
        /// Returns Errors directly. percentage comes back as an out double and end as an out point.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern NationalInstruments.Vision.Internal.Errors imaqReadMeter(System.IntPtr image, System.IntPtr meterArcPtr, out double percentage, out NationalInstruments.Vision.Internal.CVI_PointFloat end);

        /// <summary>
        /// reply returns through out uint.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqReadPDF417Barcode(System.IntPtr image, System.IntPtr cviRoi, NationalInstruments.Vision.Analysis.Pdf417SearchMode searchMode, out uint reply);

        /// <summary>
        /// arg2 is an int, and the three QR option structs go by reference.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqReadQRCode(System.IntPtr image, System.IntPtr currentRoi, int arg2, ref NationalInstruments.Vision.Analysis.Internal.CVI_QRCodeDescriptionOptions qrDescriptionOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_QRCodeSizeOptions qrSizeOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_QRCodeSearchOptions qrSearchOptions);

        /// <summary>
        /// cviMatches is counted by length. Two ref option structs follow, and numMatches comes
        /// back through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqRefineMatches(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.Internal.CVI_PatternMatch[] cviMatches, int length, ref NationalInstruments.Vision.Analysis.Internal.CVI_MatchPatternOptions cviOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_MatchPatternAdvancedOptions cviAdvOptions, out int numMatches);

        /// <summary>
        /// arg2 is an int by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqRejectBorder(System.IntPtr image, System.IntPtr image1, int arg2);

        /// <summary>
        /// value is marshaled as ANSI with best-fit mapping off, so unmappable characters become
        /// question marks. index is an int by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false)]
        internal static extern int imaqRelabelClassifierSample(System.IntPtr session, int index, string value);

        /// <summary>
        /// colorMode goes as an enum, and three untyped pointer slots follow.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqReplaceColorPlanes(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.ColorMode colorMode, System.IntPtr arg3, System.IntPtr arg4, System.IntPtr arg5);

        /// <summary>
        /// image2 and the ComplexPlane enum follow the two handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqReplaceComplexPlane(System.IntPtr image, System.IntPtr image1, System.IntPtr image2, NationalInstruments.Vision.ComplexPlane plane);

        /// <summary>
        /// arg0 precedes the image handle. Three ints and a by-value rectangle follow.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqResample(System.IntPtr arg0, System.IntPtr image, int newWidth, int newHeight, int arg4, NationalInstruments.Vision.Internal.CVI_Rectangle cviSelectionRect);

        /// <summary>
        /// roi is a raw handle. The result is a native pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqROIProfile(System.IntPtr image, System.IntPtr roi);

        /// <summary>
        /// arg2 is an int and arg3 an untyped pointer. roiMatchesImage comes back through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqROIToMask(System.IntPtr image, System.IntPtr roi, int arg2, System.IntPtr arg3, out int roiMatchesImage);

        /// <summary>
        /// arg2 is a float, the pixel is copied by value, method is an enum and arg5 an int.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqRotate2(System.IntPtr image, System.IntPtr image1, float arg2, NationalInstruments.Vision.Internal.CVI_PixValue cviPixel, NationalInstruments.Vision.Analysis.InterpolationMethod method, int arg5);

        /// <summary>
        /// xSubsample and ySubsample are ints, smaller is a CVI_ScalingMode, and the rectangle is
        /// copied by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqScale(System.IntPtr arg0, System.IntPtr image, int xSubsample, int ySubsample, NationalInstruments.Vision.Analysis.Internal.CVI_ScalingMode smaller, NationalInstruments.Vision.Internal.CVI_Rectangle cviRectangle);

        /// <summary>
        /// Two image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqSegmentation(System.IntPtr image, System.IntPtr image1);

        /// <summary>
        /// Overload with zero in the structuring-element slot.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqSeparation(System.IntPtr image, System.IntPtr image1, int erosions, System.IntPtr zero);

        /// <summary>
        /// Overload passing the structuring element by reference.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqSeparation(System.IntPtr image, System.IntPtr image1, int erosions, ref NationalInstruments.Vision.Analysis.Internal.CVI_StructuringElement e);

        /// <summary>
        /// Takes the colour options by reference, where imaqGetColorClassifierOptions uses out. The
        /// struct must therefore be assigned first.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqSetColorClassifierOptions(System.IntPtr session, ref NationalInstruments.Vision.Analysis.Internal.CVI_ColorOptions tempColorOptions);

        /// <summary>
        /// Set overload mirroring the first Get overload: zero in the second slot, options by
        /// reference in the third.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqSetParticleClassifierOptions2(System.IntPtr session, System.IntPtr zero, ref NationalInstruments.Vision.Analysis.Internal.CVI_ParticleClassifierOptions tempParticleClassifierOptions);

        /// <summary>
        /// Set overload mirroring the second Get overload: preprocessing options by reference in
        /// the second slot, zero in the third.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqSetParticleClassifierOptions2(System.IntPtr session, ref NationalInstruments.Vision.Analysis.Internal.CVI_ParticleClassifierPreprocessingOptions2 tempParticleClassifierPreprocessingOptions, System.IntPtr zero);

        /// <summary>
        /// arg1 and arg2 are ints, and two structs follow by reference.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqSetSimpleCalibration(System.IntPtr image, int arg1, int arg2, ref NationalInstruments.Vision.Internal.CVI_GridDescriptor grid_cvi, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem system_cvi);

        /// <summary>
        /// A single ref grid descriptor after the image handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqSetSimpleCalibration2(System.IntPtr image, ref NationalInstruments.Vision.Internal.CVI_GridDescriptor cvi_gridDescriptor);

        /// <summary>
        /// arg2 and arg3 are ints, and the pixel is copied by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqShift(System.IntPtr image, System.IntPtr image1, int arg2, int arg3, NationalInstruments.Vision.Internal.CVI_PixValue cviPixel);

        /// <summary>
        /// Overload with zero in the structuring-element slot.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqSimpleDistance(System.IntPtr image, System.IntPtr image1, System.IntPtr zero);

        /// <summary>
        /// Overload passing the structuring element by reference.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqSimpleDistance(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_StructuringElement e);

        /// <summary>
        /// nativePoints is counted by length. The options go by reference, and edgeCount comes back
        /// through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqSimpleEdge(System.IntPtr image, NationalInstruments.Vision.Internal.CVI_Point[] nativePoints, int length, ref NationalInstruments.Vision.Analysis.Internal.CVI_SimpleEdgeOptions nativeOptions, out int edgeCount);

        /// <summary>
        /// Overload with zero in the structuring-element slot, after the Connectivity, erosions and
        /// SizeToKeep arguments.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqSizeFilter(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.Connectivity connectivity, int erosions, NationalInstruments.Vision.Analysis.SizeToKeep sizeType, System.IntPtr zero);

        /// <summary>
        /// Overload passing the structuring element by reference.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqSizeFilter(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.Connectivity connectivity, int erosions, NationalInstruments.Vision.Analysis.SizeToKeep sizeType, ref NationalInstruments.Vision.Analysis.Internal.CVI_StructuringElement e);

        /// <summary>
        /// method goes as the SkeletonMethod enum.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqSkeleton(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.SkeletonMethod method);

        /// <summary>
        /// Same shape as imaqRake2, with a SpokeDirection enum.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqSpoke2(System.IntPtr image, System.IntPtr roi, NationalInstruments.Vision.Analysis.SpokeDirection direction, NationalInstruments.Vision.Analysis.EdgeProcess process, int stepSize, ref NationalInstruments.Vision.Analysis.Internal.CVI_EdgeOptions2 nativeOptions);

        /// <summary>
        /// Both option structs go by reference after the direction enum.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqStraightEdge(System.IntPtr image, System.IntPtr roi, NationalInstruments.Vision.Analysis.SearchDirection direction, ref NationalInstruments.Vision.Analysis.Internal.CVI_EdgeOptions2 nativeEdgeOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_StraightEdgeOptions nativeStraightEdgeOptions);

        /// <summary>
        /// Adds nativeOptimizedMode as an int, so a managed bool needs converting first.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqStraightEdge2(System.IntPtr image, System.IntPtr roi, NationalInstruments.Vision.Analysis.SearchDirection direction, ref NationalInstruments.Vision.Analysis.Internal.CVI_EdgeOptions2 nativeEdgeOptions, ref NationalInstruments.Vision.Analysis.Internal.CVI_StraightEdgeOptions nativeStraightEdgeOptions, int nativeOptimizedMode);

        /// <summary>
        /// Three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqSubtract(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// Constant form, with a CVI_PixValue by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqSubtractConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue);

        /// <summary>
        /// arg0 precedes the image handle. The floats and int go by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqThreshold(System.IntPtr arg0, System.IntPtr image, float arg2, float arg3, int arg4, float arg5);

        /// <summary>
        /// cvi_pixelPoints is counted by length. The result is a native pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqTransformPixelToRealWorld(System.IntPtr image, NationalInstruments.Vision.Internal.CVI_PointFloat[] cvi_pixelPoints, int length);

        /// <summary>
        /// Same shape, with the real-world points counted by length.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern System.IntPtr imaqTransformRealWorldToPixel(System.IntPtr image, NationalInstruments.Vision.Internal.CVI_PointFloat[] cvi_realWorldPoints, int length);

        /// <summary>
        /// Takes no image handle, only roi and two coordinate systems by reference.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqTransformROI2(System.IntPtr roi, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem referenceNative, ref NationalInstruments.Vision.Internal.CVI_CoordinateSystem measurementNative);

        /// <summary>
        /// Two image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqTranspose(System.IntPtr image, System.IntPtr image1);

        /// <summary>
        /// truncateMode goes as an enum and arg3 as a float.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqTruncate(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.TruncateMode truncateMode, float arg3);

        /// <summary>
        /// cviAnnulus is copied by value, and two enums follow.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqUnwrapImage(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_Annulus cviAnnulus, NationalInstruments.Vision.Analysis.RectangleOrientation orientation, NationalInstruments.Vision.Analysis.InterpolationMethod method);

        /// <summary>
        /// The view options go by reference.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqView3D(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.CVI_View3DOptions cviOptions);

        /// <summary>
        /// segmentCount returns through out int.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqWatershedTransform(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.Connectivity connectivity, out int segmentCount);

        /// <summary>
        /// Three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqXnor(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// Constant form, with a CVI_PixValue by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqXnorConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue);

        /// <summary>
        /// Three image handles.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqXor(System.IntPtr image, System.IntPtr image1, System.IntPtr image2);

        /// <summary>
        /// Constant form, with a CVI_PixValue by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqXorConstant(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Internal.CVI_PixValue cVI_PixValue);

        /// <summary>
        /// Has the (IntPtr, out int) shape of OcrRange.BoundGetter, and niocrSetAcceptanceLevel has
        /// the BoundSetter shape.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetAcceptanceLevel(System.IntPtr session, out int acceptanceLevel);

        /// <summary>
        /// out int read after the session pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetAspectRatio(System.IntPtr session, out int aspectRatio);

        /// <summary>
        /// The first parameter is named charSet, but like session it is a plain IntPtr, so the
        /// compiler cannot tell the two apart.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetAutoSplit(System.IntPtr charSet, out int val);

        /// <summary>
        /// out int, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetCharacterSpacingMinimum(System.IntPtr charSet, out int minimumSpacing);

        /// <summary>
        /// Four outputs: a ColorMode and three CVI_OCRPanelRange structs, none of which needs an
        /// initial value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetColorThresholdOptions(System.IntPtr charSet, out NationalInstruments.Vision.ColorMode mode, out NationalInstruments.Vision.Analysis.Internal.CVI_OCRPanelRange redHueInternal, out NationalInstruments.Vision.Analysis.Internal.CVI_OCRPanelRange greenSaturationInternal, out NationalInstruments.Vision.Analysis.Internal.CVI_OCRPanelRange blueLumIntenValInternal);

        /// <summary>
        /// out int, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetDarkCharacters(System.IntPtr charSet, out int val);

        /// <summary>
        /// out int, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetElementHorizontalSpacingMaximum(System.IntPtr charSet, out int i);

        /// <summary>
        /// out int, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetElementVerticalSpacingMaximum(System.IntPtr charSet, out int i);

        /// <summary>
        /// out int, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetLineSeparatorType(System.IntPtr charSet, out int val);

        /// <summary>
        /// Four outputs: the method enum, a window rectangle, a double and a ParticleType enum.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetLocalThresholdOptions(System.IntPtr charSet, out NationalInstruments.Vision.Analysis.LocalThresholdMethod method, out NationalInstruments.Vision.Analysis.Internal.CVI_OCRWindowRect windowBoundsInternal, out double devWeight, out NationalInstruments.Vision.Analysis.ParticleType darkObj);

        /// <summary>
        /// out int, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetMinPixelsForSpace(System.IntPtr charSet, out int val);

        /// <summary>
        /// out int, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetNumberOfBlocks(System.IntPtr charSet, out int val);

        /// <summary>
        /// out int, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetNumberOfErosions(System.IntPtr charSet, out int num);

        /// <summary>
        /// out int read after the session pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetNumberOfValidCharacterPositions(System.IntPtr session, out int numPositions);

        /// <summary>
        /// The value comes back directly as the OCRThresholdType enum rather than an int.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetOCRThresholdType(System.IntPtr charSet, out NationalInstruments.Vision.Analysis.OCRThresholdType val);

        /// <summary>
        /// out int, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetOptimizeForSpeed(System.IntPtr charSet, out int val);

        /// <summary>
        /// out int, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetPerformBiModalCalculation(System.IntPtr charSet, out int val);

        /// <summary>
        /// out int read after the session pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetReadResolution(System.IntPtr session, out int resolution);

        /// <summary>
        /// out int read after the session pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetReadStrategy(System.IntPtr session, out int readStrategy);

        /// <summary>
        /// out int, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetRemoveObjectsTouchingROI(System.IntPtr charSet, out int num);

        /// <summary>
        /// out int, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetShortestPathSegment(System.IntPtr charSet, out int val);

        /// <summary>
        /// substitutionChar is an out byte, a single byte rather than a two-byte .NET char.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetSubstitutionCharacter(System.IntPtr session, out byte substitutionChar);

        /// <summary>
        /// out int, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetTextLocation(System.IntPtr charSet, out int val);

        /// <summary>
        /// out int, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetThresholdMode(System.IntPtr charSet, out int val);

        /// <summary>
        /// buf is a byte array, pinned and passed as a pointer, so bytes the native side writes
        /// show up in it. No buffer length is passed, so the array must hold whatever is written.
        /// charsType comes back through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetValidCharacters(System.IntPtr session, byte[] buf, out int charsType, int index);

        /// <summary>
        /// (IntPtr, int) shape, matching OcrRange.BoundSetter.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetAcceptanceLevel(System.IntPtr session, int value);

        /// <summary>
        /// (IntPtr, int) shape, taking the session pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetAspectRatio(System.IntPtr session, int value);

        /// <summary>
        /// int by value, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetAutoSplit(System.IntPtr charSet, int arg1);

        /// <summary>
        /// int by value, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetCharacterSpacingMinimum(System.IntPtr charSet, int value);

        /// <summary>
        /// The three panel ranges go by value here, where niocrGetColorThresholdOptions returns
        /// them through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetColorThresholdOptions(System.IntPtr charSet, NationalInstruments.Vision.ColorMode mode, NationalInstruments.Vision.Analysis.Internal.CVI_OCRPanelRange redHueInternal, NationalInstruments.Vision.Analysis.Internal.CVI_OCRPanelRange greenSaturationInternal, NationalInstruments.Vision.Analysis.Internal.CVI_OCRPanelRange blueLumIntenValInternal);

        /// <summary>
        /// int by value, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetDarkCharacters(System.IntPtr charSet, int arg1);

        /// <summary>
        /// int by value, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetElementHorizontalSpacingMaximum(System.IntPtr charSet, int value);

        /// <summary>
        /// int by value, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetElementVerticalSpacingMaximum(System.IntPtr charSet, int value);

        /// <summary>
        /// int by value, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetLineSeparatorType(System.IntPtr charSet, int arg1);

        /// <summary>
        /// The window rectangle is copied by value, as are the method, the weight and the
        /// ParticleType.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetLocalThresholdOptions(System.IntPtr charSet, NationalInstruments.Vision.Analysis.LocalThresholdMethod method, NationalInstruments.Vision.Analysis.Internal.CVI_OCRWindowRect windowBoundsInternal, double devWeight, NationalInstruments.Vision.Analysis.ParticleType darkObj);

        /// <summary>
        /// int by value, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetMinPixelsForSpace(System.IntPtr charSet, int value);

        /// <summary>
        /// int by value, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetNumberOfBlocks(System.IntPtr charSet, int value);

        /// <summary>
        /// int by value, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetNumberOfErosions(System.IntPtr charSet, int value);

        /// <summary>
        /// int by value after the session pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetNumberOfValidCharacterPositions(System.IntPtr session, int arg1);

        /// <summary>
        /// Takes the OCRThresholdType enum by value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetOCRThresholdType(System.IntPtr charSet, NationalInstruments.Vision.Analysis.OCRThresholdType value);

        /// <summary>
        /// int by value, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetOptimizeForSpeed(System.IntPtr charSet, int arg1);

        /// <summary>
        /// int by value, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetPerformBiModalCalculation(System.IntPtr charSet, int arg1);

        /// <summary>
        /// int by value after the session pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetReadResolution(System.IntPtr session, int arg1);

        /// <summary>
        /// int by value after the session pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetReadStrategy(System.IntPtr session, int arg1);

        /// <summary>
        /// int by value, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetRemoveObjectsTouchingROI(System.IntPtr charSet, int arg1);

        /// <summary>
        /// int by value, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetShortestPathSegment(System.IntPtr charSet, int value);

        /// <summary>
        /// Takes a single byte, the counterpart of the out byte in niocrGetSubstitutionCharacter.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetSubstitutionCharacter(System.IntPtr session, byte arg1);

        /// <summary>
        /// int by value, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetTextLocation(System.IntPtr charSet, int arg1);

        /// <summary>
        /// int by value, with charSet as the handle.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetThresholdMode(System.IntPtr charSet, int arg1);

        /// <summary>
        /// arg1 is marshaled as ANSI with best-fit mapping off, so unmappable characters arrive as
        /// question marks. arg2 and index are ints.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false)]
        internal static extern int niocrSetValidCharacters(System.IntPtr session, string arg1, int arg2, int index);

        /// <summary>
        /// The Array1D goes by reference, so the native side works on the caller's struct in place.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int Priv_DisposeArray1DBytes(ref NationalInstruments.Vision.Internal.Array1D cvi_Class);

        /// <summary>
        /// method goes as the OutlineMethod enum, arg3 as a float and arg4 as an untyped pointer.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int Priv_EdgeFilter(System.IntPtr image, System.IntPtr image1, NationalInstruments.Vision.Analysis.OutlineMethod method, float arg3, System.IntPtr arg4);

        /// <summary>
        /// Overload passing the histogram report by reference. minimum and maximum are floats.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int Priv_Equalize(System.IntPtr image, System.IntPtr image1, ref NationalInstruments.Vision.Analysis.Internal.Priv_HistographReport cviHistogram, float minimum, float maximum, System.IntPtr arg5);

        /// <summary>
        /// Same export, with zero in place of the ref histogram report.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int Priv_Equalize(System.IntPtr image, System.IntPtr image1, System.IntPtr zero, float minimum, float maximum, System.IntPtr arg5);

        /// <summary>
        /// Both Array1D structs go by reference and must be assigned first.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int Priv_FindPointDistances(ref NationalInstruments.Vision.Internal.Array1D arrayPoints, ref NationalInstruments.Vision.Internal.Array1D arrayDistances);

        /// <summary>
        /// Overload with two plain pointers, zero and zero3, after the two ref arrays.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int Priv_GetAngles2(ref NationalInstruments.Vision.Internal.Array1D arrayPoints, ref NationalInstruments.Vision.Internal.Array1D arrayAngles, System.IntPtr zero, System.IntPtr zero3);

        /// <summary>
        /// Overload passing vertex2 by reference in the last slot.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int Priv_GetAngles2(ref NationalInstruments.Vision.Internal.Array1D arrayPoints, ref NationalInstruments.Vision.Internal.Array1D arrayAngles, System.IntPtr zero, ref NationalInstruments.Vision.Internal.CVI_PointFloat vertex2);

        /// <summary>
        /// thumbnail comes first and session second. cvi_ClassLength comes back through out, while
        /// both Array1D structs go by reference and need values, which the out result of
        /// Priv_InitArray1D can supply.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int Priv_GetClassifierSampleInfo(System.IntPtr thumbnail, System.IntPtr session, int index, out int cvi_ClassLength, ref NationalInstruments.Vision.Internal.Array1D cvi_Class, ref NationalInstruments.Vision.Internal.Array1D cvi_FeatureVector);

        /// <summary>
        /// Fills an Array1D through out, so the caller needs no prior value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int Priv_InitArray1D(out NationalInstruments.Vision.Internal.Array1D cvi_Class);

        /// <summary>
        /// arg1 and arg2 are ints, and arrayParticle comes back through out.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int Priv_Particle(System.IntPtr image, int arg1, int arg2, out NationalInstruments.Vision.Internal.Array1D arrayParticle);
    }
}
