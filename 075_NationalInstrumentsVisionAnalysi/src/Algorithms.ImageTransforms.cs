using System;
using System.Collections.ObjectModel;

using NationalInstruments.Vision.Internal;
using NationalInstruments.Vision.Analysis.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// The class houses all the Vision Algorithms related
    /// to the geometric ones.
    /// </summary>
    public static partial class Algorithms
    {
        #region Common - Shared with Foundation

        /// <summary>
        /// Converts the source image to the given image type and stores the result in the destination image.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="type">The image type to convert to.</param>
        public static void Cast(VisionImage source, VisionImage destination, ImageType type)
        {
            // This forwards to CommonAlgorithms, which performs any argument checks for this
            // overload.
            CommonAlgorithms.Cast(source, destination, type);
        }

        /// <summary>
        /// Converts the source image to the given image type using a lookup table
        /// and stores the result in the destination image.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="type">The image type to convert to.</param>
        /// <param name="lookupTable">The lookup table used for the conversion.</param>
        public static void Cast(VisionImage source, VisionImage destination, ImageType type, Collection<float> lookupTable)
        {
            // The lookup table is forwarded unchanged. Its validation happens in CommonAlgorithms.
            CommonAlgorithms.Cast(source, destination, type, lookupTable);
        }

        /// <summary>
        /// Converts the source image to the given image type by shifting the pixel values
        /// and stores the result in the destination image.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="type">The image type to convert to.</param>
        /// <param name="numberOfShifts">The number of bits to shift the pixel values.</param>
        public static void Cast(VisionImage source, VisionImage destination, ImageType type, int numberOfShifts)
        {
            // The shift count is forwarded unchanged to CommonAlgorithms.
            CommonAlgorithms.Cast(source, destination, type, numberOfShifts);
        }

        /// <summary>
        /// Copies the source image into the destination image.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        public static void Copy(VisionImage source, VisionImage destination)
        {
            // This forwards to CommonAlgorithms, which performs any argument checks.
            CommonAlgorithms.Copy(source, destination);
        }

        /// <summary>
        /// Applies the scale function to the source image using
        /// the given rectangle area and xy scaling ratios.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="rectangle">The rectangle area in the source image to use when scaling occurs.</param>
        public static void Extract(VisionImage source, VisionImage destination, RectangleContour rectangle)
        {
            // A ratio of 1 on both axes is passed, so the rectangle is extracted without
            // subsampling.
            Extract(source, destination, rectangle, 1, 1);
        }

        /// <summary>
        /// Applies the scale function to the source image using
        /// the given rectangle area and xy scaling ratios.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="rectangle">The rectangle area in the source image to use when scaling occurs.</param>
        public static void Extract(VisionImage source, VisionImage destination, Roi rectangle)
        {
            // A ratio of 1 on both axes is passed, so the rectangle is extracted without
            // subsampling.
            Extract(source, destination, rectangle, 1, 1);
        }
        /// <summary>
        /// Applies the scale function to the source image using
        /// the given rectangle area and xy scaling ratios.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="rectangle">The rectangle area in the source image to use when scaling occurs.</param>
        /// <param name="xSubsample">The x ratio.</param>
        /// <param name="ySubsample">The y ratio.</param>
        public static void Extract(VisionImage source, VisionImage destination, RectangleContour rectangle, int xSubsample, int ySubsample)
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
            // The rectangle is required. Without it there is no source area to convert for the
            // scale call.
            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }

            // The rectangle is converted into the interop struct that is passed by value to the
            // native scale call.
            CVI_Rectangle cviRectangle = new CVI_Rectangle();
            cviRectangle.ConvertFromExternal(rectangle);
            // Extraction uses the smaller scaling mode.
            Utilities.ThrowError(VisionDll.imaqScale(VisionImage.GetIntPtr(destination), source._image, xSubsample, ySubsample, CVI_ScalingMode.Smaller, cviRectangle));
        }

        /// <summary>
        /// Applies the scale function to the source image using
        /// the given rectangle area and xy scaling ratios.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="rectangle">The rectangle area in the source image to use when scaling occurs.</param>
        /// <param name="xSubsample">The x ratio.</param>
        /// <param name="ySubsample">The y ratio.</param>
        public static void Extract(VisionImage source, VisionImage destination, Roi rectangle, int xSubsample, int ySubsample)
        {
            // Only a disposed ROI is rejected here. Any conversion of the ROI to a rectangle is
            // left to ConvertRoiToRectangle.
            Roi.ThrowIfNonNullAndDisposed(rectangle);

            // The ROI is reduced to a rectangle, and that overload repeats the image checks.
            Extract(source, destination, Utilities.ConvertRoiToRectangle(rectangle), xSubsample, ySubsample);
        }
        #endregion Common - Shared with Foundation

        #region Geometric Transforms

        /// <summary>
        /// Copies a rectangular region of the source image to the destination.
        /// The function should only be used when both source and destination are
        /// 8-bit grayscale or color images.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        public static void ImageToImage(VisionImage source, VisionImage destination)
        {
            // The default point and RectangleContour.None are passed as the destination corner and
            // the source rectangle.
            ImageToImage(source, destination, new PointContour(), RectangleContour.None);
        }

        /// <summary>
        /// Copies a rectangular region of the source image to the destination.
        /// The function should only be used when both source and destination are
        /// 8-bit grayscale or color images.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="destinationPoint">The upper left corner of the destination region.</param>
        public static void ImageToImage(VisionImage source, VisionImage destination, PointContour destinationPoint)
        {
            // RectangleContour.None is passed as the source rectangle.
            ImageToImage(source, destination, destinationPoint, RectangleContour.None);
        }

        /// <summary>
        /// Copies a rectangular region of the source image to the destination.
        /// The function should only be used when both source and destination are
        /// 8-bit grayscale or color images.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="destinationPoint">The upper left corner of the destination region.</param>
        /// <param name="sourceRect">The rectangular region of the source image to be copied. </param>
        public static void ImageToImage(VisionImage source, VisionImage destination, PointContour destinationPoint, RectangleContour sourceRect)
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
            if (destinationPoint == null)
            {
                throw new ArgumentNullException("destinationPoint");
            }
            // Both the point and the rectangle are reference types and must be non-null, even when
            // defaulted.
            if (sourceRect == null)
            {
                throw new ArgumentNullException("sourceRect");
            }

            CVI_Rectangle cviSourceRect = new CVI_Rectangle();
            cviSourceRect.ConvertFromExternal(sourceRect);
            CVI_Point dstPoint = new CVI_Point();
            dstPoint.ConvertFromExternal(destinationPoint);
            // The native call takes the destination first, then the source, the source rectangle,
            // and the destination point.
            Utilities.ThrowError(VisionDll.imaqCopyRect(destination._image, source._image, cviSourceRect, dstPoint));
        }

        /// <summary>
        /// Resamples an image to the new dimensions and applies a linear scale factor
        /// to the calibration information. The size of the image increases or decreases
        /// according to the values of the parameters newWidth and newHeight. The
        /// function may be used for any image type.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="newWidth">The width of the destination image in pixels. </param>
        /// <param name="newHeight">The height of the destination image in pixels.</param>
        public static void Resample(VisionImage source, VisionImage destination,
            int newWidth, int newHeight)
        {
            // Zero-order interpolation is the default. RectangleContour.None is passed, which the
            // documentation describes as the entire image.
            Resample(source, destination, newWidth, newHeight, InterpolationMethod.ZeroOrder, RectangleContour.None);
        }

        /// <summary>
        /// Resamples an image to the new dimensions and applies a linear scale factor
        /// to the calibration information. The size of the image increases or decreases
        /// according to the values of the parameters newWidth and newHeight. The
        /// function may be used for any image type.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="newWidth">The width of the destination image in pixels. </param>
        /// <param name="newHeight">The height of the destination image in pixels.</param>
        /// <param name="method">The <see cref="InterpolationMethod"/> to use. </param>
        public static void Resample(VisionImage source, VisionImage destination,
            int newWidth, int newHeight, InterpolationMethod method)
        {
            // RectangleContour.None is passed as the rectangle. The documentation describes an
            // empty rectangle as the entire image.
            Resample(source, destination, newWidth, newHeight, method, RectangleContour.None);
        }

        /// <summary>
        /// Resamples an image to the new dimensions and applies a linear scale factor
        /// to the calibration information. The size of the image increases or decreases
        /// according to the values of the parameters newWidth and newHeight. The
        /// function may be used for any image type.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="newWidth">The width of the destination image in pixels. </param>
        /// <param name="newHeight">The height of the destination image in pixels.</param>
        /// <param name="method">The <see cref="InterpolationMethod"/> to use. </param>
        /// <param name="rectangle">The source image area to analyze. An empty rectangle applies the function to the entire image.</param>
        public static void Resample(VisionImage source, VisionImage destination,
            int newWidth, int newHeight, InterpolationMethod method, Roi rectangle)
        {
            // Only a disposed ROI is rejected before it is converted to a rectangle.
            Roi.ThrowIfNonNullAndDisposed(rectangle);

            Resample(source, destination, newWidth, newHeight, method, Utilities.ConvertRoiToRectangle(rectangle));
        }

        /// <summary>
        /// Resamples an image to the new dimensions and applies a linear scale factor
        /// to the calibration information. The size of the image increases or decreases
        /// according to the values of the parameters newWidth and newHeight. The
        /// function may be used for any image type.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="newWidth">The width of the destination image in pixels. </param>
        /// <param name="newHeight">The height of the destination image in pixels.</param>
        /// <param name="method">The <see cref="InterpolationMethod"/> to use. </param>
        /// <param name="rectangle">The source image area to analyze. An empty rectangle applies the function to the entire image.</param>
        public static void Resample(VisionImage source, VisionImage destination,
            int newWidth, int newHeight, InterpolationMethod method, RectangleContour rectangle)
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
            // A null rectangle is rejected. Callers wanting the whole image pass
            // RectangleContour.None instead.
            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }

            CVI_Rectangle cviSelectionRect = new CVI_Rectangle();
            cviSelectionRect.ConvertFromExternal(rectangle);
            // The interpolation method is sent as an integer because the native call takes an int.
            Utilities.ThrowError(VisionDll.imaqResample(VisionImage.GetIntPtr(destination), source._image, newWidth, newHeight, (int)method, cviSelectionRect));
        }

        /// <summary>
        /// Mirrors, flips, and rotates images horizontally. The function does not use
        /// a copy of image during the transform; image is transformed into the quadrant
        /// specified by the symmetry constant.
        /// </summary>
        /// <param name="source">The source image. </param>
        /// <param name="destination">The mirrored image.</param>
        public static void Symmetry(VisionImage source, VisionImage destination)
        {
            // The default operation is a horizontal mirror.
            Symmetry(source, destination, SymmetryOperation.Horizontal);
        }
        /// <summary>
        /// Mirrors, flips, and rotates images horizontally. The function does not use
        /// a copy of image during the transform; image is transformed into the quadrant
        /// specified by the symmetry constant.
        /// </summary>
        /// <param name="source">The source image. </param>
        /// <param name="destination">The mirrored image.</param>
        /// <param name="operation">The <see cref="SymmetryOperation"/> to use.</param>
        public static void Symmetry(VisionImage source, VisionImage destination, SymmetryOperation operation)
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

            // The operation enum is passed straight to the native flip call.
            Utilities.ThrowError(VisionDll.imaqFlip(destination._image, source._image, operation));
        }

        /// <summary>
        /// Extracts a region of a source image specified by the given mask and copies
        /// that region to the destination image. The size of the destination image
        /// is the same as the size of the source image. The function does not use
        /// a copy of source image during the transform; transformed image is placed
        /// into a new position on destination.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="mask">The 8-bit mask used when extracting the specified region. </param>
        public static void Mask(VisionImage source, VisionImage destination, VisionImage mask)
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
            // Unlike the other operations, the mask is required here and must not be disposed.
            if (mask == null)
            {
                throw new ArgumentNullException("mask");
            }
            mask.ThrowIfDisposed();


            // The native call takes the destination first, then the source, then the mask.
            Utilities.ThrowError(VisionDll.imaqMask(destination._image, source._image, mask._image));
        }

        /// <summary>
        /// Rotates an arbitrary image. The output image is the same
        /// size as the original. The function does not use a copy of the source image
        /// during the transform; the transformed image is placed into a new position
        /// on the destination. Pixels outside the region are filled with 0s. The function
        /// used to determine which pixels are outside the region is linear.
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        /// <param name="angle">The angle in radians by which to rotate the image.
        /// The direction of the rotation is counterclockwise. (OPTIONAL)
        /// DEFAULT: 0.0</param>
        public static void Rotate(VisionImage source, VisionImage destination,
            double angle)
        {
            // The source is checked here because its Type is read to build the default fill before
            // delegating.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // The fill defaults to a PixelValue of the source's type. Bilinear interpolation is
            // used and the original size is kept.
            Rotate(source, destination, angle, new PixelValue(source.Type), InterpolationMethod.Bilinear, true);
        }

        /// <summary>
        /// Rotates an arbitrary image. The output image is the same
        /// size as the original. The function does not use a copy of the source image
        /// during the transform; the transformed image is placed into a new position
        /// on the destination. Pixels outside the region are filled with 0s. The function
        /// used to determine which pixels are outside the region is linear.
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        /// <param name="angle">The angle in radians by which to rotate the image.
        /// The direction of the rotation is counterclockwise. (OPTIONAL)
        /// DEFAULT: 0.0</param>
        /// <param name="fill">The pixel value used to fill the area outside the
        /// rotated image. Use a transparent PixelValue if the image type is
        /// complex. (OPTIONAL)
        /// DEFAULT: 0</param>
        public static void Rotate(VisionImage source, VisionImage destination,
            double angle, PixelValue fill)
        {
            // Bilinear interpolation is used by default, and the original size is kept.
            Rotate(source, destination, angle, fill, InterpolationMethod.Bilinear, true);
        }

        /// <summary>
        /// Rotates an arbitrary image. The output image is the same
        /// size as the original. The function does not use a copy of the source image
        /// during the transform; the transformed image is placed into a new position
        /// on the destination. Pixels outside the region are filled with 0s. The function
        /// used to determine which pixels are outside the region is linear.
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        /// <param name="angle">The angle in radians by which to rotate the image.
        /// The direction of the rotation is counterclockwise. (OPTIONAL)
        /// DEFAULT: 0.0</param>
        /// <param name="fill">The pixel value used to fill the area outside the
        /// rotated image. Use a transparent PixelValue if the image type is
        /// complex. (OPTIONAL)
        /// DEFAULT: 0</param>
        /// <param name="method">The interpolation method used when calculating destination
        /// points. (OPTIONAL)
        /// DEFAULT: InterpolationMethod.Bilinear</param>
        public static void Rotate(VisionImage source, VisionImage destination,
            double angle, PixelValue fill, InterpolationMethod method)
        {
            // The original size is kept by default.
            Rotate(source, destination, angle, fill, method, true);
        }

        /// <summary>
        /// Rotates an arbitrary image. If maintainSize is False, the output image will
        /// only contain pixels from the transformed image. If maintainSize is True,
        /// the image is the same size as the original. The function does not use a
        /// copy of the source image during the transform; the transformed image is
        /// placed into a new position on the destination. Pixels outside the region
        /// are filled with 0s. The function used to determine which pixels are outside
        /// the region is linear.
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        /// <param name="angle">The angle in radians by which to rotate the image.
        /// The direction of the rotation is counterclockwise. (OPTIONAL)
        /// DEFAULT: 0.0</param>
        /// <param name="fill">The pixel value used to fill the area outside the
        /// rotated image. Use a transparent PixelValue if the image type is
        /// complex. (OPTIONAL)
        /// DEFAULT: 0</param>
        /// <param name="method">The interpolation method used when calculating destination
        /// points. (OPTIONAL)
        /// DEFAULT: InterpolationMethod.Bilinear</param>
        /// <param name="maintainSize">The value to maintain the size.
        /// (OPTIONAL)
        /// DEFAULT: True</param>
        public static void Rotate(VisionImage source, VisionImage destination,
            double angle, PixelValue fill, InterpolationMethod method, bool maintainSize)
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
            // The fill value must match the source image type, and this check runs before it is
            // converted.
            source.ThrowIfWrongType(fill);

            CVI_PixValue cviPixel = new CVI_PixValue();
            cviPixel.ConvertFromExternal(fill);
            // The angle is narrowed from double to float. The maintainSize flag is sent to the
            // native call as 1 or 0.
            Utilities.ThrowError(VisionDll.imaqRotate2(destination._image, source._image, (float)angle, cviPixel, method,
                maintainSize ? 1 : 0));
        }

        /// <summary>
        /// Translates an image, offsetting all pixels to the offset
        /// specified by the PointContour. Pixels shifted outside the image are
        /// discarded. Pixels shifted inside the image that have no source pixel are
        /// filled with 0. The function does not use a copy of the source image during
        /// the transform; the shifted image is in a new position in destination.
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        /// <param name="offset">The point contour describing the amount to shift the image (REQUIRED).</param>
        public static void Shift(VisionImage source, VisionImage destination,
            PointContour offset)
        {
            // The source is checked here because its Type is read to build the default fill.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            // The fill defaults to a PixelValue of the source's type.
            Shift(source, destination, offset, new PixelValue(source.Type));
        }

        /// <summary>
        /// Translates an image, offsetting all pixels to the offset
        /// specified by the PointContour. Pixels shifted outside the image are
        /// discarded. Pixels shifted inside the image that have no source pixel are
        /// filled with 0. The function does not use a copy of the source image during
        /// the transform; the shifted image is in a new position in destination.
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        /// <param name="offset">The ROI holding the single point that describes the amount to shift the image (REQUIRED).</param>
        public static void Shift(VisionImage source, VisionImage destination,
            Roi offset)
        {
            // The ROI must hold a single point contour.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            // The offset ROI must be non-null and not disposed before its contents are inspected.
            if (offset == null)
            {
                throw new ArgumentNullException("offset");
            }
            offset.ThrowIfDisposed();
            // This ensures the ROI holds exactly one point, so the cast of the first contour to
            // PointContour below is valid.
            Utilities.ThrowIfNotSinglePoint(offset);

            Shift(source, destination, (PointContour)offset[0].Shape, new PixelValue(source.Type));
        }

        /// <summary>
        /// Translates an image, offsetting all pixels to the offset
        /// specified by the PointContour. Pixels shifted outside the image are
        /// discarded. Pixels shifted inside the image that have no source pixel are
        /// filled with 0. The function does not use a copy of the source image during
        /// the transform; the shifted image is in a new position in destination.
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        /// <param name="offset">The ROI holding the single point that describes the amount to shift the image (REQUIRED).</param>
        /// <param name="fill">The pixel value used to fill the area outside the
        /// shifted image. Use a transparent PixelValue if the image type is
        /// complex.</param>
        public static void Shift(VisionImage source, VisionImage destination,
            Roi offset, PixelValue fill)
        {
            // The source is not checked here; a null source is reported by the overload this one
            // delegates to.
            if (offset == null)
            {
                throw new ArgumentNullException("offset");
            }
            offset.ThrowIfDisposed();
            // This ensures the ROI holds exactly one point before the first contour is cast.
            Utilities.ThrowIfNotSinglePoint(offset);
            Shift(source, destination, (PointContour)offset[0].Shape, fill);
        }


        /// <summary>
        /// Translates an image, offsetting all pixels to the offset
        /// specified by the PointContour. Pixels shifted outside the image are
        /// discarded. Pixels shifted inside the image that have no source pixel are
        /// filled with 0. The function does not use a copy of the source image during
        /// the transform; the shifted image is in a new position in destination.
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        /// <param name="offset">The point contour describing the amount to shift the image (REQUIRED).</param>
        /// <param name="fill">The pixel value used to fill the area outside the
        /// shifted image. Use a transparent PixelValue if the image type is
        /// complex.</param>
        public static void Shift(VisionImage source, VisionImage destination,
            PointContour offset, PixelValue fill)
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
            if (offset == null)
            {
                throw new ArgumentNullException("offset");
            }
            // The fill value must match the source image type.
            source.ThrowIfWrongType(fill);

            CVI_PixValue cviPixel = new CVI_PixValue();
            cviPixel.ConvertFromExternal(fill);
            // The offset is rounded to whole pixels with Math.Round, which uses banker's rounding
            // by default. For example, 2.5 becomes 2 and 3.5 becomes 4.
            Utilities.ThrowError(VisionDll.imaqShift(destination._image, source._image, (int)Math.Round(offset.X), (int)Math.Round(offset.Y),
                cviPixel));
        }

        /// <summary>
        /// Transposes the image source into the image destination.
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        public static void Transpose(VisionImage source, VisionImage destination)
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

            Utilities.ThrowError(VisionDll.imaqTranspose(destination._image, source._image));
        }

        /// <summary>
        /// Finds a rectangular image from the source image using the specified
        /// annulus (ring-shaped ROI) and writes that image in the destination image.
        /// This function copies source pixels in the annulus to the destination
        /// rectangle, performing image reconstruction in the process. Upon completion,
        /// the original image is reconstructed in the destination buffer.
        /// <para>This method unwraps in a direction where the outer base of the
        /// annulus is on the <see cref="RectangleOrientation.BaseInside"/> of the destination.</para>
        /// <para>If the destination buffer supports coordinate system information, the optimal
        /// size of the destination buffer is 2*pi*(Outer Radius). The origin of this smallest
        /// rectangle is at the left-most point of the annulus, with the positive x-axis
        /// running from Inner Radius to Outer Radius and the positive y-axis extending from the
        /// left-most to the right-most point of the outer edge of the annulus.</para>
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        /// <param name="annulus">The annulus from which the reconstruction should occur.</param>
        public static void Unwrap(VisionImage source, VisionImage destination, Roi annulus)
        {
            // The annulus ROI must be non-null, not disposed, and hold exactly one annulus before
            // the cast below.
            if (annulus == null)
            {
                throw new ArgumentNullException("annulus");
            }
            annulus.ThrowIfDisposed();
            Utilities.ThrowIfNotSingleAnnulus(annulus);

            // The defaults are BaseInside orientation and zero-order interpolation.
            Unwrap(source, destination, (AnnulusContour)annulus[0].Shape, RectangleOrientation.BaseInside, InterpolationMethod.ZeroOrder);
        }

        /// <summary>
        /// Finds a rectangular image from the source image using the specified
        /// annulus (ring-shaped ROI) and writes that image in the destination image.
        /// This function copies source pixels in the annulus to the destination
        /// rectangle, performing image reconstruction in the process. Upon completion,
        /// the original image is reconstructed in the destination buffer.
        /// <para>This method unwraps in a direction where the outer base of the
        /// annulus is on the <see cref="RectangleOrientation.BaseInside"/> of the destination.</para>
        /// <para>If the destination buffer supports coordinate system information, the optimal
        /// size of the destination buffer is 2*pi*(Outer Radius). The origin of this smallest
        /// rectangle is at the left-most point of the annulus, with the positive x-axis
        /// running from Inner Radius to Outer Radius and the positive y-axis extending from the
        /// left-most to the right-most point of the outer edge of the annulus.</para>
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        /// <param name="annulus">The annulus from which the reconstruction should occur.</param>
        public static void Unwrap(VisionImage source, VisionImage destination, AnnulusContour annulus)
        {
            // The defaults are BaseInside orientation and zero-order interpolation.
            Unwrap(source, destination, annulus, RectangleOrientation.BaseInside, InterpolationMethod.ZeroOrder);
        }

        /// <summary>
        /// Finds a rectangular image from the source image using the specified
        /// annulus (ring-shaped ROI) and writes that image in the destination image.
        /// This function copies source pixels in the annulus to the destination
        /// rectangle, performing image reconstruction in the process. Upon completion,
        /// the original image is reconstructed in the destination buffer.
        /// <para>If the destination buffer supports coordinate system information, the optimal
        /// size of the destination buffer is 2*pi*(Outer Radius). The origin of this smallest
        /// rectangle is at the left-most point of the annulus, with the positive x-axis
        /// running from Inner Radius to Outer Radius and the positive y-axis extending from the
        /// left-most to the right-most point of the outer edge of the annulus.</para>
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        /// <param name="annulus">The annulus from which the reconstruction should occur.</param>
        /// <param name="orientation">The orientation of the annulus.</param>
        public static void Unwrap(VisionImage source, VisionImage destination, Roi annulus, RectangleOrientation orientation)
        {
            if (annulus == null)
            {
                throw new ArgumentNullException("annulus");
            }
            annulus.ThrowIfDisposed();
            Utilities.ThrowIfNotSingleAnnulus(annulus);

            // Zero-order interpolation is used by default.
            Unwrap(source, destination, (AnnulusContour)annulus[0].Shape, orientation, InterpolationMethod.ZeroOrder);
        }

        /// <summary>
        /// Finds a rectangular image from the source image using the specified
        /// annulus (ring-shaped ROI) and writes that image in the destination image.
        /// This function copies source pixels in the annulus to the destination
        /// rectangle, performing image reconstruction in the process. Upon completion,
        /// the original image is reconstructed in the destination buffer.
        /// <para>If the destination buffer supports coordinate system information, the optimal
        /// size of the destination buffer is 2*pi*(Outer Radius). The origin of this smallest
        /// rectangle is at the left-most point of the annulus, with the positive x-axis
        /// running from Inner Radius to Outer Radius and the positive y-axis extending from the
        /// left-most to the right-most point of the outer edge of the annulus.</para>
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        /// <param name="annulus">The annulus from which the reconstruction should occur.</param>
        /// <param name="orientation">The orientation of the annulus.</param>
        public static void Unwrap(VisionImage source, VisionImage destination, AnnulusContour annulus, RectangleOrientation orientation)
        {
            // Zero-order interpolation is used by default.
            Unwrap(source, destination, annulus, orientation, InterpolationMethod.ZeroOrder);
        }

        /// <summary>
        /// Finds a rectangular image from the source image using the specified
        /// annulus (ring-shaped ROI) and writes that image in the destination image.
        /// This function copies source pixels in the annulus to the destination
        /// rectangle, performing image reconstruction in the process. Upon completion,
        /// the original image is reconstructed in the destination buffer.
        /// <para>If the destination buffer supports coordinate system information, the optimal
        /// size of the destination buffer is 2*pi*(Outer Radius). The origin of this smallest
        /// rectangle is at the left-most point of the annulus, with the positive x-axis
        /// running from Inner Radius to Outer Radius and the positive y-axis extending from the
        /// left-most to the right-most point of the outer edge of the annulus.</para>
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        /// <param name="annulus">The annulus from which the reconstruction should occur.</param>
        /// <param name="orientation">The orientation of the annulus.</param>
        /// <param name="method">The <see cref="InterpolationMethod"/> to use when unwrapping.</param>
        public static void Unwrap(VisionImage source, VisionImage destination, Roi annulus, RectangleOrientation orientation, InterpolationMethod method)
        {
            if (annulus == null)
            {
                throw new ArgumentNullException("annulus");
            }
            annulus.ThrowIfDisposed();
            // This ensures the ROI holds exactly one annulus before the first contour is cast to
            // AnnulusContour.
            Utilities.ThrowIfNotSingleAnnulus(annulus);

            Unwrap(source, destination, (AnnulusContour)annulus[0].Shape, orientation, method);
        }

        /// <summary>
        /// Finds a rectangular image from the source image using the specified
        /// annulus (ring-shaped ROI) and writes that image in the destination image.
        /// This function copies source pixels in the annulus to the destination
        /// rectangle, performing image reconstruction in the process. Upon completion,
        /// the original image is reconstructed in the destination buffer.
        /// <para>If the destination buffer supports coordinate system information, the optimal
        /// size of the destination buffer is 2*pi*(Outer Radius). The origin of this smallest
        /// rectangle is at the left-most point of the annulus, with the positive x-axis
        /// running from Inner Radius to Outer Radius and the positive y-axis extending from the
        /// left-most to the right-most point of the outer edge of the annulus.</para>
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        /// <param name="annulus">The annulus from which the reconstruction should occur.</param>
        /// <param name="orientation">The orientation of the annulus.</param>
        /// <param name="method">The <see cref="InterpolationMethod"/> to use when unwrapping.</param>
        public static void Unwrap(VisionImage source, VisionImage destination, AnnulusContour annulus, RectangleOrientation orientation, InterpolationMethod method)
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
            // AnnulusContour is a reference type, so a null annulus is rejected before conversion.
            if (annulus == null)
            {
                throw new ArgumentNullException("annulus");
            }

            CVI_Annulus cviAnnulus = new CVI_Annulus();
            cviAnnulus.ConvertFromExternal(annulus);
            // The annulus is converted into an interop struct and passed to the native call
            // together with the orientation and method.
            Utilities.ThrowError(VisionDll.imaqUnwrapImage(destination._image, source._image, cviAnnulus, orientation, method));
        }

        /// <summary>
        /// Creates a three-dimensional surface map of the source image
        /// using the source intensities as heights. This 3D view of the image is useful for
        /// finding regions of bright intensity. By changing the angle at which the source image
        /// is viewed, you may also find dark spots. Use this in addition to the pixel information found
        /// when using the Image Pixel Tool.
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        public static void View3D(VisionImage source, VisionImage destination)
        {
            // A new View3DOptions instance supplies the default rendering settings.
            View3D(source, destination, new View3DOptions());
        }

        /// <summary>
        /// Creates a three-dimensional surface map of the source image
        /// using the source intensities as heights. This 3D view of the image is useful for
        /// finding regions of bright intensity. By changing the angle at which the source image
        /// is viewed, you may also find dark spots. Use this in addition to the pixel information found
        /// when using the Image Pixel Tool.
        /// </summary>
        /// <param name="source">The source image (REQUIRED).</param>
        /// <param name="destination">The destination image (REQUIRED).</param>
        /// <param name="options">The <see cref="View3DOptions"/> that describe how to render the 3D image.</param>
        public static void View3D(VisionImage source, VisionImage destination, View3DOptions options)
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
            // Null options are rejected, because they are converted into an interop struct that
            // the native call reads by ref.
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }


            CVI_View3DOptions cviOptions = new CVI_View3DOptions();
            cviOptions.ConvertFromExternal(options);
            Utilities.ThrowError(VisionDll.imaqView3D(destination._image, source._image, ref cviOptions));
        }

        #endregion Geometric Transforms

        /// <summary>
        /// Gets information to use when applying the necessary transformation to
        /// an image to make it fit in a match zone.
        /// </summary>
        /// <param name="template">The template image (REQUIRED).</param>
        public static void LearnPattern(VisionImage template)
        {
            // A new LearnPatternOptions instance is used, with null passed as the third argument.
            LearnPattern(template, new LearnPatternOptions(), null);
        }
        
        /// <summary>
        /// Gets information to use when applying the necessary transformation to
        /// an image to make it fit in a match zone.
        /// </summary>
        /// <param name="template">The template image (REQUIRED).</param>
        /// <param name="options">The options describing what information to learn.</param>
        public static void LearnPattern(VisionImage template, LearnPatternOptions options)
        {
            // Null is passed as the third argument to the three-argument overload.
            LearnPattern(template, options, null);
        }
    }
}
