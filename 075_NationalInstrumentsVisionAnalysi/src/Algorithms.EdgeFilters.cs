/*
 * Wraps native vision routines for edge detection along rake, spoke and straight-edge search
 * lines, spatial filtering (convolution, Canny, correlation, outline, low-pass, median,
 * nth-order), drawing shapes and text into images, interlace field handling and binary particle
 * cleanup. Each routine has a chain of short overloads that fill in defaults and forward to its
 * fullest overload. The fullest overload checks its arguments for null and disposal, copies
 * managed option objects into native structs with ConvertFromExternal, calls VisionDll with the
 * raw image and ROI handles, and passes the result through ThrowError. Report-returning routines
 * then turn the native pointer into a managed report, and most native calls take the destination
 * handle before the source.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.InteropServices;
using CoreInternal = NationalInstruments.Vision.Internal;
using AnalysisInternal = NationalInstruments.Vision.Analysis.Internal;

namespace NationalInstruments.Vision.Analysis
{
    public static partial class Algorithms
    {
        /// <summary>
        /// Shortest rake form: scans left to right, processes all edges, uses a step size of 5 and
        /// a default EdgeOptions, all forwarded to the full overload.
        /// </summary>
        public static RakeReport Rake(VisionImage image, Roi roi)
        {
            return Rake(image, roi, RakeDirection.LeftToRight, EdgeProcess.All, 5, new EdgeOptions());
        }

        public static RakeReport Rake(VisionImage image, Roi roi, RakeDirection direction)
        {
            return Rake(image, roi, direction, EdgeProcess.All, 5, new EdgeOptions());
        }

        public static RakeReport Rake(VisionImage image, Roi roi, RakeDirection direction, EdgeProcess process)
        {
            return Rake(image, roi, direction, process, 5, new EdgeOptions());
        }

        public static RakeReport Rake(VisionImage image, Roi roi, RakeDirection direction, EdgeProcess process, int stepSize)
        {
            return Rake(image, roi, direction, process, stepSize, new EdgeOptions());
        }

        /// <summary>
        /// Full rake overload. The arguments are checked in the order image, roi, options, so a
        /// call with both image and roi null reports "image". The options object is copied into a
        /// native CVI_EdgeOptions2 before imaqRake2 runs, and the native report pointer is then
        /// converted to a RakeReport by ConvertIntPtrToStructure with its flag set to true.
        /// </summary>
        public static RakeReport Rake(VisionImage image, Roi roi, RakeDirection direction, EdgeProcess process, int stepSize, EdgeOptions options)
        {
            // Casting to object forces a reference comparison, so any == operator that VisionImage
            // defines is bypassed and only a real null reference takes this branch.
            if ((object)image == null)
            {
                throw new ArgumentNullException("image");
            }
            // Runs only after the null test; calling ThrowIfDisposed on a null reference would
            // raise NullReferenceException instead of the ArgumentNullException callers expect.
            image.ThrowIfDisposed();
            if ((object)roi == null)
            {
                throw new ArgumentNullException("roi");
            }
            roi.ThrowIfDisposed();
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            // Starts from a zeroed struct so any field that ConvertFromExternal does not set
            // reaches the native call as zero rather than as leftover data.
            var nativeOptions = default(AnalysisInternal.CVI_EdgeOptions2);
            nativeOptions.ConvertFromExternal(options);
            // The struct is passed by ref, so the native side reads it in place; roi._roi and
            // image._image are the raw handles behind the managed wrappers.
            IntPtr reportPointer = AnalysisInternal.VisionDll.imaqRake2(image._image, roi._roi, direction, process, stepSize, ref nativeOptions);
            // ThrowError sees the returned pointer before anything reads it, so a failed call is
            // reported before marshalling starts.
            CoreInternal.Utilities.ThrowError(reportPointer);
            return CoreInternal.Utilities.ConvertIntPtrToStructure<RakeReport, AnalysisInternal.CVI_RakeReport2>(reportPointer, true);
        }

        /// <summary>
        /// Runs the same imaqRake2 call as Rake but keeps only the first-edge data. It copies the
        /// native report into a managed CVI_RakeReport2 with Marshal.PtrToStructure, builds the
        /// smaller report from FirstEdges and NumFirstEdges, and then releases the native block
        /// itself. There is no short overload, so every argument must be supplied.
        /// </summary>
        public static FirstEdgeRakeReport FirstEdgeRake(VisionImage image, Roi roi, RakeDirection direction, EdgeProcess process, int stepSize, EdgeOptions options)
        {
            if ((object)image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();
            if ((object)roi == null)
            {
                throw new ArgumentNullException("roi");
            }
            roi.ThrowIfDisposed();
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            var nativeOptions = default(AnalysisInternal.CVI_EdgeOptions2);
            nativeOptions.ConvertFromExternal(options);
            IntPtr reportPointer = AnalysisInternal.VisionDll.imaqRake2(image._image, roi._roi, direction, process, stepSize, ref nativeOptions);
            CoreInternal.Utilities.ThrowError(reportPointer);
            var nativeReport = (AnalysisInternal.CVI_RakeReport2)Marshal.PtrToStructure(reportPointer, typeof(AnalysisInternal.CVI_RakeReport2));
            // The managed report is built before imaqDispose runs, so nothing is read from the
            // native report after it has been released.
            var report = new FirstEdgeRakeReport(nativeReport.FirstEdges, nativeReport.NumFirstEdges);
            // Releases the native report here because this path marshals it by hand instead of
            // going through ConvertIntPtrToStructure.
            CoreInternal.VisionDllCommon.imaqDispose(reportPointer);
            return report;
        }

        /// <summary>
        /// Checks the ROI and converts it to a point collection with ConvertRoiToPoints, then
        /// defers to the collection overload. The image is not checked until that overload runs, so
        /// a null roi is reported before a null image.
        /// </summary>
        public static Collection<PointContour> SimpleEdge(VisionImage image, Roi points)
        {
            if ((object)points == null)
            {
                throw new ArgumentNullException("points");
            }
            points.ThrowIfDisposed();
            return SimpleEdge(image, CoreInternal.Utilities.ConvertRoiToPoints(points), new SimpleEdgeOptions());
        }

        /// <summary>
        /// Uses a default SimpleEdgeOptions; all argument checks happen in the full overload.
        /// </summary>
        public static Collection<PointContour> SimpleEdge(VisionImage image, Collection<PointContour> points)
        {
            return SimpleEdge(image, points, new SimpleEdgeOptions());
        }

        /// <summary>
        /// Same ROI-to-points path as the two-argument ROI form, but with caller-supplied options.
        /// A null options value is only detected after the ROI has been converted.
        /// </summary>
        public static Collection<PointContour> SimpleEdge(VisionImage image, Roi points, SimpleEdgeOptions options)
        {
            if ((object)points == null)
            {
                throw new ArgumentNullException("points");
            }
            points.ThrowIfDisposed();
            return SimpleEdge(image, CoreInternal.Utilities.ConvertRoiToPoints(points), options);
        }

        /// <summary>
        /// Full simple-edge overload. The managed points are copied into a CVI_Point array, and its
        /// length becomes the point count passed to imaqSimpleEdge. The native side reports how
        /// many edges it found through edgeCount. The result pointer is read as that many
        /// CVI_PointFloat entries, so the input points go across as CVI_Point while the edges come
        /// back as float points.
        /// </summary>
        public static Collection<PointContour> SimpleEdge(VisionImage image, Collection<PointContour> points, SimpleEdgeOptions options)
        {
            if ((object)image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();
            // This points argument is a plain collection, so an ordinary null test is used instead
            // of the object cast applied to image and ROI wrappers.
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            CoreInternal.CVI_Point[] nativePoints = CoreInternal.Utilities.ConvertCollectionToArray<PointContour, CoreInternal.CVI_Point>(points);
            var nativeOptions = default(AnalysisInternal.CVI_SimpleEdgeOptions);
            nativeOptions.ConvertFromExternal(options);
            // Filled by the native call; it sets how many entries are read back from edgesPointer.
            int edgeCount;
            IntPtr edgesPointer = AnalysisInternal.VisionDll.imaqSimpleEdge(image._image, nativePoints, nativePoints.Length, ref nativeOptions, out edgeCount);
            CoreInternal.Utilities.ThrowError(edgesPointer);
            // The count read back comes from edgeCount, not from the number of input points. An
            // empty result gives a count of 0 rather than a null collection, unless ThrowError has
            // already raised an error.
            return CoreInternal.Utilities.ConvertIntPtrToCollection<PointContour, CoreInternal.CVI_PointFloat>(edgesPointer, edgeCount, true);
        }

        /// <summary>
        /// Spoke defaults differ from Rake only in direction: the search runs outside to inside,
        /// still with all edges, step size 5 and a default EdgeOptions.
        /// </summary>
        public static SpokeReport Spoke(VisionImage image, Roi roi)
        {
            return Spoke(image, roi, SpokeDirection.OutsideToInside, EdgeProcess.All, 5, new EdgeOptions());
        }

        public static SpokeReport Spoke(VisionImage image, Roi roi, SpokeDirection direction)
        {
            return Spoke(image, roi, direction, EdgeProcess.All, 5, new EdgeOptions());
        }

        public static SpokeReport Spoke(VisionImage image, Roi roi, SpokeDirection direction, EdgeProcess process)
        {
            return Spoke(image, roi, direction, process, 5, new EdgeOptions());
        }

        public static SpokeReport Spoke(VisionImage image, Roi roi, SpokeDirection direction, EdgeProcess process, int stepSize)
        {
            return Spoke(image, roi, direction, process, stepSize, new EdgeOptions());
        }

        /// <summary>
        /// Full spoke overload. Validation and option conversion match Rake, but imaqSpoke2 is
        /// called and the pointer is converted through CVI_SpokeReport2 into a SpokeReport.
        /// </summary>
        public static SpokeReport Spoke(VisionImage image, Roi roi, SpokeDirection direction, EdgeProcess process, int stepSize, EdgeOptions options)
        {
            if ((object)image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();
            if ((object)roi == null)
            {
                throw new ArgumentNullException("roi");
            }
            roi.ThrowIfDisposed();
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            var nativeOptions = default(AnalysisInternal.CVI_EdgeOptions2);
            nativeOptions.ConvertFromExternal(options);
            IntPtr reportPointer = AnalysisInternal.VisionDll.imaqSpoke2(image._image, roi._roi, direction, process, stepSize, ref nativeOptions);
            CoreInternal.Utilities.ThrowError(reportPointer);
            return CoreInternal.Utilities.ConvertIntPtrToStructure<SpokeReport, AnalysisInternal.CVI_SpokeReport2>(reportPointer, true);
        }

        /// <summary>
        /// Spoke counterpart of FirstEdgeRake. It returns a FirstEdgeRakeReport, because only the
        /// FirstEdges and NumFirstEdges fields are kept from the spoke report. Those fields are
        /// marshalled from a CVI_SpokeReport2 here instead of a rake report.
        /// </summary>
        public static FirstEdgeRakeReport FirstEdgeSpoke(VisionImage image, Roi roi, SpokeDirection direction, EdgeProcess process, int stepSize, EdgeOptions options)
        {
            if ((object)image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();
            if ((object)roi == null)
            {
                throw new ArgumentNullException("roi");
            }
            roi.ThrowIfDisposed();
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            var nativeOptions = default(AnalysisInternal.CVI_EdgeOptions2);
            nativeOptions.ConvertFromExternal(options);
            IntPtr reportPointer = AnalysisInternal.VisionDll.imaqSpoke2(image._image, roi._roi, direction, process, stepSize, ref nativeOptions);
            CoreInternal.Utilities.ThrowError(reportPointer);
            // PtrToStructure copies the struct's fields into managed memory, but the native block
            // stays allocated until the imaqDispose call two lines below.
            var nativeReport = (AnalysisInternal.CVI_SpokeReport2)Marshal.PtrToStructure(reportPointer, typeof(AnalysisInternal.CVI_SpokeReport2));
            var report = new FirstEdgeRakeReport(nativeReport.FirstEdges, nativeReport.NumFirstEdges);
            CoreInternal.VisionDllCommon.imaqDispose(reportPointer);
            return report;
        }

        /// <summary>
        /// Default straight-edge search: left to right, with default EdgeOptions and
        /// StraightEdgeOptions.
        /// </summary>
        public static StraightEdgeReport StraightEdge(VisionImage image, Roi roi)
        {
            return StraightEdge(image, roi, SearchDirection.LeftToRight, new EdgeOptions(), new StraightEdgeOptions());
        }

        public static StraightEdgeReport StraightEdge(VisionImage image, Roi roi, SearchDirection direction)
        {
            return StraightEdge(image, roi, direction, new EdgeOptions(), new StraightEdgeOptions());
        }

        public static StraightEdgeReport StraightEdge(VisionImage image, Roi roi, SearchDirection direction, EdgeOptions edgeOptions)
        {
            return StraightEdge(image, roi, direction, edgeOptions, new StraightEdgeOptions());
        }

        /// <summary>
        /// Needs two option objects. Each is null-checked, in the order edgeOptions then
        /// straightEdgeOptions, and each is converted into its own native struct. Both structs go
        /// to imaqStraightEdge by ref, and the pointer it returns is converted into a
        /// StraightEdgeReport through CVI_StraightEdgeReport2.
        /// </summary>
        public static StraightEdgeReport StraightEdge(VisionImage image, Roi roi, SearchDirection direction, EdgeOptions edgeOptions, StraightEdgeOptions straightEdgeOptions)
        {
            if ((object)image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();
            if ((object)roi == null)
            {
                throw new ArgumentNullException("roi");
            }
            roi.ThrowIfDisposed();
            if (edgeOptions == null)
            {
                throw new ArgumentNullException("edgeOptions");
            }
            if (straightEdgeOptions == null)
            {
                throw new ArgumentNullException("straightEdgeOptions");
            }

            var nativeEdgeOptions = default(AnalysisInternal.CVI_EdgeOptions2);
            nativeEdgeOptions.ConvertFromExternal(edgeOptions);
            var nativeStraightEdgeOptions = default(AnalysisInternal.CVI_StraightEdgeOptions);
            nativeStraightEdgeOptions.ConvertFromExternal(straightEdgeOptions);
            IntPtr reportPointer = AnalysisInternal.VisionDll.imaqStraightEdge(image._image, roi._roi, direction, ref nativeEdgeOptions, ref nativeStraightEdgeOptions);
            CoreInternal.Utilities.ThrowError(reportPointer);
            return CoreInternal.Utilities.ConvertIntPtrToStructure<StraightEdgeReport, AnalysisInternal.CVI_StraightEdgeReport2>(reportPointer, true);
        }

        /// <summary>
        /// The StraightEdge2 overloads forward one step at a time, each adding one default.
        /// Direction defaults to LeftToRight, options to new instances and optimizedMode to true,
        /// and each default is set in exactly one place.
        /// </summary>
        public static StraightEdgeReport StraightEdge2(VisionImage image, Roi roi)
        {
            return StraightEdge2(image, roi, SearchDirection.LeftToRight);
        }

        public static StraightEdgeReport StraightEdge2(VisionImage image, Roi roi, SearchDirection direction)
        {
            return StraightEdge2(image, roi, direction, new EdgeOptions());
        }

        public static StraightEdgeReport StraightEdge2(VisionImage image, Roi roi, SearchDirection direction, EdgeOptions edgeOptions)
        {
            return StraightEdge2(image, roi, direction, edgeOptions, new StraightEdgeOptions());
        }

        public static StraightEdgeReport StraightEdge2(VisionImage image, Roi roi, SearchDirection direction, EdgeOptions edgeOptions, StraightEdgeOptions straightEdgeOptions)
        {
            return StraightEdge2(image, roi, direction, edgeOptions, straightEdgeOptions, true);
        }

        /// <summary>
        /// Same checks and conversions as StraightEdge, plus the optimizedMode flag, and it calls
        /// imaqStraightEdge2. The report is converted through the same CVI_StraightEdgeReport2
        /// layout, so both entry points return the same managed report type.
        /// </summary>
        public static StraightEdgeReport StraightEdge2(VisionImage image, Roi roi, SearchDirection direction, EdgeOptions edgeOptions, StraightEdgeOptions straightEdgeOptions, bool optimizedMode)
        {
            if ((object)image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();
            if ((object)roi == null)
            {
                throw new ArgumentNullException("roi");
            }
            roi.ThrowIfDisposed();
            if (edgeOptions == null)
            {
                throw new ArgumentNullException("edgeOptions");
            }
            if (straightEdgeOptions == null)
            {
                throw new ArgumentNullException("straightEdgeOptions");
            }

            // The native routine takes the flag as an int, so true becomes 1 and false becomes 0.
            int nativeOptimizedMode = optimizedMode ? 1 : 0;
            var nativeEdgeOptions = default(AnalysisInternal.CVI_EdgeOptions2);
            nativeEdgeOptions.ConvertFromExternal(edgeOptions);
            var nativeStraightEdgeOptions = default(AnalysisInternal.CVI_StraightEdgeOptions);
            nativeStraightEdgeOptions.ConvertFromExternal(straightEdgeOptions);
            IntPtr reportPointer = AnalysisInternal.VisionDll.imaqStraightEdge2(image._image, roi._roi, direction, ref nativeEdgeOptions, ref nativeStraightEdgeOptions, nativeOptimizedMode);
            CoreInternal.Utilities.ThrowError(reportPointer);
            return CoreInternal.Utilities.ConvertIntPtrToStructure<StraightEdgeReport, AnalysisInternal.CVI_StraightEdgeReport2>(reportPointer, true);
        }

        /// <summary>
        /// Convolves with no mask by forwarding null, which the full overload accepts.
        /// </summary>
        public static void Convolute(VisionImage source, VisionImage destination, Kernel kernel)
        {
            Convolute(source, destination, kernel, null);
        }

        /// <summary>
        /// Full convolution overload. The kernel is passed as its entries together with height,
        /// width and divider. The divider is narrowed to float, and the rounding mode is always
        /// CVI_RoundingMode.Optimize, with no way to change it here.
        /// </summary>
        public static void Convolute(VisionImage source, VisionImage destination, Kernel kernel, VisionImage mask)
        {
            if ((object)source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if ((object)destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            if (kernel == null)
            {
                throw new ArgumentNullException("kernel");
            }
            // The mask is optional: null passes this check, and only a non-null mask that has been
            // disposed is rejected.
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            // Height goes before width in this argument list. The mask goes through
            // VisionImage.GetIntPtr because it may be null, while source and destination are known
            // non-null and use _image directly.
            CoreInternal.Utilities.ThrowError(AnalysisInternal.VisionDll.imaqConvolve2(
                destination._image,
                source._image,
                kernel.GetInternalEntries(),
                kernel.Height,
                kernel.Width,
                (float)kernel.Divider,
                VisionImage.GetIntPtr(mask),
                AnalysisInternal.CVI_RoundingMode.Optimize));
        }

        /// <summary>
        /// Runs the Canny filter with a default CannyOptions instance.
        /// </summary>
        public static void CannyEdgeFilter(VisionImage source, VisionImage destination)
        {
            CannyEdgeFilter(source, destination, new CannyOptions());
        }

        /// <summary>
        /// Copies the Canny options into a native struct and calls imaqCannyEdgeFilter, passing the
        /// destination handle ahead of the source.
        /// </summary>
        public static void CannyEdgeFilter(VisionImage source, VisionImage destination, CannyOptions options)
        {
            if ((object)source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if ((object)destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            var nativeOptions = default(AnalysisInternal.CVI_CannyOptions);
            nativeOptions.ConvertFromExternal(options);
            CoreInternal.Utilities.ThrowError(AnalysisInternal.VisionDll.imaqCannyEdgeFilter(destination._image, source._image, ref nativeOptions));
        }

        /// <summary>
        /// Correlates over RectangleContour.None, which is forwarded as the search rectangle in
        /// place of a caller-supplied one.
        /// </summary>
        public static void Correlate(VisionImage source, VisionImage template, VisionImage destination)
        {
            Correlate(source, template, destination, RectangleContour.None);
        }

        /// <summary>
        /// Rejects a disposed ROI, then converts it to a RectangleContour with
        /// ConvertRoiToRectangle and forwards. A null ROI is not rejected at this point; it goes
        /// straight to the conversion.
        /// </summary>
        public static void Correlate(VisionImage source, VisionImage template, VisionImage destination, Roi rectangle)
        {
            Roi.ThrowIfNonNullAndDisposed(rectangle);
            Correlate(source, template, destination, CoreInternal.Utilities.ConvertRoiToRectangle(rectangle));
        }

        /// <summary>
        /// Full correlation overload. It checks source, template, destination and rectangle in that
        /// order, copies the rectangle into a CVI_Rectangle, and passes that struct by value. The
        /// native argument order is destination, source, template.
        /// </summary>
        public static void Correlate(VisionImage source, VisionImage template, VisionImage destination, RectangleContour rectangle)
        {
            if ((object)source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if ((object)template == null)
            {
                throw new ArgumentNullException("template");
            }
            template.ThrowIfDisposed();
            if ((object)destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            if ((object)rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }

            var nativeRectangle = default(CoreInternal.CVI_Rectangle);
            nativeRectangle.ConvertFromExternal(rectangle);
            CoreInternal.Utilities.ThrowError(AnalysisInternal.VisionDll.imaqCorrelate(destination._image, source._image, template._image, nativeRectangle));
        }

        /// <summary>
        /// Defaults to the Difference outline method with a threshold of 0 and no mask.
        /// </summary>
        public static void EdgeFilter(VisionImage source, VisionImage destination)
        {
            EdgeFilter(source, destination, OutlineMethod.Difference, 0d, null);
        }

        public static void EdgeFilter(VisionImage source, VisionImage destination, OutlineMethod method)
        {
            EdgeFilter(source, destination, method, 0d, null);
        }

        public static void EdgeFilter(VisionImage source, VisionImage destination, OutlineMethod method, double threshold)
        {
            EdgeFilter(source, destination, method, threshold, null);
        }

        /// <summary>
        /// Takes no options object, so only the two images are required; the mask may be null. The
        /// threshold is narrowed from double to float, so a value such as 0.1 reaches the native
        /// side as the nearest float. The native entry point is Priv_EdgeFilter.
        /// </summary>
        public static void EdgeFilter(VisionImage source, VisionImage destination, OutlineMethod method, double threshold, VisionImage mask)
        {
            if ((object)source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if ((object)destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            CoreInternal.Utilities.ThrowError(AnalysisInternal.VisionDll.Priv_EdgeFilter(destination._image, source._image, method, (float)threshold, VisionImage.GetIntPtr(mask)));
        }

        /// <summary>
        /// Low-pass with default LowPassOptions and no mask.
        /// </summary>
        public static void LowPass(VisionImage source, VisionImage destination)
        {
            LowPass(source, destination, new LowPassOptions(), null);
        }

        public static void LowPass(VisionImage source, VisionImage destination, LowPassOptions options)
        {
            LowPass(source, destination, options, null);
        }

        /// <summary>
        /// The options object is not converted to a struct here. Its Width, Height and Tolerance
        /// are passed as separate arguments, with Tolerance narrowed to float. options is checked
        /// for null before the mask, so a null options is reported even when the mask is also bad.
        /// </summary>
        public static void LowPass(VisionImage source, VisionImage destination, LowPassOptions options, VisionImage mask)
        {
            if ((object)source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if ((object)destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            CoreInternal.Utilities.ThrowError(AnalysisInternal.VisionDll.imaqLowPass(destination._image, source._image, options.Width, options.Height, (float)options.Tolerance, VisionImage.GetIntPtr(mask)));
        }

        /// <summary>
        /// The default median window is 3 by 3, with no mask.
        /// </summary>
        public static void MedianFilter(VisionImage source, VisionImage destination)
        {
            MedianFilter(source, destination, 3, 3, null);
        }

        public static void MedianFilter(VisionImage source, VisionImage destination, int width, int height)
        {
            MedianFilter(source, destination, width, height, null);
        }

        /// <summary>
        /// Width and height are passed to imaqMedianFilter unchecked. Any range limits, such as a
        /// window larger than the image, are enforced only by the native call and show up through
        /// ThrowError.
        /// </summary>
        public static void MedianFilter(VisionImage source, VisionImage destination, int width, int height, VisionImage mask)
        {
            if ((object)source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if ((object)destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            CoreInternal.Utilities.ThrowError(AnalysisInternal.VisionDll.imaqMedianFilter(destination._image, source._image, width, height, VisionImage.GetIntPtr(mask)));
        }

        /// <summary>
        /// Defaults are a 3 by 3 window, which holds 9 pixels, with n set to 4 and no mask.
        /// </summary>
        public static void NthOrder(VisionImage source, VisionImage destination)
        {
            NthOrder(source, destination, 3, 3, 4, null);
        }

        public static void NthOrder(VisionImage source, VisionImage destination, int width, int height)
        {
            NthOrder(source, destination, width, height, 4, null);
        }

        public static void NthOrder(VisionImage source, VisionImage destination, int width, int height, int n)
        {
            NthOrder(source, destination, width, height, n, null);
        }

        /// <summary>
        /// Forwards width, height and n unchecked to imaqNthOrderFilter. As with the median filter,
        /// an out-of-range n or window is caught only by the native call.
        /// </summary>
        public static void NthOrder(VisionImage source, VisionImage destination, int width, int height, int n, VisionImage mask)
        {
            if ((object)source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if ((object)destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            CoreInternal.Utilities.ThrowError(AnalysisInternal.VisionDll.imaqNthOrderFilter(destination._image, source._image, width, height, n, VisionImage.GetIntPtr(mask)));
        }

        /// <summary>
        /// When source is null, the fill value cannot be taken from source.Type. A PixelValue of 0
        /// is built instead, and the call is forwarded anyway so that the full overload raises the
        /// ArgumentNullException for "source".
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void DrawLine(VisionImage source, VisionImage destination, LineContour line, DrawingMode mode)
        {
            if ((object)source == null)
            {
                DrawLine(source, destination, line, mode, new PixelValue(0f));
                return;
            }
            // The default draw value is a PixelValue created from the source image's pixel type.
            DrawLine(source, destination, line, mode, new PixelValue(source.Type));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void DrawLine(VisionImage source, VisionImage destination, LineContour line, DrawingMode mode, PixelValue drawValue)
        {
            if ((object)source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if ((object)destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            if ((object)line == null)
            {
                throw new ArgumentNullException("line");
            }

            var start = default(CoreInternal.CVI_Point);
            start.ConvertFromExternal(line.Start);
            var end = default(CoreInternal.CVI_Point);
            end.ConvertFromExternal(line.End);
            // Needs source to be non-null, which is why the checks above come first; the
            // fill-value conversion depends on source.Type.
            float nativeValue = CoreInternal.Utilities.ConvertPixelValueToFloat(drawValue, source.Type);
            CoreInternal.Utilities.ThrowError(AnalysisInternal.VisionDll.imaqDrawLineOnImage(VisionImage.GetIntPtr(destination), source._image, (int)mode, start, end, nativeValue));
        }

        /// <summary>
        /// Uses the same null-source fallback as DrawLine, so a null source still ends in the full
        /// overload's ArgumentNullException instead of failing on source.Type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void DrawOval(VisionImage source, VisionImage destination, OvalContour oval, DrawingMode mode)
        {
            if ((object)source == null)
            {
                DrawOval(source, destination, oval, mode, new PixelValue(0f));
                return;
            }
            DrawOval(source, destination, oval, mode, new PixelValue(source.Type));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void DrawOval(VisionImage source, VisionImage destination, OvalContour oval, DrawingMode mode, PixelValue drawValue)
        {
            if ((object)source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if ((object)destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            if ((object)oval == null)
            {
                throw new ArgumentNullException("oval");
            }

            var boundingRectangle = default(CoreInternal.CVI_Rectangle);
            boundingRectangle.ConvertFromExternal(oval);
            float nativeValue = CoreInternal.Utilities.ConvertPixelValueToFloat(drawValue, source.Type);
            CoreInternal.Utilities.ThrowError(AnalysisInternal.VisionDll.imaqDrawShapeOnImage(VisionImage.GetIntPtr(destination), source._image, boundingRectangle, (int)mode, CoreInternal.CVI_ShapeMode.Oval, nativeValue));
        }

        /// <summary>
        /// Uses the same default fill-value rule as DrawLine and DrawOval.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void DrawRectangle(VisionImage source, VisionImage destination, RectangleContour rectangle, DrawingMode mode)
        {
            if ((object)source == null)
            {
                DrawRectangle(source, destination, rectangle, mode, new PixelValue(0f));
                return;
            }
            DrawRectangle(source, destination, rectangle, mode, new PixelValue(source.Type));
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void DrawRectangle(VisionImage source, VisionImage destination, RectangleContour rectangle, DrawingMode mode, PixelValue drawValue)
        {
            if ((object)source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if ((object)destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            if ((object)rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }

            var nativeRectangle = default(CoreInternal.CVI_Rectangle);
            nativeRectangle.ConvertFromExternal(rectangle);
            float nativeValue = CoreInternal.Utilities.ConvertPixelValueToFloat(drawValue, source.Type);
            CoreInternal.Utilities.ThrowError(AnalysisInternal.VisionDll.imaqDrawShapeOnImage(VisionImage.GetIntPtr(destination), source._image, nativeRectangle, (int)mode, CoreInternal.CVI_ShapeMode.Rectangle, nativeValue));
        }

        /// <summary>
        /// Draws text with a default DrawTextOptions; the bool result is passed through from the
        /// full overload.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool DrawText(VisionImage source, VisionImage destination, PointContour point, string text)
        {
            return DrawText(source, destination, point, text, new DrawTextOptions());
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static bool DrawText(VisionImage source, VisionImage destination, PointContour point, string text, DrawTextOptions options)
        {
            if ((object)source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if ((object)destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            if ((object)point == null)
            {
                throw new ArgumentNullException("point");
            }
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            var nativeOptions = default(AnalysisInternal.CVI_DrawTextOptions);
            nativeOptions.ConvertFromExternal(options);
            var nativePoint = default(CoreInternal.CVI_Point);
            nativePoint.ConvertFromExternal(point);
            int fontNameUsed;
            // Unlike the other Draw methods, destination is passed as _image rather than through
            // GetIntPtr; it has already been checked for null above.
            CoreInternal.Utilities.ThrowError(AnalysisInternal.VisionDll.imaqDrawTextOnImage(destination._image, source._image, nativePoint, text, ref nativeOptions, out fontNameUsed));
            return fontNameUsed != 0;
        }

        /// <summary>
        /// All three images are required. The native call takes the destination first, then the odd
        /// and even fields.
        /// </summary>
        public static void InterlaceCombine(VisionImage sourceOdd, VisionImage sourceEven, VisionImage destination)
        {
            if ((object)sourceOdd == null)
            {
                throw new ArgumentNullException("sourceOdd");
            }
            sourceOdd.ThrowIfDisposed();
            if ((object)sourceEven == null)
            {
                throw new ArgumentNullException("sourceEven");
            }
            sourceEven.ThrowIfDisposed();
            if ((object)destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();

            CoreInternal.Utilities.ThrowError(AnalysisInternal.VisionDll.imaqInterlaceCombine(destination._image, sourceOdd._image, sourceEven._image));
        }

        /// <summary>
        /// Only the source is required. Either field destination may be null, and each goes through
        /// GetIntPtr so the native call can receive an empty handle for a field that is not wanted.
        /// Here the source handle comes first, ahead of the destinations.
        /// </summary>
        public static void InterlaceSeparate(VisionImage source, VisionImage destinationOdd, VisionImage destinationEven)
        {
            if ((object)source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            VisionImage.ThrowIfNonNullAndDisposed(destinationOdd);
            VisionImage.ThrowIfNonNullAndDisposed(destinationEven);

            CoreInternal.Utilities.ThrowError(AnalysisInternal.VisionDll.imaqInterlaceSeparate(source._image, VisionImage.GetIntPtr(destinationOdd), VisionImage.GetIntPtr(destinationEven)));
        }

        /// <summary>
        /// Defaults to Connectivity8 when deciding which particles touch the border.
        /// </summary>
        public static void RejectBorder(VisionImage source, VisionImage destination)
        {
            RejectBorder(source, destination, Connectivity.Connectivity8);
        }

        public static void RejectBorder(VisionImage source, VisionImage destination, Connectivity connectivity)
        {
            if ((object)source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if ((object)destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();

            // The connectivity enum is passed as an int here, while FillHoles passes the enum
            // value itself.
            CoreInternal.Utilities.ThrowError(AnalysisInternal.VisionDll.imaqRejectBorder(destination._image, source._image, (int)connectivity));
        }

        /// <summary>
        /// Defaults to Connectivity8.
        /// </summary>
        public static void FillHoles(VisionImage source, VisionImage destination)
        {
            FillHoles(source, destination, Connectivity.Connectivity8);
        }

        public static void FillHoles(VisionImage source, VisionImage destination, Connectivity connectivity)
        {
            if ((object)source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if ((object)destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();

            CoreInternal.Utilities.ThrowError(AnalysisInternal.VisionDll.imaqFillHoles(destination._image, source._image, connectivity));
        }

        /// <summary>
        /// The defaults are 2 erosions, keeping large particles, with Connectivity8.
        /// </summary>
        public static void RemoveParticle(VisionImage source, VisionImage destination)
        {
            // The cast on null picks the overload whose sixth parameter is a StructuringElement. A
            // bare null could match more than one overload and make the call ambiguous.
            RemoveParticle(source, destination, 2, SizeToKeep.KeepLarge, Connectivity.Connectivity8, (StructuringElement)null);
        }

        public static void RemoveParticle(VisionImage source, VisionImage destination, int erosions)
        {
            RemoveParticle(source, destination, erosions, SizeToKeep.KeepLarge, Connectivity.Connectivity8, (StructuringElement)null);
        }

        public static void RemoveParticle(VisionImage source, VisionImage destination, int erosions, SizeToKeep sizeType)
        {
            RemoveParticle(source, destination, erosions, sizeType, Connectivity.Connectivity8, (StructuringElement)null);
        }

        /// <summary>
        /// Supplies only the structuring element, as a typed null, and forwards everything else
        /// unchanged.
        /// </summary>
        public static void RemoveParticle(VisionImage source, VisionImage destination, int erosions, SizeToKeep sizeType, Connectivity connectivity)
        {
            RemoveParticle(source, destination, erosions, sizeType, connectivity, (StructuringElement)null);
        }
    }
}
