// Written for the build: the entry points of the native image library that this assembly calls. The library is
// not part of the tree and is not rebuilt: the calls stay DllImport, and where it is missing a call raises
// DllNotFoundException. The tree names no file for it, so the name is the one of the class that wraps it.
// A call that fails returns 0 (or a null pointer) and leaves its code for imaqGetLastError.
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Vision.Internal
{
    internal static class VisionDllCommon
    {
        internal const string LibraryName = "VisionDll";

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGetLastError();

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqDispose(IntPtr obj);

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr imaqCreateImage(ImageType type, int borderSize);

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGetImageType(IntPtr image, out ImageType type);

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGetImageSize(IntPtr image, out int width, out int height);

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqCast(IntPtr dest, IntPtr source, ImageType type, float[] lookup, int shift);

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqDuplicate(IntPtr dest, IntPtr source);

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, BestFitMapping = false)]
        internal static extern int imaqGetFileInfo(string fileName, out int calibrationUnit, out float calibrationX,
            out float calibrationY, out int width, out int height, out int imageType);

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr imaqCreateROI();

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqAddPointContour(IntPtr roi, CVI_Point point);

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqAddLineContour(IntPtr roi, CVI_Point start, CVI_Point end);

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqAddRectContour(IntPtr roi, CVI_Rectangle rect);

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqAddOvalContour(IntPtr roi, CVI_Rectangle boundingBox);

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqAddAnnulusContour(IntPtr roi, CVI_Annulus annulus);

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqAddClosedContour(IntPtr roi, CVI_Point[] points, int numPoints);

        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern int imaqGetContourCount(IntPtr roi);

        /// <summary>Returns the description of the contour at the index (a CVI_ContourInfo), freed with imaqDispose.</summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr imaqGetContourInfo(IntPtr roi, int index);
    }
}
