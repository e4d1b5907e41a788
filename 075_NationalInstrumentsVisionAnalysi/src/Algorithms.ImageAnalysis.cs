/*
 * Wraps native VisionDll image-analysis routines as static methods: Data Matrix grading, shape
 * matching, centroid, histogram and profile measurements, curve extraction, thresholding,
 * magic-wand selection, frequency-domain operations, color and complex plane access, LCD reading,
 * and ROI/mask conversion. For each operation, the shorter overloads only fill in default
 * arguments and forward to one full overload, and that full overload does all the checking. Each
 * full overload rejects null required arguments and disposed images or ROIs. It then copies
 * managed options, points and shapes into CVI_ interop structures, calls the native function, and
 * hands the returned status code or pointer to Utilities.ThrowError. Pointer results are then
 * turned into managed reports or collections by the Utilities converters, and these methods keep
 * no state of their own between calls.
 */
using System;
using System.Collections.ObjectModel;
using NationalInstruments.Vision.Internal;

using NationalInstruments.Vision.Analysis.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>Vision algorithm wrappers</summary>
    public static partial class Algorithms
    {
        /// <param name="image">The image.</param>
        public static GradeReportISO16022 GradeDataMatrixBarcodeISO16022(VisionImage image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            // ThrowIfDisposed is called only after the null test, because calling it on a null
            // reference would raise NullReferenceException instead of the ArgumentNullException
            // callers expect; every wrapper below keeps this same order.
            image.ThrowIfDisposed();

            // The initial value is replaced through the out argument. ConvertToExternal runs only
            // after ThrowError has accepted the native status, so a failed grading never produces
            // a report.
            CVI_GradeReportISO16022 gradeReport = new CVI_GradeReportISO16022();
            Utilities.ThrowError(VisionDll.imaqGradeDataMatrixBarcodeISO16022(image._image, out gradeReport));
            return gradeReport.ConvertToExternal();
        }

        /// <param name="source">The source.</param>
        /// <param name="template">The template.</param>
        /// <param name="destination">The destination.</param>
        public static Collection<ShapeReport> ShapeMatch(VisionImage source, VisionImage template, VisionImage destination)
        {
            // The defaults are scale-invariant matching on, 8-connectivity and tolerance 0.03. The
            // next two overloads repeat the same literals, so changing a default means editing
            // each shorter overload.
            return ShapeMatch(source, template, destination, true, Connectivity.Connectivity8, 0.03);
        }

        /// <param name="source">The source.</param>
        /// <param name="template">The template.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="scaleInvariant">if set to <c>true</c> [scale invariant].</param>
        public static Collection<ShapeReport> ShapeMatch(VisionImage source, VisionImage template, VisionImage destination, bool scaleInvariant)
        {
            return ShapeMatch(source, template, destination, scaleInvariant, Connectivity.Connectivity8, 0.03);
        }

        /// <param name="source">The source.</param>
        /// <param name="template">The template.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="scaleInvariant">if set to <c>true</c> [scale invariant].</param>
        /// <param name="connectivity">The connectivity.</param>
        public static Collection<ShapeReport> ShapeMatch(VisionImage source, VisionImage template, VisionImage destination, bool scaleInvariant, Connectivity connectivity)
        {
            return ShapeMatch(source, template, destination, scaleInvariant, connectivity, 0.03);
        }

        /// <param name="source">The source.</param>
        /// <param name="template">The template.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="scaleInvariant">if set to <c>true</c> [scale invariant].</param>
        /// <param name="connectivity">The connectivity.</param>
        /// <param name="tolerance">The tolerance.</param>
        public static Collection<ShapeReport> ShapeMatch(VisionImage source, VisionImage template, VisionImage destination, bool scaleInvariant, Connectivity connectivity, double tolerance)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();

            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();

            // Template is checked after destination even though it comes earlier in the signature.
            // When several arguments are bad, the exception names source first, then destination,
            // then template.
            if (template == null)
            {
                throw new ArgumentNullException("template");
            }
            template.ThrowIfDisposed();

            int shapeArrayCount;
            // The native argument order is destination, source, template, which differs from the
            // managed signature. scaleInvariant travels as an int (true becomes 1, false becomes
            // 0), and shapeArrayCount receives the number of reports stored at the returned
            // pointer.
            IntPtr shapeArrayPointer = VisionDll.imaqMatchShape(destination._image, source._image, template._image, scaleInvariant ? 1 : 0, connectivity, tolerance, out shapeArrayCount);
            // The pointer itself goes to ThrowError, so the failure check happens before the
            // converter reads any report from it.
            Utilities.ThrowError(shapeArrayPointer);
            // The converter reads shapeArrayCount CVI_ShapeReport entries from the pointer and
            // builds one managed ShapeReport for each.
            return Utilities.ConvertIntPtrToCollection<ShapeReport, CVI_ShapeReport>(shapeArrayPointer, shapeArrayCount, true);
        }

        /// <param name="image">The image.</param>
        public static PointContour Centroid(VisionImage image)
        {
            // Forwards a null mask, which the full overload accepts because
            // ThrowIfNonNullAndDisposed only inspects a mask that is present.
            return Centroid(image, null);
        }

        /// <param name="image">The image.</param>
        /// <param name="mask">The mask.</param>
        public static PointContour Centroid(VisionImage image, VisionImage mask)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();
            // The mask is optional: null passes this check, and VisionImage.GetIntPtr supplies the
            // mask handle, whether or not one was given, to the native call.
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            CVI_PointFloat centroid = new CVI_PointFloat();
            // The centroid arrives as a CVI_PointFloat through the out parameter and is read only
            // after ThrowError accepts the status.
            Utilities.ThrowError(VisionDll.imaqCentroid(image._image, out centroid, VisionImage.GetIntPtr(mask)));
            return centroid.ConvertToExternal();
        }

        /// <param name="image">The image.</param>
        public static HistogramReport Histogram(VisionImage image)
        {
            // Defaults to 256 classes with a default-constructed Range and no mask. Whatever
            // bounds Range() holds are sent as the interval.
            return Histogram(image, 256, new Range(), null);
        }

        /// <param name="image">The image.</param>
        /// <param name="classes">The classes.</param>
        public static HistogramReport Histogram(VisionImage image, int classes)
        {
            return Histogram(image, classes, new Range(), null);
        }

        /// <param name="image">The image.</param>
        /// <param name="classes">The classes.</param>
        /// <param name="intervalRange">The interval range.</param>
        public static HistogramReport Histogram(VisionImage image, int classes, Range intervalRange)
        {
            return Histogram(image, classes, intervalRange, null);
        }

        /// <param name="image">The image.</param>
        /// <param name="classes">The classes.</param>
        /// <param name="intervalRange">The interval range.</param>
        /// <param name="mask">The mask.</param>
        public static HistogramReport Histogram(VisionImage image, int classes, Range intervalRange, VisionImage mask)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();

            // intervalRange must be non-null because its Minimum and Maximum are read for the
            // native call; there is no substitute when it is absent.
            if (intervalRange == null)
            {
                throw new ArgumentNullException("intervalRange");
            }
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            // The range bounds are narrowed from double to float, so values needing more precision
            // are rounded (0.1 becomes about 0.100000001). classes is not range-checked here; any
            // value is left for the native call to accept or reject.
            IntPtr histogramReportPointer = VisionDll.imaqHistogram(image._image, classes, (float)intervalRange.Minimum, (float)intervalRange.Maximum, VisionImage.GetIntPtr(mask));
            Utilities.ThrowError(histogramReportPointer);
            // The single CVI_HistogramReport at the pointer is converted into the managed
            // HistogramReport that is returned.
            return Utilities.ConvertIntPtrToStructure<HistogramReport, CVI_HistogramReport>(histogramReportPointer, true);
        }

        /// <param name="image">The image.</param>
        /// <param name="line">The line.</param>
        public static LineProfileReport LineProfile(VisionImage image, Roi line)
        {
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }
            line.ThrowIfDisposed();
            // This check guards the cast on the next line, which assumes element 0 of the ROI is a
            // line shape. Without the check, an ROI holding another shape would fail at the cast
            // instead.
            Utilities.ThrowIfNotSingleLine(line);

            // The image is checked only in the called overload, so with a null image and an
            // invalid ROI, the ROI error is reported first.
            return LineProfile(image, (LineContour)line[0].Shape);
        }

        /// <param name="image">The image.</param>
        /// <param name="line">The line.</param>
        public static LineProfileReport LineProfile(VisionImage image, LineContour line)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();

            // The LineContour is a plain shape with no disposal check; only a null line is
            // rejected.
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }

            // Both endpoints are copied into local CVI_Point structs, and these are passed by
            // value, so the native call cannot alter the caller's LineContour.
            CVI_Point start = new CVI_Point();
            CVI_Point end = new CVI_Point();
            start.ConvertFromExternal(line.Start);
            end.ConvertFromExternal(line.End);
            IntPtr lineProfilePointer = VisionDll.imaqLineProfile(image._image, start, end);
            Utilities.ThrowError(lineProfilePointer);
            // The returned pointer is checked first, then converted from CVI_LineProfile into the
            // managed LineProfileReport.
            return Utilities.ConvertIntPtrToStructure<LineProfileReport, CVI_LineProfile>(lineProfilePointer, true);
        }

        /// <param name="image">The image.</param>
        public static Collection<CurveReport> ExtractCurves(VisionImage image)
        {
            // Uses default-constructed CurveOptions and no ROI.
            return ExtractCurves(image, new CurveOptions(), null);
        }

        /// <param name="image">The image.</param>
        /// <param name="options">The options.</param>
        public static Collection<CurveReport> ExtractCurves(VisionImage image, CurveOptions options)
        {
            return ExtractCurves(image, options, null);
        }

        /// <param name="image">The image.</param>
        /// <param name="options">The options.</param>
        /// <param name="roi">The roi.</param>
        public static Collection<CurveReport> ExtractCurves(VisionImage image, CurveOptions options, Roi roi)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();

            if (options == null)
            {
                throw new ArgumentNullException("options");
            }
            // The ROI is optional: null passes, and only a non-null disposed ROI is rejected.
            Roi.ThrowIfNonNullAndDisposed(roi);

            CVI_CurveOptions curveOptions = new CVI_CurveOptions();
            // The options are copied into a local struct that is passed by ref. The native side
            // gets the address of this local copy, so the caller's CurveOptions object is never
            // changed by the call.
            curveOptions.ConvertFromExternal(options);
            uint curveReportCount;
            // curveReportCount is unsigned and tells the converter how many CVI_Curve entries to
            // read from the returned pointer.
            IntPtr curveReportPointer = VisionDll.imaqExtractCurves(image._image, Roi.GetIntPtr(roi), ref curveOptions, out curveReportCount);
            Utilities.ThrowError(curveReportPointer);
            return Utilities.ConvertIntPtrToCollection<CurveReport, CVI_Curve>(curveReportPointer, curveReportCount, true);
        }

        /// <param name="image">The image.</param>
        public static LinearAveragesReport LinearAverages(VisionImage image)
        {
            // Defaults to all linear averages over RectangleContour.None.
            return LinearAverages(image, LinearAveragesModes.AllLinearAverages, RectangleContour.None);
        }

        /// <param name="image">The image.</param>
        /// <param name="mode">The mode.</param>
        public static LinearAveragesReport LinearAverages(VisionImage image, LinearAveragesModes mode)
        {
            return LinearAverages(image, mode, RectangleContour.None);
        }

        /// <param name="image">The image.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="rectangle">The rectangle.</param>
        public static LinearAveragesReport LinearAverages(VisionImage image, LinearAveragesModes mode, Roi rectangle)
        {
            // A null ROI passes this check and goes on to ConvertRoiToRectangle. If that
            // conversion yields null, the next overload throws ArgumentNullException naming
            // rectangle.
            Roi.ThrowIfNonNullAndDisposed(rectangle);
            return LinearAverages(image, mode, Utilities.ConvertRoiToRectangle(rectangle));
        }

        /// <param name="image">The image.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="rectangle">The rectangle.</param>
        public static LinearAveragesReport LinearAverages(VisionImage image, LinearAveragesModes mode, RectangleContour rectangle)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();

            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }

            // The rectangle is copied into a CVI_Rectangle, which imaqLinearAverages2 receives by
            // value together with the mode.
            CVI_Rectangle rectangleInternal = new CVI_Rectangle();
            rectangleInternal.ConvertFromExternal(rectangle);
            IntPtr linearAveragesReportPointer = VisionDll.imaqLinearAverages2(image._image, mode, rectangleInternal);
            Utilities.ThrowError(linearAveragesReportPointer);
            // The CVI_LinearAverages data at the pointer becomes the returned report, but only
            // after ThrowError has checked the pointer.
            return Utilities.ConvertIntPtrToStructure<LinearAveragesReport, CVI_LinearAverages>(linearAveragesReportPointer, true);
        }

        /// <param name="image">The image.</param>
        public static QuantifyReport Quantify(VisionImage image)
        {
            // Quantify with no mask; the full overload allows a null mask.
            return Quantify(image, null);
        }

        /// <param name="image">The image.</param>
        /// <param name="mask">The mask.</param>
        public static QuantifyReport Quantify(VisionImage image, VisionImage mask)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            // The mask handle comes from VisionImage.GetIntPtr, so a null mask and a real one go
            // through the same call.
            IntPtr quantifyReportPointer = VisionDll.imaqQuantify(image._image, VisionImage.GetIntPtr(mask));
            Utilities.ThrowError(quantifyReportPointer);
            return Utilities.ConvertIntPtrToStructure<QuantifyReport, CVI_QuantifyReport>(quantifyReportPointer, true);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void Threshold(VisionImage source, VisionImage destination)
        {
            // The defaults are range 128 to 255, replacement enabled and new value 1.0; the next
            // two overloads reuse the 1.0 and true defaults.
            Threshold(source, destination, new Range(128, 255), true, 1.0);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="range">The threshold range.</param>
        public static void Threshold(VisionImage source, VisionImage destination, Range range)
        {
            Threshold(source, destination, range, true, 1.0);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="range">The threshold range.</param>
        /// <param name="replaceValue">if set to <c>true</c> [replace value].</param>
        public static void Threshold(VisionImage source, VisionImage destination, Range range, bool replaceValue)
        {
            Threshold(source, destination, range, replaceValue, 1.0);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="range">The threshold range.</param>
        /// <param name="replaceValue">if set to <c>true</c> [replace value].</param>
        /// <param name="newValue">The new value.</param>
        public static void Threshold(VisionImage source, VisionImage destination, Range range, bool replaceValue, double newValue)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            // range is required because its Minimum and Maximum are read directly for the native
            // call.
            if (range == null)
            {
                throw new ArgumentNullException("range");
            }

            // Destination goes first, through VisionImage.GetIntPtr. The range bounds and newValue
            // are narrowed to float and replaceValue becomes 1 or 0; for example, Range(128, 255)
            // sends 128f and 255f.
            Utilities.ThrowError(VisionDll.imaqThreshold(VisionImage.GetIntPtr(destination), source._image, (float)range.Minimum, (float)range.Maximum, (replaceValue ? 1 : 0), (float)newValue));
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="thresholdData">The threshold data.</param>
        public static void Threshold(VisionImage source, VisionImage destination, ThresholdData thresholdData)
        {
            // Only thresholdData itself is checked here. A null Range inside it is rejected by the
            // full overload's range check after the images have been validated.
            if (thresholdData == null)
            {
                throw new ArgumentNullException("thresholdData");
            }

            Threshold(source, destination, thresholdData.Range, thresholdData.UseNewValue, thresholdData.NewValue);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="thresholdData">The threshold data.</param>
        public static void MultiThreshold(VisionImage source, VisionImage destination, Collection<ThresholdData> thresholdData)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            if (thresholdData == null)
            {
                throw new ArgumentNullException("thresholdData");
            }

            // The collection is copied into a CVI_ThresholdData array, and its Length is passed as
            // the count, so the native call gets exactly as many entries as the collection held;
            // an empty collection sends a count of 0.
            CVI_ThresholdData[] internalThresholdData = Utilities.ConvertCollectionToArray<ThresholdData, CVI_ThresholdData>(thresholdData);
            Utilities.ThrowError(VisionDll.imaqMultithreshold(destination._image, source._image, internalThresholdData, internalThresholdData.Length));
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static Collection<ThresholdData> AutoThreshold(VisionImage source, VisionImage destination)
        {
            // The defaults are two classes, the Clustering method and no mask.
            return AutoThreshold(source, destination, 2, ThresholdMethod.Clustering, null);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="numberOfClasses">The number of classes.</param>
        public static Collection<ThresholdData> AutoThreshold(VisionImage source, VisionImage destination, int numberOfClasses)
        {
            return AutoThreshold(source, destination, numberOfClasses, ThresholdMethod.Clustering, null);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="numberOfClasses">The number of classes.</param>
        /// <param name="method">The method.</param>
        public static Collection<ThresholdData> AutoThreshold(VisionImage source, VisionImage destination, int numberOfClasses, ThresholdMethod method)
        {
            return AutoThreshold(source, destination, numberOfClasses, method, null);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="numberOfClasses">The number of classes.</param>
        /// <param name="method">The method.</param>
        /// <param name="mask">The mask.</param>
        public static Collection<ThresholdData> AutoThreshold(VisionImage source, VisionImage destination, int numberOfClasses, ThresholdMethod method, VisionImage mask)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            // numberOfClasses is sent to the native call and reused below as the result count; the
            // call returns no separate count.
            IntPtr thresholdDataPointer = VisionDll.imaqAutoThreshold2(destination._image, source._image, numberOfClasses, method, VisionImage.GetIntPtr(mask));
            Utilities.ThrowError(thresholdDataPointer);
            // The returned collection holds exactly numberOfClasses entries read from the pointer;
            // for example, 2 yields two ThresholdData values, one for each class.
            return Utilities.ConvertIntPtrToCollection<ThresholdData, CVI_ThresholdData>(thresholdDataPointer, numberOfClasses, true);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void LocalThreshold(VisionImage source, VisionImage destination)
        {
            // Uses default-constructed LocalThresholdOptions.
            LocalThreshold(source, destination, new LocalThresholdOptions());
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="options">The options.</param>
        public static void LocalThreshold(VisionImage source, VisionImage destination, LocalThresholdOptions options)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            // The option fields are passed one by one, with ReplaceValue narrowed to float. Window
            // width and height are not checked here, so any values reach the native call
            // unchanged.
            Utilities.ThrowError(VisionDll.imaqLocalThreshold(destination._image, source._image, options.WindowWidth, options.WindowHeight, options.Method, options.DeviationWeight, options.ParticleType, (float)options.ReplaceValue));
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="point">The point.</param>
        public static void MagicWand(VisionImage source, VisionImage destination, PointContour point)
        {
            // The defaults are tolerance 20.0, 8-connectivity and replacement value 1.0, and the
            // Roi overloads below repeat these literals.
            MagicWand(source, destination, point, 20.0, Connectivity.Connectivity8, 1.0);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="point">The point.</param>
        public static void MagicWand(VisionImage source, VisionImage destination, Roi point)
        {
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }
            point.ThrowIfDisposed();
            // Requires the ROI to hold exactly one point before the cast below reads element 0 as
            // a PointContour.
            Utilities.ThrowIfNotSinglePoint(point);
            // Forwards directly to the six-argument PointContour overload, so the image checks run
            // only after the ROI checks.
            MagicWand(source, destination, (PointContour)point[0].Shape, 20.0, Connectivity.Connectivity8, 1.0);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="point">The point.</param>
        /// <param name="tolerance">The tolerance.</param>
        public static void MagicWand(VisionImage source, VisionImage destination, PointContour point, double tolerance)
        {
            MagicWand(source, destination, point, tolerance, Connectivity.Connectivity8, 1.0);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="point">The point.</param>
        /// <param name="tolerance">The tolerance.</param>
        public static void MagicWand(VisionImage source, VisionImage destination, Roi point, double tolerance)
        {
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }
            point.ThrowIfDisposed();
            // Same single-point check as above; only the tolerance comes from the caller.
            Utilities.ThrowIfNotSinglePoint(point);
            MagicWand(source, destination, (PointContour)point[0].Shape, tolerance, Connectivity.Connectivity8, 1.0);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="point">The point.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <param name="connectivity">The connectivity.</param>
        public static void MagicWand(VisionImage source, VisionImage destination, PointContour point, double tolerance, Connectivity connectivity)
        {
            MagicWand(source, destination, point, tolerance, connectivity, 1.0);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="point">The point.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <param name="connectivity">The connectivity.</param>
        public static void MagicWand(VisionImage source, VisionImage destination, Roi point, double tolerance, Connectivity connectivity)
        {
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }
            point.ThrowIfDisposed();
            // Same single-point check; tolerance and connectivity come from the caller and the
            // replacement value defaults to 1.0.
            Utilities.ThrowIfNotSinglePoint(point);
            MagicWand(source, destination, (PointContour)point[0].Shape, tolerance, connectivity, 1.0);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="point">The point.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <param name="connectivity">The connectivity.</param>
        /// <param name="replaceValue">The replace value.</param>
        public static void MagicWand(VisionImage source, VisionImage destination, Roi point, double tolerance, Connectivity connectivity, double replaceValue)
        {
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }
            point.ThrowIfDisposed();
            Utilities.ThrowIfNotSinglePoint(point);
            // All arguments come from the caller; this overload only unwraps the point from the
            // ROI.
            MagicWand(source, destination, (PointContour)point[0].Shape, tolerance, connectivity, replaceValue);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="point">The point.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <param name="connectivity">The connectivity.</param>
        /// <param name="replaceValue">The replace value.</param>
        public static void MagicWand(VisionImage source, VisionImage destination, PointContour point, double tolerance, Connectivity connectivity, double replaceValue)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            // The point is required, because its coordinates are copied into the interop struct on
            // the next lines.
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }

            CVI_Point pointInternal = new CVI_Point();
            pointInternal.ConvertFromExternal(point);
            // Destination comes first and source second. tolerance and replaceValue are narrowed
            // from double to float before the call.
            Utilities.ThrowError(VisionDll.imaqMagicWand(destination._image, source._image, pointInternal, (float)tolerance, connectivity, (float)replaceValue));
        }

        /// <param name="fileName">Name of the file.</param>
        public static FileInformation GetFileInformation(string fileName)
        {
            // Delegates entirely to CommonAlgorithms, with no checking of fileName here.
            return CommonAlgorithms.GetFileInformation(fileName);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void ComplexAttenuate(VisionImage source, VisionImage destination)
        {
            // Defaults to AttenuateMode.Low.
            ComplexAttenuate(source, destination, AttenuateMode.Low);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="attenuateMode">The attenuate mode.</param>
        public static void ComplexAttenuate(VisionImage source, VisionImage destination, AttenuateMode attenuateMode)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();

            // Destination first, then source; the conjugate, FFT, flip, inverse FFT, truncate and
            // complex-plane wrappers below use the same order.
            Utilities.ThrowError(VisionDll.imaqAttenuate(destination._image, source._image, attenuateMode));
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void ComplexConjugate(VisionImage source, VisionImage destination)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();

            // Only the status code comes back, so the result exists only in destination after
            // ThrowError accepts it.
            Utilities.ThrowError(VisionDll.imaqConjugate(destination._image, source._image));
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void Fft(VisionImage source, VisionImage destination)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();

            // The transform result is written into destination; the method returns nothing and
            // signals failure only through ThrowError.
            Utilities.ThrowError(VisionDll.imaqFFT(destination._image, source._image));
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void ComplexFlipFrequency(VisionImage source, VisionImage destination)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();

            // Same pattern as the FFT wrapper: both images are validated, then the native status
            // is checked.
            Utilities.ThrowError(VisionDll.imaqFlipFrequencies(destination._image, source._image));
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void InverseFft(VisionImage source, VisionImage destination)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();

            // The inverse transform writes into destination; the image types are not checked here
            // and are left to the native call.
            Utilities.ThrowError(VisionDll.imaqInverseFFT(destination._image, source._image));
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void ComplexTruncate(VisionImage source, VisionImage destination)
        {
            // The defaults are TruncateMode.Low and ratio 10.0, and the next overload keeps the
            // same ratio.
            ComplexTruncate(source, destination, TruncateMode.Low, 10.0);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="truncateMode">The truncate mode.</param>
        public static void ComplexTruncate(VisionImage source, VisionImage destination, TruncateMode truncateMode)
        {
            ComplexTruncate(source, destination, truncateMode, 10.0);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="truncateMode">The truncate mode.</param>
        /// <param name="ratioToKeep">The ratio to keep.</param>
        public static void ComplexTruncate(VisionImage source, VisionImage destination, TruncateMode truncateMode, double ratioToKeep)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();

            // ratioToKeep is narrowed to float and not range-checked here.
            Utilities.ThrowError(VisionDll.imaqTruncate(destination._image, source._image, truncateMode, (float)ratioToKeep));
        }

        /// <param name="image">The image.</param>
        /// <param name="colorMode">Color mode.</param>
        /// <param name="plane1">The plane1.</param>
        /// <param name="plane2">The plane2.</param>
        /// <param name="plane3">The plane3.</param>
        public static void ExtractColorPlanes(VisionImage image, ColorMode colorMode, VisionImage plane1, VisionImage plane2, VisionImage plane3)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            // Only the source image is required. Each of the three plane images may be null; a
            // non-null plane that has been disposed is rejected.
            image.ThrowIfDisposed();
            VisionImage.ThrowIfNonNullAndDisposed(plane1);
            VisionImage.ThrowIfNonNullAndDisposed(plane2);
            VisionImage.ThrowIfNonNullAndDisposed(plane3);

            // colorMode is cast to int for this call, while ReplaceColorPlanes passes the enum
            // unchanged. The plane handles come from GetIntPtr, so null planes are passed along as
            // well.
            Utilities.ThrowError(VisionDll.imaqExtractColorPlanes(image._image, (int)colorMode, VisionImage.GetIntPtr(plane1), VisionImage.GetIntPtr(plane2), VisionImage.GetIntPtr(plane3)));
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="colorMode">Color mode.</param>
        /// <param name="plane1">The plane1.</param>
        /// <param name="plane2">The plane2.</param>
        /// <param name="plane3">The plane3.</param>
        public static void ReplaceColorPlanes(VisionImage source, VisionImage destination, ColorMode colorMode, VisionImage plane1, VisionImage plane2, VisionImage plane3)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            VisionImage.ThrowIfNonNullAndDisposed(plane1);
            VisionImage.ThrowIfNonNullAndDisposed(plane2);
            VisionImage.ThrowIfNonNullAndDisposed(plane3);

            // Native order is destination, source, mode, then the three optional plane handles.
            Utilities.ThrowError(VisionDll.imaqReplaceColorPlanes(destination._image, source._image, colorMode, VisionImage.GetIntPtr(plane1), VisionImage.GetIntPtr(plane2), VisionImage.GetIntPtr(plane3)));
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="newPixels">The new pixels.</param>
        public static void ArrayToComplexPlane(VisionImage source, VisionImage destination, float[,] newPixels)
        {
            // Defaults to the real plane.
            ArrayToComplexPlane(source, destination, newPixels, ComplexPlane.Real);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="newPixels">The new pixels.</param>
        /// <param name="plane">The plane.</param>
        public static void ArrayToComplexPlane(VisionImage source, VisionImage destination, float[,] newPixels, ComplexPlane plane)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            if (newPixels == null)
            {
                throw new ArgumentNullException("newPixels");
            }
            // The row count comes from dimension 0 and the column count from dimension 1, using
            // the array bounds; for example, float[480, 640] gives height 480 and width 640.
            int dimensionHeigt = newPixels.GetUpperBound(0) - newPixels.GetLowerBound(0) + 1;
            int dimensionWidth = newPixels.GetUpperBound(1) - newPixels.GetLowerBound(1) + 1;
            // Only the source size is compared. A mismatch throws VisionException with
            // CplxPlaneSrcDstNotSameSize before any native call, and destination's size is not
            // checked here.
            if ((dimensionHeigt != source.Height) || (dimensionWidth != source.Width))
            {
                throw new VisionException(ErrorCode.CplxPlaneSrcDstNotSameSize);
            }
            // The managed array is handed directly to the native call along with the chosen plane.
            Utilities.ThrowError(VisionDll.imaqArrayToComplexPlane(destination._image, source._image, newPixels, plane));
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void ExtractComplexPlane(VisionImage source, VisionImage destination)
        {
            // Defaults to extracting the real plane.
            ExtractComplexPlane(source, destination, ComplexPlane.Real);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="plane">The plane.</param>
        public static void ExtractComplexPlane(VisionImage source, VisionImage destination, ComplexPlane plane)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();

            Utilities.ThrowError(VisionDll.imaqExtractComplexPlane(destination._image, source._image, plane));
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void ReplaceComplexPlane(VisionImage source, VisionImage destination)
        {
            // Defaults to the real plane.
            ReplaceComplexPlane(source, destination, ComplexPlane.Real);
        }

        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="plane">The plane.</param>
        public static void ReplaceComplexPlane(VisionImage source, VisionImage destination, ComplexPlane plane)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            source.ThrowIfDisposed();
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();

            // The destination handle fills both of the first two native image arguments, with
            // source third and then the plane.
            Utilities.ThrowError(VisionDll.imaqReplaceComplexPlane(destination._image, destination._image, source._image, plane));
        }

        /// <param name="image">The image.</param>
        /// <param name="rectangle">The input rectangle.</param>
        /// <returns>The segment ROI.</returns>
        public static Roi FindLcdSegments(VisionImage image, RectangleContour rectangle)
        {
            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }
            // Wraps the rectangle in a temporary single-shape Roi so that it can reach the
            // Roi-based overload.
            Roi rectangleRoi = new Roi(new Shape[] { rectangle });
            Roi returnValue;
            // The finally block disposes the temporary Roi whether the inner call returns or
            // throws. The returned Roi is a different object, created inside the inner overload,
            // so disposing the temporary one leaves the result alone.
            try
            {
                returnValue = FindLcdSegments(image, rectangleRoi, new LcdOptions());
            }
            finally
            {
                if (rectangleRoi != null)
                {
                    rectangleRoi.Dispose();
                }
            }
            return returnValue;
        }

        /// <param name="image">The image.</param>
        /// <param name="rectangle">The input rectangle.</param>
        /// <returns>The segment ROI.</returns>
        public static Roi FindLcdSegments(VisionImage image, Roi rectangle)
        {
            // Uses default-constructed LcdOptions.
            return FindLcdSegments(image, rectangle, new LcdOptions());
        }

        /// <param name="image">The image.</param>
        /// <param name="rectangle">The input rectangle.</param>
        /// <param name="options">The LCD options.</param>
        /// <returns>The segment ROI.</returns>
        public static Roi FindLcdSegments(VisionImage image, RectangleContour rectangle, LcdOptions options)
        {
            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }
            // Same temporary-Roi pattern as the two-argument overload, except that the caller's
            // options are forwarded.
            Roi rectangleRoi = new Roi(new Shape[] { rectangle });
            Roi returnValue;
            try
            {
                returnValue = FindLcdSegments(image, rectangleRoi, options);
            }
            finally
            {
                if (rectangleRoi != null)
                {
                    rectangleRoi.Dispose();
                }
            }
            return returnValue;
        }

        /// <param name="image">The image.</param>
        /// <param name="rectangle">The input rectangle.</param>
        /// <param name="options">The LCD options.</param>
        /// <returns>The segment ROI.</returns>
        public static Roi FindLcdSegments(VisionImage image, Roi rectangle, LcdOptions options)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();
            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }
            rectangle.ThrowIfDisposed();
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            CVI_LCDOptions lcdOptions = new CVI_LCDOptions();
            // The options are copied into a local struct that is passed by ref, so the native call
            // works on this copy rather than on the caller's LcdOptions.
            lcdOptions.ConvertFromExternal(options);

            // A new Roi is built from the input, and this new Roi, not the caller's rectangle
            // object, is what the native call writes the found segments into.
            Roi returnValue = new Roi(rectangle);
            Utilities.ThrowError(VisionDll.imaqFindLCDSegments(returnValue._roi, image._image, ref lcdOptions));

            // Runs after the native call has written into returnValue's native ROI; it must stay
            // after that call and before the Roi is returned.
            returnValue.PointerUpdated();

            return returnValue;
        }

        /// <param name="image">The image.</param>
        /// <param name="roi">The input ROI.</param>
        public static LcdReport ReadLcd(VisionImage image, Roi roi)
        {
            // Uses default-constructed LcdOptions.
            return ReadLcd(image, roi, new LcdOptions());
        }

        /// <param name="image">The image.</param>
        /// <param name="roi">The input ROI.</param>
        /// <param name="options">The LCD options.</param>
        public static LcdReport ReadLcd(VisionImage image, Roi roi, LcdOptions options)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();
            if (roi == null)
            {
                throw new ArgumentNullException("roi");
            }
            roi.ThrowIfDisposed();
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            CVI_LCDOptions lcdOptions = new CVI_LCDOptions();
            lcdOptions.ConvertFromExternal(options);

            // The segment ROI and the local options copy go to imaqReadLCD; the returned pointer
            // is checked before being read as a CVI_LCDReport.
            IntPtr lcdReportPointer = VisionDll.imaqReadLCD(image._image, roi._roi, ref lcdOptions);
            Utilities.ThrowError(lcdReportPointer);
            return Utilities.ConvertIntPtrToStructure<LcdReport, CVI_LCDReport>(lcdReportPointer, true);
        }

        /// <param name="destination">The destination.</param>
        /// <param name="roi">The roi.</param>
        public static bool RoiToMask(VisionImage destination, Roi roi)
        {
            // The defaults are fill value 255 and no image model.
            return RoiToMask(destination, roi, new PixelValue(255f), null);
        }

        /// <param name="destination">The destination.</param>
        /// <param name="roi">The roi.</param>
        /// <param name="fillValue">The fill value.</param>
        public static bool RoiToMask(VisionImage destination, Roi roi, PixelValue fillValue)
        {
            return RoiToMask(destination, roi, fillValue, null);
        }

        /// <param name="destination">The destination.</param>
        /// <param name="roi">The roi.</param>
        /// <param name="fillValue">The fill value.</param>
        /// <param name="imageModel">The image model.</param>
        public static bool RoiToMask(VisionImage destination, Roi roi, PixelValue fillValue, VisionImage imageModel)
        {
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            destination.ThrowIfDisposed();
            if (roi == null)
            {
                throw new ArgumentNullException("roi");
            }
            roi.ThrowIfDisposed();
            // imageModel is optional; null passes here and is forwarded through GetIntPtr.
            VisionImage.ThrowIfNonNullAndDisposed(imageModel);

            int roiMatchesImage;
            // Only the grayscale part of fillValue is used, and the int cast drops any fractional
            // part; for example, 200.7 becomes 200.
            Utilities.ThrowError(VisionDll.imaqROIToMask(destination._image, roi._roi, (int)fillValue.Grayscale, VisionImage.GetIntPtr(imageModel), out roiMatchesImage));
            // Any nonzero flag from the native call is reported as true.
            return roiMatchesImage != 0;
        }

        /// <param name="mask">The mask.</param>
        public static MaskToRoiReport MaskToRoi(VisionImage mask)
        {
            if (mask == null)
            {
                throw new ArgumentNullException("mask");
            }
            mask.ThrowIfDisposed();

            int roiMatchesImage;
            // The native call returns an ROI pointer and reports through roiMatchesImage whether
            // the ROI matches the image.
            IntPtr roiPointer = VisionDll.imaqMaskToROI(mask._image, out roiMatchesImage);
            Utilities.ThrowError(roiPointer);
            // The managed Roi and the report are built from roiPointer before it is released on
            // the next line, and this method keeps no other reference to that pointer.
            MaskToRoiReport returnValue = new MaskToRoiReport(new Roi(roiPointer), (roiMatchesImage != 0));
            VisionDll.imaqDispose(roiPointer);
            return returnValue;
        }

        /// <param name="image">The image.</param>
        /// <param name="roi">The roi.</param>
        public static RoiProfileReport RoiProfile(VisionImage image, Roi roi)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();
            if (roi == null)
            {
                throw new ArgumentNullException("roi");
            }
            roi.ThrowIfDisposed();

            // The ROI handle is passed directly. The returned CVI_ROIProfile pointer is checked by
            // ThrowError before the converter builds the report.
            IntPtr roiProfilePointer = VisionDll.imaqROIProfile(image._image, roi._roi);
            Utilities.ThrowError(roiProfilePointer);
            return Utilities.ConvertIntPtrToStructure<RoiProfileReport, CVI_ROIProfile>(roiProfilePointer, true);
        }
    }
}
