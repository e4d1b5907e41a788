// Written for the build: the native structures whose uses the generated declarations in NativeStructures.cs do
// not cover (a conversion from two inputs, a structure that holds the addresses of two others, a structure whose
// fields a native call writes through out parameters, a second kind of options that one structure takes).
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using NationalInstruments.Vision;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis.Internal
{
    /// <summary>A histogram as the equalization takes it; the counts stay in the caller's native array.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Priv_HistographReport
    {
        public IntPtr histogram;
        public int histogramCount;
        public double minimum;
        public double maximum;
        public double start;
        public double width;
        public double mean;
        public double standardDeviation;
        public int pixelCount;

        public void ConvertFromExternal(HistogramReport report, Array1D histogramArray)
        {
            histogram = histogramArray.Ptr;
            histogramCount = histogramArray.Size;
            minimum = report.Minimum;
            maximum = report.Maximum;
            start = report.Start;
            width = report.Width;
            mean = report.Mean;
            standardDeviation = report.StandardDeviation;
            pixelCount = report.PixelCount;
        }
    }

    /// <summary>Pairs of pixel and real-world points, in two native arrays of the same length.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_CalibrationPoints
    {
        public IntPtr pixelCoordinates;
        public int numPixelCoordinates;
        public IntPtr realWorldCoordinates;
        public int numRealWorldCoordinates;

        public void ConvertFromExternal(Collection<PointContour> pixels, Collection<PointContour> realWorld)
        {
            pixelCoordinates = Utilities.ConvertCollectionToIntPtr<PointContour, CVI_PointFloat>(pixels);
            numPixelCoordinates = pixels.Count;
            realWorldCoordinates = Utilities.ConvertCollectionToIntPtr<PointContour, CVI_PointFloat>(realWorld);
            numRealWorldCoordinates = realWorld.Count;
        }

        public void Dispose()
        {
            if (pixelCoordinates != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(pixelCoordinates);
                pixelCoordinates = IntPtr.Zero;
            }
            if (realWorldCoordinates != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(realWorldCoordinates);
                realWorldCoordinates = IntPtr.Zero;
            }
        }
    }

    /// <summary>The advanced learning options: the addresses of the shift and rotation options.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct CVI_LearnPatternAdvancedOptions
    {
        public CVI_LearnPatternAdvancedShiftOptions* shiftOptions;
        public CVI_LearnPatternAdvancedRotationOptions* rotationOptions;

        public CVI_LearnPatternAdvancedOptions(CVI_LearnPatternAdvancedShiftOptions* shift, CVI_LearnPatternAdvancedRotationOptions* rotation)
        {
            shiftOptions = shift;
            rotationOptions = rotation;
        }
    }

    /// <summary>The template information that the native call writes field by field.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_PatternMatchTemplateInfo
    {
        public CVI_PyramidInfo pyramidInfo;
        public CVI_MatchOffsetInfo matchOffSetInfo;

        public PatternMatchTemplateInfo ConvertToExternal()
        {
            PatternMatchTemplateInfo result = new PatternMatchTemplateInfo();
            result.PyramidMatchInfo = pyramidInfo.ConvertToExternal();
            result.MatchOffsetInfo = matchOffSetInfo.ConvertToExternal();
            return result;
        }
    }

    internal partial struct CVI_MatchGeometricPatternOptions
    {
        // The edge-based options fill the same fields; their advanced options go to the native call on their own.
        public void ConvertFromExternal(MatchGeometricPatternEdgeBasedOptions external)
        {
            if (external.RotationAngleRanges != null)
            {
                rotationAngleRanges = Utilities.ConvertCollectionToIntPtr<Range, CVI_RangeDouble>(external.RotationAngleRanges);
                rotationAngleRangesCount = external.RotationAngleRanges.Count;
            }
            if (external.ScaleRange != null)
            {
                scaleRange.ConvertFromExternal(external.ScaleRange);
            }
            if (external.OcclusionRange != null)
            {
                occlusionRange.ConvertFromExternal(external.OcclusionRange);
            }
            minimumMatchScore = external.MinimumMatchScore;
            numberOfMatchesRequested = external.NumberOfMatchesRequested;
            subpixelAccuracy = external.SubpixelAccuracy ? 1 : 0;
            mode = external.Mode;
        }
    }

    internal static partial class VisionDll
    {
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGetTemplateInformation(IntPtr template, IntPtr mask, MatchingAlgorithm matchingAlgorithm,
            out CVI_PyramidInfo pyramidInfo, out CVI_MatchOffsetInfo matchOffsetInfo);
    }
}
