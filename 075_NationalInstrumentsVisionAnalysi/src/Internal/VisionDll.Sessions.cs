// Written for the build: the native entry points that the analysis code hands on as delegates (the OCR ranges)
// and the ones that create the sessions, which the generated declarations in VisionDll.cs do not cover.
using System;
using System.Runtime.InteropServices;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis.Internal
{
    internal static partial class VisionDll
    {
        /// <summary>
        /// The ClassifierType enum goes across as its underlying integer, and the session comes
        /// back as a raw pointer with no status code beside it.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr imaqCreateClassifier(ClassifierType type);

        /// <summary>
        /// Takes no arguments and returns a pointer of the same IntPtr type that every niocr call
        /// below takes as its session argument.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr niocrCreateSession();

        /// <summary>
        /// Matches OcrRange.RangeGetter, so this method group fits the first OcrRange constructor,
        /// where reading either bound fetches both. Setting Minimum to 10 on a 5..200 range reads
        /// 200 here first, then writes 10..200.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetThresholdRange(IntPtr session, out int minimum, out int maximum);

        /// <summary>
        /// Matches OcrRange.RangeSetter, so both bounds are always written together. OcrRange
        /// converts its doubles with an (int) cast, which truncates, so 12.7 arrives as 12.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetThresholdRange(IntPtr session, int minimum, int maximum);

        /// <summary>
        /// Has the same (session, out min, out max) shape as niocrGetThresholdRange, so it also
        /// fits OcrRange.RangeGetter.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetThresholdLimits(IntPtr session, out int minimum, out int maximum);

        /// <summary>
        /// Has the same shape as niocrSetThresholdRange and fits OcrRange.RangeSetter in the same
        /// way.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetThresholdLimits(IntPtr session, int minimum, int maximum);

        /// <summary>
        /// Matches OcrRange.BoundGetter, so it fits the second constructor, where each bound is
        /// read by its own call.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetCharacterSizeMinimum(IntPtr session, out int value);

        /// <summary>
        /// Matches OcrRange.BoundSetter. With separate bounds, setting Minimum calls only this and
        /// never reads the maximum, so nothing on the managed side keeps minimum at or below
        /// maximum.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetCharacterSizeMinimum(IntPtr session, int value);

        /// <summary>
        /// BoundGetter shape for the upper character-size bound.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetCharacterSizeMaximum(IntPtr session, out int value);

        /// <summary>
        /// BoundSetter shape for the upper character-size bound.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetCharacterSizeMaximum(IntPtr session, int value);

        /// <summary>
        /// BoundGetter shape, passed to OcrRange alongside its setter.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetBoundingRectangleWidthMinimum(IntPtr session, out int value);

        /// <summary>
        /// BoundSetter shape, taking the truncated int value.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetBoundingRectangleWidthMinimum(IntPtr session, int value);

        /// <summary>
        /// BoundGetter shape for the upper width bound.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetBoundingRectangleWidthMaximum(IntPtr session, out int value);

        /// <summary>
        /// BoundSetter shape for the upper width bound.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetBoundingRectangleWidthMaximum(IntPtr session, int value);

        /// <summary>
        /// BoundGetter shape for the lower height bound.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetBoundingRectangleHeightMinimum(IntPtr session, out int value);

        /// <summary>
        /// BoundSetter shape for the lower height bound.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetBoundingRectangleHeightMinimum(IntPtr session, int value);

        /// <summary>
        /// BoundGetter shape for the upper height bound.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrGetBoundingRectangleHeightMaximum(IntPtr session, out int value);

        /// <summary>
        /// BoundSetter shape for the upper height bound, the last of the four bound pairs.
        /// </summary>
        [DllImport(VisionDllCommon.LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int niocrSetBoundingRectangleHeightMaximum(IntPtr session, int value);
    }
}
