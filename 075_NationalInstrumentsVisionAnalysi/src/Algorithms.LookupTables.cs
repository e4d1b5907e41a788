using System;
using System.Runtime.InteropServices;
using System.Collections.ObjectModel;

using NationalInstruments.Vision.Internal;
using NationalInstruments.Vision.Analysis.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents a static class which encapsulates all the Vision analysis algorithms.
    /// </summary>
    public static partial class Algorithms
    {
        #region Color Processing

        /// <summary>
        /// Returns a color histogram report for a color image.
        /// </summary>
        /// <param name="image">The source image.</param>
        /// <param name="classes">The number of classes into which to divide the 256 class colors.</param>
        /// <param name="mode">The classification mode of the algorithm.</param>
        /// <param name="mask">The watershed mask; the coordinate system of this mask must match the source.</param>
        /// <param name="whiteReference">The white reference.</param>
        public static ColorHistogramReport ColorHistogram(VisionImage image, int classes, ColorMode mode, VisionImage mask, CieXyzValue whiteReference)
        {
            // The image is required, but the mask may be null. A null mask is sent to the native
            // call as a null handle by way of GetIntPtr.
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();
            // This rejects a mask only when it has been disposed. A null mask is allowed and means
            // no mask is applied.
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            // The white reference is passed by ref so the native call reads the caller's struct in
            // place. The call returns a pointer to a native report rather than a status code.
            IntPtr result = VisionDll.imaqColorHistogram2(image._image, classes, mode, ref whiteReference, VisionImage.GetIntPtr(mask));
            // The returned pointer is checked for an error before any conversion, so a failed call
            // never reaches the structure conversion below.
            Utilities.ThrowError(result);
            // The native report is converted into the managed ColorHistogramReport that is handed
            // back to the caller.
            return Utilities.ConvertIntPtrToStructure<ColorHistogramReport, CVI_ColorHistogramReport>(result, true);
        }

        /// <summary>
        /// Transforms a color image according to the brightness, gamma, and contrast options for each plane.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The transformed image.</param>
        /// <param name="options">The options used to calculate the lookup table.</param>
        public static void ColorBcgTransform(VisionImage source, VisionImage destination, BcgOptions options)
        {
            // The null check is made here so the exception names "options" rather than
            // "redOptions", which the full overload would report.
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            // The same options object is used for all three planes, so red, green and blue get
            // identical lookup settings.
            ColorBcgTransform(source, destination, options, options, options, null);
        }

        /// <summary>
        /// Transforms a color image according to the brightness, gamma, and contrast options for each plane.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The transformed image.</param>
        /// <param name="options">The options used to calculate the lookup table.</param>
        /// <param name="mask">The watershed mask; the coordinate system of this mask must match the source.</param>
        public static void ColorBcgTransform(VisionImage source, VisionImage destination, BcgOptions options, VisionImage mask)
        {
            // This check is made before delegating so that a null argument is reported under this
            // overload's parameter name.
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            // The same options object is applied to every plane, and the caller's mask is
            // forwarded.
            ColorBcgTransform(source, destination, options, options, options, mask);
        }

        /// <summary>
        /// Transforms a color image according to the brightness, gamma, and contrast options for each plane.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="redOptions">The options used to calculate the lookup table for the red plane.</param>
        /// <param name="greenOptions">The options used to calculate the lookup table for the green plane.</param>
        /// <param name="blueOptions">The options used to calculate the lookup table for the blue plane.</param>
        public static void ColorBcgTransform(VisionImage source, VisionImage destination, BcgOptions redOptions, BcgOptions greenOptions, BcgOptions blueOptions)
        {
            // This delegates with a null mask, so the whole image is processed.
            ColorBcgTransform(source, destination, redOptions, greenOptions, blueOptions, null);
        }

        /// <summary>
        /// Transforms a color image according to the brightness, gamma, and contrast options for each plane.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="redOptions">The options used to calculate the lookup table for the red plane.</param>
        /// <param name="greenOptions">The options used to calculate the lookup table for the green plane.</param>
        /// <param name="blueOptions">The options used to calculate the lookup table for the blue plane.</param>
        /// <param name="mask">The watershed mask; the coordinate system of this mask must match the source.</param>
        public static void ColorBcgTransform(VisionImage source, VisionImage destination, BcgOptions redOptions, BcgOptions greenOptions, BcgOptions blueOptions, VisionImage mask)
        {
            // Validation runs in a fixed order: source, destination, the three option sets, and
            // then the mask. The first bad argument is the one reported.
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
            if (redOptions == null)
            {
                throw new ArgumentNullException("redOptions");
            }
            if (greenOptions == null)
            {
                throw new ArgumentNullException("greenOptions");
            }
            if (blueOptions == null)
            {
                throw new ArgumentNullException("blueOptions");
            }
            // The mask is optional, so only a disposed mask is rejected here.
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            // Each plane gets its own interop struct because each one is passed by ref to the
            // native call.
            CVI_BCGOptions redCVIOptions = new CVI_BCGOptions();
            redCVIOptions.ConvertFromExternal(redOptions);

            CVI_BCGOptions greenCVIOptions = new CVI_BCGOptions();
            greenCVIOptions.ConvertFromExternal(greenOptions);

            CVI_BCGOptions blueCVIOptions = new CVI_BCGOptions();
            blueCVIOptions.ConvertFromExternal(blueOptions);

            // The native argument order puts the destination before the source, which is the
            // reverse of this method's parameters.
            Utilities.ThrowError(VisionDll.imaqColorBCGTransform(destination._image, source._image, ref redCVIOptions, ref greenCVIOptions, ref blueCVIOptions, VisionImage.GetIntPtr(mask)));
        }

        /// <summary>
        /// Equalizes the color information in a color image.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The equalized image.</param>
        public static void ColorEqualize(VisionImage source, VisionImage destination)
        {
            // By default each plane is scaled individually rather than all planes by the same
            // amount.
            ColorEqualize(source, destination, false);
        }

        /// <summary>
        /// Equalizes the color information in a color image.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The equalized image.</param>
        /// <param name="equalizeAllPlanes"> Determines whether to scale all three color planes by the same amount, or to scale each plane individually.
        /// Because the RGB &amp; HSV space are not orthogonal, you normally do not want to scale each plane separately,
        /// as it can result in false colors being generated.</param>
        public static void ColorEqualize(VisionImage source, VisionImage destination, bool equalizeAllPlanes)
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

            // The native call takes an integer flag, so the bool is mapped to 1 or 0.
            Utilities.ThrowError(VisionDll.imaqColorEqualize(destination._image, source._image, equalizeAllPlanes ? 1 : 0));
        }

        /// <summary>
        /// Applies a user-defined lookup table to a color image.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting image.</param>
        /// <param name="mode">The color mode used for the plane values. <see cref="ColorMode.RGB"/>
        /// sets the plane1, plane2, and plane3 arguments to Red, Green, and Blue.
        /// <see cref="ColorMode.HSL"/> sets the plane1, plane2, and plane3 arguments to
        /// Hue, Saturation, and Luminance. <see cref="ColorMode.HSV"/> sets the plane1,
        /// plane2, and plane3 arguments to Hue, Saturation, and Value. <see cref="ColorMode.HSI"/>
        /// sets the plane1, plane2, and plane3 arguments to Hue, Saturation, and Intensity.</param>
        /// <param name="plane1">A lookup table that applies to plane 1 of the image, determined by the mode parameter.</param>
        /// <param name="plane2">A lookup table that applies to plane 2 of the image, determined by the mode parameter.</param>
        /// <param name="plane3">A lookup table that applies to plane 3 of the image, determined by the mode parameter.</param>
        public static void ColorUserLookup(VisionImage source, VisionImage destination, ColorMode mode, Collection<short> plane1, Collection<short> plane2, Collection<short> plane3)
        {
            // This delegates with a null mask, so the whole image is processed.
            ColorUserLookup(source, destination, mode, plane1, plane2, plane3, null);
        }

        /// <summary>
        /// Applies a user-defined lookup table to a color image.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting image.</param>
        /// <param name="mode">The color mode used for the plane values. <see cref="ColorMode.RGB"/>
        /// sets the plane1, plane2, and plane3 arguments to Red, Green, and Blue.
        /// <see cref="ColorMode.HSL"/> sets the plane1, plane2, and plane3 arguments to
        /// Hue, Saturation, and Luminance. <see cref="ColorMode.HSV"/> sets the plane1,
        /// plane2, and plane3 arguments to Hue, Saturation, and Value. <see cref="ColorMode.HSI"/>
        /// sets the plane1, plane2, and plane3 arguments to Hue, Saturation, and Intensity.</param>
        /// <param name="plane1">A lookup table that applies to plane 1 of the image, determined by the mode parameter.</param>
        /// <param name="plane2">A lookup table that applies to plane 2 of the image, determined by the mode parameter.</param>
        /// <param name="plane3">A lookup table that applies to plane 3 of the image, determined by the mode parameter.</param>
        /// <param name="mask">The watershed mask; the coordinate system of this mask must match the source.</param>
        public static void ColorUserLookup(VisionImage source, VisionImage destination, ColorMode mode, Collection<short> plane1, Collection<short> plane2, Collection<short> plane3, VisionImage mask)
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
            // A null mask is allowed; only a disposed one is rejected.
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            // Colour lookup tables here always have 256 entries per plane, which is the 8-bit
            // table size.
            int maxSize = 256;
            short[] plane1Array;
            // A null or empty plane table becomes a null array. The native call then receives null
            // for that plane.
            if (plane1 == null || plane1.Count == 0)
            {
                plane1Array = null;
            }
            else if (plane1.Count >= maxSize)
            {
                // A table with 256 or more entries is passed through whole. Extra entries beyond
                // 256 are not trimmed.
                plane1Array = Utilities.ConvertCollectionToArray<short>(plane1);
            }
            else
            {
                // A shorter table is padded to 256 entries. Every slot past the caller's entries
                // gets the identity value. For example, 10 entries leave indices 10 to 255 mapping
                // to themselves.
                plane1Array = new short[maxSize];
                for (int index = 0; index < plane1.Count; ++index)
                {
                    plane1Array[index] = plane1[index];
                }
                for (int index = plane1.Count; index < maxSize; ++index)
                {
                    plane1Array[index] = (short)index;
                }
            }

            // Plane 2 follows the same null, full and padded rules as plane 1.
            short[] plane2Array;
            if (plane2 == null || plane2.Count == 0)
            {
                plane2Array = null;
            }
            else if (plane2.Count >= maxSize)
            {
                plane2Array = Utilities.ConvertCollectionToArray<short>(plane2);
            }
            else
            {
                plane2Array = new short[maxSize];
                for (int index = 0; index < plane2.Count; ++index)
                {
                    plane2Array[index] = plane2[index];
                }
                for (int index = plane2.Count; index < maxSize; ++index)
                {
                    plane2Array[index] = (short)index;
                }
            }

            // Plane 3 follows the same null, full and padded rules as plane 1.
            short[] plane3Array;
            if (plane3 == null || plane3.Count == 0)
            {
                plane3Array = null;
            }
            else if (plane3.Count >= maxSize)
            {
                plane3Array = Utilities.ConvertCollectionToArray<short>(plane3);
            }
            else
            {
                plane3Array = new short[maxSize];
                for (int index = 0; index < plane3.Count; ++index)
                {
                    plane3Array[index] = plane3[index];
                }
                for (int index = plane3.Count; index < maxSize; ++index)
                {
                    plane3Array[index] = (short)index;
                }
            }

            // Each of the three arrays is either null or holds at least 256 entries when it
            // reaches the native call.
            Utilities.ThrowError(VisionDll.imaqColorLookup(destination._image, source._image, mode, VisionImage.GetIntPtr(mask), plane1Array, plane2Array, plane3Array));
        }

        /// <summary>
        /// Replaces a color plane in the source image and sets the pixels that fall within a specified range to a constant value.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting image with thresholded planes.</param>
        /// <param name="mode">The color model you want to use.</param>
        /// <param name="replaceValue">The value that thresholded pixels from the first plane receive. The range of legal values is 0 to 255, A value of 256 retains the original grayscale value of the pixel.</param>
        /// <param name="plane1Range">Applies to plane 1 of the color image. The range of valid values is dependent on the plane. For an RGB image, the range is 0 to 255 for each plane. For HSL, HSV or HSI images, the range is 0 to 255 for the first and third planes; 0 to 15, 63, or 1 to 255, respectively, for the second plane.</param>
        public static void ColorThreshold(VisionImage source, VisionImage destination, ColorMode mode, int replaceValue, Range plane1Range)
        {
            // Planes 2 and 3 default to the full 0 to 255 range.
            ColorThreshold(source, destination, mode, replaceValue, plane1Range, new Range(0, 255), new Range(0, 255));
        }

        /// <summary>
        /// Replaces a color plane in the source image and sets the pixels that fall within a specified range to a constant value.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting image with thresholded planes.</param>
        /// <param name="mode">The color model you want to use.</param>
        /// <param name="replaceValue">The value that thresholded pixels from the first plane receive. The range of legal values is 0 to 255, A value of 256 retains the original grayscale value of the pixel.</param>
        /// <param name="plane1Range">Applies to plane 1 of the color image. The range of valid values is dependent on the plane. For an RGB image, the range is 0 to 255 for each plane. For HSL, HSV or HSI images, the range is 0 to 255 for the first and third planes; 0 to 15, 63, or 1 to 255, respectively, for the second plane.</param>
        /// <param name="plane2Range">Applies to plane 2 of the color image.</param>
        public static void ColorThreshold(VisionImage source, VisionImage destination, ColorMode mode, int replaceValue, Range plane1Range, Range plane2Range)
        {
            // Plane 3 defaults to the full 0 to 255 range.
            ColorThreshold(source, destination, mode, replaceValue, plane1Range, plane2Range, new Range(0, 255));
        }
        
        /// <summary>
        /// Replaces a color plane in the source image and sets the pixels that fall within a specified range to a constant value.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting image with thresholded planes.</param>
        /// <param name="mode">The color model you want to use.</param>
        /// <param name="replaceValue">The value that thresholded pixels from the first plane receive. The range of legal values is 0 to 255, A value of 256 retains the original grayscale value of the pixel.</param>
        /// <param name="plane1Range">Applies to plane 1 of the color image. The range of valid values is dependent on the plane. For an RGB image, the range is 0 to 255 for each plane. For HSL, HSV or HSI images, the range is 0 to 255 for the first and third planes; 0 to 15, 63, or 1 to 255, respectively, for the second plane.</param>
        /// <param name="plane2Range">Applies to plane 2 of the color image.</param> 
        /// <param name="plane3Range">Applies to plane 3 of the color image.</param>
        public static void ColorThreshold(VisionImage source, VisionImage destination, ColorMode mode, int replaceValue, Range plane1Range, Range plane2Range, Range plane3Range)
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
            // Range is a reference type, so every plane range must be supplied, even the defaulted
            // ones.
            if (plane1Range == null)
            {
                throw new ArgumentNullException("plane1Range");
            }
            if (plane2Range == null)
            {
                throw new ArgumentNullException("plane2Range");
            }
            if (plane3Range == null)
            {
                throw new ArgumentNullException("plane3Range");
            }

            // Each range is converted into its own struct because the native call takes each one
            // by ref.
            CVI_Range cviPlane1Range = new CVI_Range();
            cviPlane1Range.ConvertFromExternal(plane1Range);
            CVI_Range cviPlane2Range = new CVI_Range();
            cviPlane2Range.ConvertFromExternal(plane2Range);
            CVI_Range cviPlane3Range = new CVI_Range();
            cviPlane3Range.ConvertFromExternal(plane3Range);
            // The replace value comes before the colour mode in the native argument order, unlike
            // this method's parameters.
            Utilities.ThrowError(VisionDll.imaqColorThreshold(destination._image, source._image, replaceValue, mode, ref cviPlane1Range, ref cviPlane2Range, ref cviPlane3Range));
        }

        #endregion Color Processing

        #region Grayscale Processing

        /// <summary>
        /// Transforms a grayscale or color image according to the brightness, contrast, and gamma options.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The grayscale image on which to perform the operation.</param>
        /// <param name="options">The options used to calculate the lookup table.</param>
        public static void BcgTransform(VisionImage source, VisionImage destination, BcgOptions options)
        {
            // This delegates with a null mask, so the whole image is processed.
            BcgTransform(source, destination, options, null);
        }

        /// <summary>
        /// Transforms a grayscale or color image according to the brightness, contrast, and gamma options.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The grayscale image on which to perform the operation.</param>
        /// <param name="options">The options used to calculate the lookup table.</param>
        /// <param name="mask">The watershed mask; the coordinate system of this mask must match the source.</param>
        public static void BcgTransform(VisionImage source, VisionImage destination, BcgOptions options, VisionImage mask)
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
            // The mask is optional, so only a disposed mask is rejected here.
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            // The options are converted into an interop struct that the native call reads by ref.
            CVI_BCGOptions cviOptions = new CVI_BCGOptions();
            cviOptions.ConvertFromExternal(options);
            Utilities.ThrowError(VisionDll.imaqBCGTransform(destination._image, source._image, ref cviOptions, VisionImage.GetIntPtr(mask)));
        }

        /// <summary>
        /// Replaces pixel values in a grayscale image or color image with new values according to a calculated histogram.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting equalized image.</param>
        public static void Equalize(VisionImage source, VisionImage destination)
        {
            // With no histogram, no range and no mask, the native call receives a null histogram
            // pointer and a range of 0 to 0.
            Equalize(source, destination, null, null, null);
        }

        /// <summary>
        /// Equalize replaces pixel values in an image with new values according to the calculated histogram.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting equalized image.</param>
        /// <param name="histogramReport">The Image Histogram Report. This report must match the image to equalize.</param>
        public static void Equalize(VisionImage source, VisionImage destination, HistogramReport histogramReport)
        {
            // Omitting the range sends 0 to 0 as the minimum and maximum.
            Equalize(source, destination, histogramReport, null, null);
        }

        /// <summary>
        /// Equalize replaces pixel values in an image with new values according to the calculated histogram.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting equalized image.</param>
        /// <param name="histogramReport">The Image Histogram Report. This report must match the image to equalize.</param>
        /// <param name="pixelRange">The range of pixels to equalize if no histogram is provided.</param>
        public static void Equalize(VisionImage source, VisionImage destination, HistogramReport histogramReport, Range pixelRange)
        {
            // Omitting the mask processes the whole image.
            Equalize(source, destination, histogramReport, pixelRange, null);
        }

        /// <summary>
        /// Equalize replaces pixel values in an image with new values according to the calculated histogram.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting equalized image.</param>
        /// <param name="histogramReport">The Image Histogram Report. This report must match the image to equalize.</param>
        /// <param name="pixelRange">The range of pixels to equalize if no histogram is provided.</param>
        /// <param name="mask">The watershed mask; the coordinate system of this mask must match the source.</param>
        public static void Equalize(VisionImage source, VisionImage destination, HistogramReport histogramReport, Range pixelRange, VisionImage mask)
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
            // A null mask is allowed; only a disposed one is rejected.
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            // A null range is sent as 0 for both the minimum and the maximum. The double bounds
            // are narrowed to float.
            float minimum = pixelRange == null ? 0.0F : (float)pixelRange.Minimum;
            float maximum = pixelRange == null ? 0.0F : (float)pixelRange.Maximum;
            // A supplied histogram is marshalled into unmanaged memory. Without one, a zero
            // pointer is sent in its place.
            if (histogramReport != null)
            {
                // Convert the report to an Array1D of ints
                Array1D histogramReportArray = Utilities.ConvertCollectionToArray1D<int>(histogramReport.Histogram);

                // Create the Priv_Histogram report to be used for equalize
                Priv_HistographReport cviHistogram = new Priv_HistographReport();
                // The interop report refers to the unmanaged array, so that array must stay
                // allocated until the native call returns.
                cviHistogram.ConvertFromExternal(histogramReport, histogramReportArray);

                // The try/finally frees the unmanaged histogram even when ThrowError throws. This
                // prevents a leak on every failing call.
                try
                {
                    Utilities.ThrowError(VisionDll.Priv_Equalize(destination._image, source._image, ref cviHistogram, minimum, maximum, VisionImage.GetIntPtr(mask)));
                }
                finally
                {
                    // Free the Array1D that holds the histogram values
                    Marshal.FreeCoTaskMem(histogramReportArray.Ptr);
                }
            }
            else
            {
                // IntPtr.Zero takes the place of the histogram, so the range bounds are used
                // instead.
                Utilities.ThrowError(VisionDll.Priv_Equalize(destination._image, source._image, IntPtr.Zero, minimum, maximum, VisionImage.GetIntPtr(mask)));
            }
        }

        /// <summary>
        /// Inverts a grayscale image.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting inverted image.</param>
        public static void Inverse(VisionImage source, VisionImage destination)
        {
            // This delegates with a null mask, so the whole image is processed.
            Inverse(source, destination, null);
        }

        /// <summary>
        /// Inverts a grayscale image.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting inverted image.</param>
        /// <param name="mask">The watershed mask; the coordinate system of this mask must match the source.</param>
        public static void Inverse(VisionImage source, VisionImage destination, VisionImage mask)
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
            // A null mask is allowed; only a disposed one is rejected.
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            Utilities.ThrowError(VisionDll.imaqInverse(destination._image, source._image, VisionImage.GetIntPtr(mask)));
        }

        /// <summary>
        /// Transforms pixel values in an image using a lookup table.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting image from applying the user-defined lookup table to the source image.</param>
        /// <param name="table">The lookup table containing the values used to transform the grayscale image. This collection must contain 256 items for 8-bit or 65,536 items for 16-bit images.</param>
        public static void UserLookup(VisionImage source, VisionImage destination, Collection<short> table)
        {
            // This delegates with a null mask, so the whole image is processed.
            UserLookup(source, destination, table, null);
        }

        /// <summary>
        /// Transforms pixel values in an image using a lookup table.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting image from applying the user-defined lookup table to the source image.</param>
        /// <param name="table">The lookup table containing the values used to transform the grayscale image. This collection must contain 256 items for 8-bit or 65,536 items for 16-bit images.</param>
        /// <param name="mask">The watershed mask; the coordinate system of this mask must match the source.</param>
        public static void UserLookup(VisionImage source, VisionImage destination, Collection<short> table, VisionImage mask)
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
            // Unlike the colour lookup, a null table is rejected here rather than passed through
            // as null.
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            // The minimum size for an 8-bit lookup table is 256.
            // For I16, it's 65536.
            int maxSize = 256;
            // The table size depends only on the source type. I16 needs one entry per possible
            // value, and every other type uses 256.
            if (source.Type == ImageType.I16)
            {
                maxSize = 65536;
            }

            // Entries the caller supplied are copied first, and the remaining slots are filled
            // with defaults. For example, 100 entries on a U8 source leave indices 100 to 255 as
            // identity.
            short[] arrayToUse;
            if (table.Count >= maxSize)
            {
                // If the collection holds the full table size or more items, use it;
                // no matter what they are.
                arrayToUse = Utilities.ConvertCollectionToArray<short>(table);
            }
            else
            {
                // If there are less than 256 or 65536 items in the collection,
                // create a new full-sized one from the collection.
                arrayToUse = new short[maxSize];
                for (int index = 0; index < table.Count; ++index)
                {
                    arrayToUse[index] = table[index];
                }
                for (int index = table.Count; index < maxSize; ++index)
                {
                    // Restore the rest of the collection to a default lookup table.
                    // n                     If U8, the value is n.
                    // n <= 32768   If I16, the value is n, and floating-point values are truncated.
                    // n > 32768     If I16, the value is n - 65536, and floating-point values are truncated.
                    arrayToUse[index] = (index <= 32768) ? (short)index : (short)(index - 65536);
                }
            }

            // The array always holds at least the required table size when it reaches the native
            // call.
            Utilities.ThrowError(VisionDll.imaqLookup(destination._image, source._image, arrayToUse, VisionImage.GetIntPtr(mask)));
        }

        #endregion Grayscale Processing

        #region Math

        /// <summary>
        /// Applies a simple mathematical transformation to the source image.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting image of the mathematical transformation.</param>
        /// <param name="mathOperator">The <see cref="NationalInstruments.Vision.Analysis.MathLookupOperator"/> you want to use.</param>
        public static void MathLookup(VisionImage source, VisionImage destination, MathLookupOperator mathOperator)
        {
            // With no constant, the value 0 is used. A default Range instance is supplied because
            // the full overload rejects a null range.
            MathLookup(source, destination, mathOperator, 0.0, new Range(), null);
        }

        /// <summary>
        /// Applies a simple mathematical transformation to the source image.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting image of the mathematical transformation.</param>
        /// <param name="mathOperator">The <see cref="NationalInstruments.Vision.Analysis.MathLookupOperator"/> you want to use.</param>
        /// <param name="x">The constant value used by the operator.</param>
        public static void MathLookup(VisionImage source, VisionImage destination, MathLookupOperator mathOperator, double x)
        {
            // A default Range instance stands in for the clipping range, because null is not
            // accepted.
            MathLookup(source, destination, mathOperator, x, new Range(), null);
        }

        /// <summary>
        /// Applies a simple mathematical transformation to the source image.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting image of the mathematical transformation.</param>
        /// <param name="mathOperator">The <see cref="NationalInstruments.Vision.Analysis.MathLookupOperator"/> you want to use.</param>
        /// <param name="x">The constant value used by the operator.</param>
        /// <param name="pixelRange">The range of acceptable values in the destination image. If a resulting pixel value falls outside this range, it is clipped (floored or ceilinged) to be within this range.</param>
        public static void MathLookup(VisionImage source, VisionImage destination, MathLookupOperator mathOperator, double x, Range pixelRange)
        {
            // This delegates with a null mask, so the whole image is processed.
            MathLookup(source, destination, mathOperator, x, pixelRange, null);
        }

        /// <summary>
        /// Applies a simple mathematical transformation to the source image.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting image of the mathematical transformation.</param>
        /// <param name="mathOperator">The <see cref="NationalInstruments.Vision.Analysis.MathLookupOperator"/> you want to use.</param>
        /// <param name="x">The constant value used by the operator.</param>
        /// <param name="pixelRange">The range of acceptable values in the destination image. If a resulting pixel value falls outside this range, it is clipped (floored or ceilinged) to be within this range.</param>
        /// <param name="mask">The watershed mask; the coordinate system of this mask must match the source.</param>
        public static void MathLookup(VisionImage source, VisionImage destination, MathLookupOperator mathOperator, double x, Range pixelRange, VisionImage mask)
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
            // A null range is rejected here. The defaulting overloads build a new Range instead of
            // passing null.
            if (pixelRange == null)
            {
                throw new ArgumentNullException("pixelRange");
            }
            // The mask is optional, so only a disposed mask is rejected here.
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            // The range bounds and the constant are narrowed from double to float. Any precision
            // beyond float is lost before the native call.
            Utilities.ThrowError(VisionDll.imaqMathTransform(destination._image, source._image, mathOperator, (float)pixelRange.Minimum, (float)pixelRange.Maximum, (float)x, VisionImage.GetIntPtr(mask)));
        }

        /// <summary>
        /// Applies a watershed transformation to the current image.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting image of the watershed transformation.</param>
        public static int WatershedTransform(VisionImage source, VisionImage destination)
        {
            // Eight-neighbour connectivity is used by default.
            return WatershedTransform(source, destination, Connectivity.Connectivity8);
        }

        /// <summary>
        /// Applies a watershed transformation to the current image, using connectivity-n as determined by the input.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The resulting image of the watershed transformation.</param>
        /// <param name="connectivity">The <see cref="NationalInstruments.Vision.Connectivity"/> passed in.</param>
        public static int WatershedTransform(VisionImage source, VisionImage destination, Connectivity connectivity)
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

            // The native call writes the number of segments it found into this out value, which is
            // then returned.
            int segmentCount;
            Utilities.ThrowError(VisionDll.imaqWatershedTransform(destination._image, source._image, connectivity, out segmentCount));
            return segmentCount;
        }

        #endregion Math

        #region Options

        /// <summary>
        /// Gets or sets the number of cores that a scalable algorithm can have access to when executing a Vision function.
        /// </summary>
        [CLSCompliant(false)]
        public static uint CoresUsed
        {
            get
            {
                // The value starts at 0 and is passed by ref. The Get operation has the native
                // call write the core count into it.
                uint result = 0;
                Utilities.ThrowError(VisionDll.imaqMulticoreOptions(CVI_MulticoreOperation.GetCores, ref result));
                return result;
            }
            set
            {
                // The setter passes its own value by ref only to fit the shared native signature.
                // The caller's variable is never affected.
                Utilities.ThrowError(VisionDll.imaqMulticoreOptions(CVI_MulticoreOperation.SetCores, ref value));
            }
        }

        #endregion Options
    }
}
