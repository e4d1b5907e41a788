using System;
using System.Collections.ObjectModel;
using System.ComponentModel;


using CVIImage = System.IntPtr;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Provides a variety of custom vision algorithms.
    /// </summary>
    public static partial class Algorithms
    {
        /// <summary>
        /// Converts pixel coordinates in an image to real world coordinates.
        /// </summary>
        /// <param name="calibratedImage">The calibrated source image.</param>
        /// <param name="pixelPoints">The pixel (rectangle) points.</param>
        /// <returns>Returns the <see cref="CoordinatesReport"/>, a structure containing the converted contour(s), axis information, and calibration status.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static CoordinatesReport ConvertPixelToRealWorldCoordinates(VisionImage calibratedImage, Roi pixelPoints)
        {
            // The ROI is checked here because this overload reads it before delegating. The image
            // is checked only in the collection overload, so a null ROI is reported before a null
            // image.
            if (null == pixelPoints)
                throw new ArgumentNullException("pixelPoints");
            pixelPoints.ThrowIfDisposed();

            // An ROI is flattened to its points. The report therefore describes those points, not
            // the ROI's shapes.
            Collection<PointContour> pixelPoints_col = Vision.Internal.Utilities.ConvertRoiToPoints(pixelPoints);
            return ConvertPixelToRealWorldCoordinates(calibratedImage, pixelPoints_col);
        }

        /// <summary>
        /// Converts pixel coordinates in an image to real world coordinates.
        /// </summary>
        /// <param name="calibratedImage">The calibrated source image from which you want to convert pixel coordinates to real world coordinates.</param>
        /// <param name="pixelPoint">The point to convert to real world coordinates.</param>
        /// <returns>Returns the <see cref="CoordinatesReport"/>, a structure containing the converted contour(s), axis information, and calibration status.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static CoordinatesReport ConvertPixelToRealWorldCoordinates(VisionImage calibratedImage, PointContour pixelPoint)
        {
            if (null == pixelPoint)
                throw new ArgumentNullException("pixelPoint");

            // A single point is wrapped in a one-element collection, so the report holds exactly
            // one converted point.
            Collection<PointContour> pixelPoints_col = new Collection<PointContour> { pixelPoint };
            return ConvertPixelToRealWorldCoordinates(calibratedImage, pixelPoints_col);
        }

        /// <summary>
        /// Converts pixel coordinates in an image to real world coordinates.
        /// </summary>
        /// <param name="calibratedImage">The calibrated source image from which you want to convert pixel coordinates to real world coordinates.</param>
        /// <param name="pixelPoints">The points to convert to real world coordinates.</param>
        /// <returns>Returns the <see cref="CoordinatesReport"/>, a structure containing the converted contour(s), axis information, and calibration status.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static CoordinatesReport ConvertPixelToRealWorldCoordinates(VisionImage calibratedImage, Collection<PointContour> pixelPoints)
        {
            // The image and the point collection are validated here, since every other
            // pixel-to-real-world overload ends up calling this one.
            if (null == calibratedImage)
                throw new ArgumentNullException("calibratedImage");
            calibratedImage.ThrowIfDisposed();

            if (null == pixelPoints)
                throw new ArgumentNullException("pixelPoints");

            // The point count sent to the native call is taken from the converted array. This
            // keeps the count in step with the data, even for an empty collection.
            Vision.Internal.CVI_PointFloat[] cvi_pixelPoints = Vision.Internal.Utilities.ConvertCollectionToArray<PointContour, Vision.Internal.CVI_PointFloat>(pixelPoints);
            IntPtr retVal = Internal.VisionDll.imaqTransformPixelToRealWorld(calibratedImage._image, cvi_pixelPoints, cvi_pixelPoints.Length);
            // The error check runs before the returned pointer is read into a report. A failed
            // conversion therefore throws instead of producing a report from a failure result.
            Vision.Internal.Utilities.ThrowError(retVal);
            return Vision.Internal.Utilities.ConvertIntPtrToStructure<CoordinatesReport, Internal.CVI_TransformReport>(retVal, true);
        }

        /// <summary>
        /// Converts real world coordinates of an image to pixel.
        /// </summary>
        /// <param name="calibratedImage">The calibrated source image from which you want to convert pixel coordinates.</param>
        /// <param name="realWorldPoints">The real world points.</param>
        /// <returns>Returns the <see cref="CoordinatesReport"/>, a structure containing the converted contour(s), axis information, and calibration status.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static CoordinatesReport ConvertRealWorldToPixelCoordinates(VisionImage calibratedImage, Roi realWorldPoints)
        {
            // This mirrors the pixel-to-real-world ROI overload. The ROI is validated first and
            // the image later, in the collection overload.
            if (null == realWorldPoints)
                throw new ArgumentNullException("realWorldPoints");
            realWorldPoints.ThrowIfDisposed();

            // The ROI is reduced to its points before conversion, so only point coordinates take
            // part.
            Collection<PointContour> realWorldPoints_col = Vision.Internal.Utilities.ConvertRoiToPoints(realWorldPoints);
            return ConvertRealWorldToPixelCoordinates(calibratedImage, realWorldPoints_col);
        }

        /// <summary>
        /// Converts real world coordinates of an image to pixel.
        /// </summary>
        /// <param name="calibratedImage">The calibrated source image from which you want to convert real world coordinates to pixel coordinates.</param>
        /// <param name="realWorldPoint">The point to convert to pixel coordinates.</param>
        /// <returns>Returns the <see cref="CoordinatesReport"/>, a structure containing the converted contour(s), axis information, and calibration status.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static CoordinatesReport ConvertRealWorldToPixelCoordinates(VisionImage calibratedImage, PointContour realWorldPoint)
        {
            if (null == realWorldPoint)
                throw new ArgumentNullException("realWorldPoint");

            // A single real-world point becomes a one-element collection, giving a report with one
            // entry.
            Collection<PointContour> realWorldPoints_col = new Collection<PointContour> { realWorldPoint };
            return ConvertRealWorldToPixelCoordinates(calibratedImage, realWorldPoints_col);
        }

        /// <summary>
        /// Converts real world coordinates of an image to pixel.
        /// </summary>
        /// <param name="calibratedImage">The calibrated source image from which you want to convert real world coordinates to pixel coordinates.</param>
        /// <param name="realWorldPoints">The points to convert to pixel coordinates.</param>
        /// <returns>Returns the <see cref="CoordinatesReport"/>, a structure containing the converted contour(s), axis information, and calibration status.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static CoordinatesReport ConvertRealWorldToPixelCoordinates(VisionImage calibratedImage, Collection<PointContour> realWorldPoints)
        {
            // All real-world-to-pixel overloads route here, so this is the one place where the
            // image and collection are checked.
            if (null == calibratedImage)
                throw new ArgumentNullException("calibratedImage");
            calibratedImage.ThrowIfDisposed();

            if (null == realWorldPoints)
                throw new ArgumentNullException("realWorldPoints");

            Vision.Internal.CVI_PointFloat[] cvi_realWorldPoints = Vision.Internal.Utilities.ConvertCollectionToArray<PointContour, Vision.Internal.CVI_PointFloat>(realWorldPoints);
            // The length argument comes from the converted array, so it always matches the buffer
            // passed alongside it.
            IntPtr retVal = Internal.VisionDll.imaqTransformRealWorldToPixel(calibratedImage._image, cvi_realWorldPoints, cvi_realWorldPoints.Length);
            // The check comes before conversion so that a failure result is never turned into a
            // CoordinatesReport.
            Vision.Internal.Utilities.ThrowError(retVal);
            return Vision.Internal.Utilities.ConvertIntPtrToStructure<CoordinatesReport, Internal.CVI_TransformReport>(retVal, true);
        }

        /// <summary>
        /// Corrects the lens distortion of the source calibrated image using the calibration information associated with the image.
        /// </summary>
        /// <param name="source">The calibrated source image to which you want to apply distortion correction.</param>
        /// <param name="destination">The undistorted image.</param>
        /// <param name="fill">The background to place in the corrected image. If the background is unknown, NaInf() is used as the background value. When set to Vision.Analysis.PixelValue.IndeterminateValue, this input specifies that imaqCorrectCalibratedImage returns a virtual image that defines a list of pixels that can be mapped into the destination calibrated image.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void CorrectCalibratedImage(VisionImage source, VisionImage destination, PixelValue fill)
        {
            // By default, correction uses zero-order interpolation and no ROI.
            CorrectCalibratedImage(source, destination, fill, InterpolationMethod.ZeroOrder, null);
        }

        /// <summary>
        /// Corrects the lens distortion of the source calibrated image using the calibration information associated with the image.
        /// </summary>
        /// <param name="source">The calibrated source image to which you want to apply distortion correction.</param>
        /// <param name="destination">The undistorted image.</param>
        /// <param name="fill">The background to place in the corrected image. If the background is unknown, NaInf() is used as the background value. When set to Vision.Analysis.PixelValue.IndeterminateValue, this input specifies that imaqCorrectCalibratedImage returns a virtual image that defines a list of pixels that can be mapped into the destination calibrated image.</param>
        /// <param name="interpolationMethod">Specifies the interpolation method used when the corrected image uses source pixels that straddle more than one destination pixel.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void CorrectCalibratedImage(VisionImage source, VisionImage destination, PixelValue fill, InterpolationMethod interpolationMethod)
        {
            // No ROI is given here; the full overload accepts a null ROI.
            CorrectCalibratedImage(source, destination, fill, interpolationMethod, null);
        }

        /// <summary>
        /// Corrects the lens distortion of the source calibrated image using the calibration information associated with the image.
        /// </summary>
        /// <param name="source">The calibrated source image to which you want to apply distortion correction.</param>
        /// <param name="destination">The undistorted image.</param>
        /// <param name="fill">The background to place in the corrected image. If the background is unknown, NaInf() is used as the background value. When set to Vision.Analysis.PixelValue.IndeterminateValue, this input specifies that imaqCorrectCalibratedImage returns a virtual image that defines a list of pixels that can be mapped into the destination calibrated image.</param>
        /// <param name="interpolationMethod">Specifies the interpolation method used when the corrected image uses source pixels that straddle more than one destination pixel.</param>
        /// <param name="roi">Specifies an ROI containing a list of regions to process in the corrected image.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void CorrectCalibratedImage(VisionImage source, VisionImage destination, 
            PixelValue fill, InterpolationMethod interpolationMethod, Roi roi)
        {
            if (null == source)
                throw new ArgumentNullException("source");
            source.ThrowIfDisposed();
            if (null == destination)
                throw new ArgumentNullException("destination");
            destination.ThrowIfDisposed();
            // A null ROI is allowed here; only a non-null ROI that has already been disposed is
            // rejected.
            Roi.ThrowIfNonNullAndDisposed(roi);

            // Both a given ROI and a null one are passed on through GetIntPtr.
            IntPtr roiPtr = Roi.GetIntPtr(roi);

            // Destination comes before source in the native argument order. Swapping them would
            // write into the wrong image.
            int errVal = Internal.VisionDll.imaqCorrectCalibratedImage(VisionImage.GetIntPtr(destination), source._image, 
                fill.CVI_PixValue, (int)interpolationMethod, roiPtr);
            Vision.Internal.Utilities.ThrowError(errVal);
        }

        /// <summary>
        /// Learns the calibration template image using a circular grid pattern.
        /// </summary>
        /// <param name="image">The original template image.</param>
        /// <returns>Returns the quality of the learning. A value of 1 indicates the highest quality, and 0 indicates the worst quality.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static double LearnCalibrationGrid(VisionImage image)
        {
            // The defaults are freshly constructed grid and learn options with no ROI. Callers who
            // need a non-default grid pitch or size must use an overload.
            return LearnCalibrationGrid(image, new CalibrationGridOptions(), new LearnCalibrationOptions(), null);
        }

        /// <summary>
        /// Learns the calibration template image using a circular grid pattern.
        /// </summary>
        /// <param name="image">The original template image.</param>
        /// <param name="calibrationGridOptions">The options that define characteristics of the grid, such as its size and pitch, and parameters used in grid detection.</param>
        /// <returns>Returns the quality of the learning. A value of 1 indicates the highest quality, and 0 indicates the worst quality.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static double LearnCalibrationGrid(VisionImage image, CalibrationGridOptions calibrationGridOptions)
        {
            return LearnCalibrationGrid(image, calibrationGridOptions, new LearnCalibrationOptions(), null);
        }

        /// <summary>
        /// Learns the calibration template image using a circular grid pattern.
        /// </summary>
        /// <param name="image">The original template image.</param>
        /// <param name="calibrationGridOptions">The options that define characteristics of the grid, such as its size and pitch, and parameters used in grid detection.</param>
        /// <param name="learnCalibrationOptions">The options that determine which learning algorithm to apply and other characteristics.</param> 
        /// <returns>Returns the quality of the learning. A value of 1 indicates the highest quality, and 0 indicates the worst quality.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static double LearnCalibrationGrid(VisionImage image, 
            CalibrationGridOptions calibrationGridOptions, 
            LearnCalibrationOptions learnCalibrationOptions)
        {
            return LearnCalibrationGrid(image, calibrationGridOptions, learnCalibrationOptions, null);
        }

        /// <summary>
        /// Learns the calibration template image using a circular grid pattern.
        /// </summary>
        /// <param name="image">The original template image.</param>
        /// <param name="calibrationGridOptions">The options that define characteristics of the grid, such as its size and pitch, and parameters used in grid detection.</param>
        /// <param name="learnCalibrationOptions">The options that determine which learning algorithm to apply and other characteristics.</param>
        /// <param name="roi">A region of interest describing a bounding rectangle around the grid you want to search for.</param>
        /// <returns>Returns the quality of the learning. A value of 1 indicates the highest quality, and 0 indicates the worst quality.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static double LearnCalibrationGrid(VisionImage image, 
            CalibrationGridOptions calibrationGridOptions, 
            LearnCalibrationOptions learnCalibrationOptions, 
            Roi roi)
        {
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();

            if (null == calibrationGridOptions)
                throw new ArgumentNullException("calibrationGridOptions");
            if (null == learnCalibrationOptions)
                throw new ArgumentNullException("learnCalibrationOptions");
            // The ROI is optional here as well; only a disposed, non-null ROI is rejected.
            Roi.ThrowIfNonNullAndDisposed(roi);

            IntPtr roiPtr = Roi.GetIntPtr(roi);
            
            // Each managed option object is converted into its native counterpart before the call.
            // The native side receives these by reference.
            Vision.Internal.CVI_LearnCalibrationOptions cvi_learnCalibrationOptions = new Vision.Internal.CVI_LearnCalibrationOptions();
            cvi_learnCalibrationOptions.ConvertFromExternal(learnCalibrationOptions);
            Vision.Internal.CVI_GridDescriptor cvi_gridDescriptor = new Vision.Internal.CVI_GridDescriptor();
            cvi_gridDescriptor.ConvertFromExternal(calibrationGridOptions.GridDescriptor);
            Vision.Internal.CVI_CoordinateSystem cvi_axisInfo = new Vision.Internal.CVI_CoordinateSystem();
            // The axis information is read from the learn options, not passed separately, so it
            // travels with learnCalibrationOptions.
            cvi_axisInfo.ConvertFromExternal(learnCalibrationOptions.AxisInfo);
            Vision.Internal.CVI_RangeFloat cvi_thresholdRange = new Vision.Internal.CVI_RangeFloat();
            // The threshold range comes from the grid options, next to the grid descriptor.
            cvi_thresholdRange.ConvertFromExternal(calibrationGridOptions.ThresholdRange);

            // The native call reports quality as a float, which is widened to double on return.
            float quality;
            int retVal = Internal.VisionDll.imaqLearnCalibrationGrid(image._image, roiPtr, ref cvi_learnCalibrationOptions, 
                ref cvi_gridDescriptor, ref cvi_axisInfo, ref cvi_thresholdRange, out quality);
            Vision.Internal.Utilities.ThrowError(retVal);
            return quality;
        }

        /// <summary>
        /// Learns the internal calibration data using the data provided in the reference points.
        /// </summary>
        /// <param name="image">The original template image (8 bits per pixel or greater).</param>
        /// <param name="pixelCoordinates">The pixel component of the reference points.</param>
        /// <param name="realWorldCoordinates">The real-world component of the reference points.</param>
        /// <returns>Returns the quality of the learning. A value of 1 indicates the highest quality, and 0 indicates the worst quality.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static double LearnCalibrationPoints(VisionImage image, Collection<PointContour> pixelCoordinates, 
            Collection<PointContour> realWorldCoordinates)
        {
            // The defaults are fresh learn options, a fresh GridDescriptor and no ROI.
            return LearnCalibrationPoints(image, pixelCoordinates, realWorldCoordinates, new LearnCalibrationOptions(), 
                new GridDescriptor(), null);
        }

        /// <summary>
        /// Learns the internal calibration data using the data provided in the reference points.
        /// </summary>
        /// <param name="image">The original template image (8 bits per pixel or greater).</param>
        /// <param name="pixelCoordinates">The pixel component of the reference points.</param>
        /// <param name="realWorldCoordinates">The real-world component of the reference points.</param>
        /// <param name="learnCalibrationOptions">The options that determine which learning algorithm to apply and other characteristics.</param>
        /// <returns>Returns the quality of the learning. A value of 1 indicates the highest quality, and 0 indicates the worst quality.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static double LearnCalibrationPoints(VisionImage image, 
             Collection<PointContour> pixelCoordinates, 
             Collection<PointContour> realWorldCoordinates, 
             LearnCalibrationOptions learnCalibrationOptions)
        {
            return LearnCalibrationPoints(image, pixelCoordinates, realWorldCoordinates, learnCalibrationOptions, 
                new GridDescriptor(), null);
        }

        /// <summary>
        /// Learns the internal calibration data using the data provided in the reference points.
        /// </summary>
        /// <param name="image">The original template image (8 bits per pixel or greater).</param>
        /// <param name="pixelCoordinates">The pixel component of the reference points.</param>
        /// <param name="realWorldCoordinates">The real-world component of the reference points.</param>
        /// <param name="learnCalibrationOptions">The options that determine which learning algorithm to apply and other characteristics.</param>
        /// <param name="grid">The properties of the grid. The operator uses the grid properties to compute an initial estimate of the calibration transform and to validate the learning process.</param>
        /// <returns>Returns the quality of the learning. A value of 1 indicates the highest quality, and 0 indicates the worst quality.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static double LearnCalibrationPoints(VisionImage image, 
            Collection<PointContour> pixelCoordinates, 
            Collection<PointContour> realWorldCoordinates,
            LearnCalibrationOptions learnCalibrationOptions,
            GridDescriptor grid)
        {
            return LearnCalibrationPoints(image, pixelCoordinates, realWorldCoordinates, learnCalibrationOptions, 
                grid, null);
        }

        /// <summary>
        /// Learns the internal calibration data using the data provided in the reference points.
        /// </summary>
        /// <param name="image">The original template image (8 bits per pixel or greater).</param>
        /// <param name="pixelCoordinates">The pixel component of the reference points.</param>
        /// <param name="realWorldCoordinates">The real-world component of the reference points.</param>
        /// <param name="learnCalibrationOptions">The options that determine which learning algorithm to apply and other characteristics.</param>
        /// <param name="grid">The properties of the grid. The operator uses the grid properties to compute an initial estimate of the calibration transform and to validate the learning process.</param>
        /// <param name="roi">A region of interest describing a bounding rectangle around the grid you want to search for.</param>
        /// <returns>Returns the quality of the learning. A value of 1 indicates the highest quality, and 0 indicates the worst quality.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static double LearnCalibrationPoints(VisionImage image,
            Collection<PointContour> pixelCoordinates,
            Collection<PointContour> realWorldCoordinates,
            LearnCalibrationOptions learnCalibrationOptions,
            GridDescriptor grid,
            Roi roi)
        {
            // Each required input is checked before any native structure is built, so a null
            // argument throws without allocating anything.
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();
            if (null == pixelCoordinates)
                throw new ArgumentNullException("pixelCoordinates");
            if (null == realWorldCoordinates)
                throw new ArgumentNullException("realWorldCoordinates");
            if (null == learnCalibrationOptions)
                throw new ArgumentNullException("learnCalibrationOptions");
            if (null == grid)
                throw new ArgumentNullException("grid");
            // The ROI stays optional here; a null ROI is passed on through GetIntPtr.
            Roi.ThrowIfNonNullAndDisposed(roi);

            IntPtr roiPtr = Roi.GetIntPtr(roi);
            
            Vision.Internal.CVI_LearnCalibrationOptions cvi_learnCalibrationOptions = new Vision.Internal.CVI_LearnCalibrationOptions();
            cvi_learnCalibrationOptions.ConvertFromExternal(learnCalibrationOptions);
            Internal.CVI_CalibrationPoints cvi_calibrationPoints = new Internal.CVI_CalibrationPoints();
            // The pixel and real-world collections are combined into one native structure of
            // reference point pairs.
            cvi_calibrationPoints.ConvertFromExternal(pixelCoordinates, realWorldCoordinates);
            // From this point on, the point structure is released in the finally block, whether
            // the native call succeeds or ThrowError throws.
            try
            {
                Vision.Internal.CVI_GridDescriptor cvi_grid = new Vision.Internal.CVI_GridDescriptor();
                cvi_grid.ConvertFromExternal(grid);
                Vision.Internal.CVI_CoordinateSystem cvi_axis = new Vision.Internal.CVI_CoordinateSystem();
                // As with grid learning, the axis system is taken from
                // learnCalibrationOptions.AxisInfo.
                cvi_axis.ConvertFromExternal(learnCalibrationOptions.AxisInfo);

                float quality;
                int retVal = Internal.VisionDll.imaqLearnCalibrationPoints(image._image, ref cvi_calibrationPoints, roiPtr,
                    ref cvi_learnCalibrationOptions, ref cvi_grid, ref cvi_axis, out quality);
                Vision.Internal.Utilities.ThrowError(retVal);
                return quality;
            }
            finally
            {
                // Dispose runs on every exit from the try, including exceptions thrown by
                // ThrowError.
                cvi_calibrationPoints.Dispose();
            }
        }

        /// <summary>
        /// Specifies calibration information for manual calibration.  
        /// </summary>
        /// <param name="image">The image you want to update with calibration information.</param>
        /// <param name="system">Specifies the axis placement and orientation.</param>
        /// <param name="grid">The grid description.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void SetSimpleCalibration(VisionImage image, CoordinateSystem system, GridDescriptor grid)
        {
            // The defaults are ScalingMethod.None and learnTable set to false.
            SetSimpleCalibration(image, system, grid, ScalingMethod.None, false);
        }

        /// <summary>
        /// Specifies calibration information for manual calibration.  
        /// </summary>
        /// <param name="image">The image you want to update with calibration information.</param>
        /// <param name="system">Specifies the axis placement and orientation.</param>
        /// <param name="grid">The grid description.</param>
        /// <param name="method">Specifies what method to use to remove scaling.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void SetSimpleCalibration(VisionImage image, 
            CoordinateSystem system, GridDescriptor grid, 
            ScalingMethod method)
        {
            // learnTable defaults to false here.
            SetSimpleCalibration(image, system, grid, method, false);
        }

        /// <summary>
        /// Specifies calibration information for manual calibration.  
        /// </summary>
        /// <param name="image">The image you want to update with calibration information.</param>
        /// <param name="system">Specifies the axis placement and orientation.</param>
        /// <param name="grid">The grid description.</param>
        /// <param name="method">Specifies what method to use to remove scaling.</param>
        /// <param name="learnTable">Specifies whether to remove perspective errors caused by alignment errors.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void SetSimpleCalibration(VisionImage image, 
            CoordinateSystem system, GridDescriptor grid, 
            ScalingMethod method, bool learnTable)
        {
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();
            if (null == system)
                throw new ArgumentNullException("system");
            if (null == grid)
                throw new ArgumentNullException("grid");

            Vision.Internal.CVI_GridDescriptor grid_cvi = new Vision.Internal.CVI_GridDescriptor();
            grid_cvi.ConvertFromExternal(grid);
            Vision.Internal.CVI_CoordinateSystem system_cvi = new Vision.Internal.CVI_CoordinateSystem();
            system_cvi.ConvertFromExternal(system);

            // The native call takes learnTable as an int, so true maps to 1 and false to 0.
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.imaqSetSimpleCalibration(image._image, (int)method, learnTable ? 1 : 0, ref grid_cvi, ref system_cvi));
        }

        /// <summary>
        /// Copies the calibration information of one image to another.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void CopyCalibrationInformation(VisionImage source, VisionImage destination)
        {
            // The default offset is a new PointContour, which places the source origin at the
            // destination's default point.
            CopyCalibrationInformation(source, destination, new PointContour());
        }

        /// <summary>
        /// Copies the calibration information of one image to another.
        /// </summary>
        /// <param name="source">The source image.</param>
        /// <param name="destination">The destination image.</param>
        /// <param name="offset">The coordinate of the origin of the source image in the destination image.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void CopyCalibrationInformation(VisionImage source, VisionImage destination, 
            PointContour offset)
        {
            if (null == source)
                throw new ArgumentNullException("source");
            source.ThrowIfDisposed();
            if (null == destination)
                throw new ArgumentNullException("destination");
            destination.ThrowIfDisposed();
            // The offset is required here; only the shorter overload supplies a default.
            if (null == offset)
                throw new ArgumentNullException("offset");

            Vision.Internal.CVI_Point offset_cvi = new Vision.Internal.CVI_Point();
            offset_cvi.ConvertFromExternal(offset);

            // As in image correction, the destination comes first and the source second in the
            // native argument order.
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.imaqCopyCalibrationInfo2(destination._image, source._image, offset_cvi));
        }

        /// <summary>
        /// Converts the calibration target's image of calibration dots to a set of reference points.
        /// </summary>
        /// <param name="image">The image of the calibration target.</param>
        /// <param name="roi">Specifies a region outside of which all the dots of the calibration target pattern lie.</param>
        /// <returns>Returns a structure containing the pixel coordinates of the detected dots and the nominal real-world coordinates.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static CalibrationReferencePoints CalibrationTargetToPoints(VisionImage image, Roi roi)
        {
            // The defaults are a fresh GridDescriptor and, one level down, a fresh MaxGridSize.
            return CalibrationTargetToPoints(image, roi, new GridDescriptor());
        }

         /// <summary>
        /// Converts the calibration target's image of calibration dots to a set of reference points.
        /// </summary>
        /// <param name="image">The image of the calibration target.</param>
        /// <param name="roi">Specifies a region outside of which all the dots of the calibration target pattern lie.</param>
        /// <param name="gridDescriptor">The type of grid, the size of the grid, and the pitch of the grid for the calibration target pattern.</param>
        /// <returns>Returns a structure containing the pixel coordinates of the detected dots and the nominal real-world coordinates.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static CalibrationReferencePoints CalibrationTargetToPoints(VisionImage image, Roi roi, GridDescriptor gridDescriptor)
        {
                return CalibrationTargetToPoints(image, roi, gridDescriptor, new MaxGridSize());
        }

        /// <summary>
        /// Converts the calibration target's image of calibration dots to a set of reference points.
        /// </summary>
        /// <param name="image">The image of the calibration target.</param>
        /// <param name="roi">Specifies a region outside of which all the dots of the calibration target pattern lie.</param>
        /// <param name="gridDescriptor">The type of grid, the size of the grid, and the pitch of the grid for the calibration target pattern.</param>
        /// <param name="maxGridSize">The maximum grid size of the grid you are using.</param>
        /// <returns>Returns a structure containing the pixel coordinates of the detected dots and the nominal real-world coordinates.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static CalibrationReferencePoints CalibrationTargetToPoints(VisionImage image, Roi roi, GridDescriptor gridDescriptor, MaxGridSize maxGridSize)
        {
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();
            // Unlike the other calibration calls, this method requires an ROI and rejects null.
            if (null == roi)
                throw new ArgumentNullException("roi");
            roi.ThrowIfDisposed();
            if (null == gridDescriptor)
                throw new ArgumentNullException("gridDescriptor");
            if (null == maxGridSize)
                throw new ArgumentNullException("maxGridSize");

            Vision.Internal.CVI_GridDescriptor cvi_grid = new Vision.Internal.CVI_GridDescriptor();
            cvi_grid.ConvertFromExternal(gridDescriptor);
            Internal.CVI_MaxGridSize cvi_maxGridSize = new Internal.CVI_MaxGridSize();
            cvi_maxGridSize.ConvertFromExternal(maxGridSize);

            // The ROI's own handle is passed directly rather than through GetIntPtr, which depends
            // on the null check above.
            IntPtr retVal = Internal.VisionDll.imaqCalibrationTargetToPoints(image._image, roi._roi, ref cvi_grid, ref cvi_maxGridSize);
            Vision.Internal.Utilities.ThrowError(retVal);
            // The result is read only after ThrowError has accepted the returned pointer.
            return Vision.Internal.Utilities.ConvertIntPtrToStructure<CalibrationReferencePoints, Internal.CVI_CalibrationReferencePoints>(retVal, true);
        }

        /// <summary>
        /// Specifies the size, pitch, and type of grid used in a calibration image.
        /// </summary>
        /// <param name="image">The image you want to update with calibration information.</param>
        /// <param name="gridDescriptor">The grid description.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void SetSimpleCalibration2(VisionImage image, GridDescriptor gridDescriptor)
        {
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();
            if( null == gridDescriptor)
                throw new ArgumentNullException("gridDescriptor");

            Vision.Internal.CVI_GridDescriptor cvi_gridDescriptor = new Vision.Internal.CVI_GridDescriptor();
            cvi_gridDescriptor.ConvertFromExternal(gridDescriptor);
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.imaqSetSimpleCalibration2(image._image, ref cvi_gridDescriptor));          
        }

        /// <summary>
        /// Sets the coordinates in an image.
        /// </summary>
        /// <param name="image">The calibrated image from which you want to set the coordinates.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void CalibrationSetAxisInfo(VisionImage image)
        {
            // The default axis system uses a new PointContour origin, 0 rotation and indirect
            // orientation.
            CalibrationSetAxisInfo(image, new CoordinateSystem(new PointContour(), 0, AxisOrientation.Indirect));
        }

        /// <summary>
        /// Sets the coordinates in an image.
        /// </summary>
        /// <param name="image">The calibrated image from which you want to set the coordinates.</param>
        /// <param name="axisInfo">The origin and rotation of the an axis system with reference to an image's native axis system, as well as the direction of the vertical axis.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void CalibrationSetAxisInfo(VisionImage image, CoordinateSystem axisInfo)
        {
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();
            if (null == axisInfo)
                throw new ArgumentNullException("axisInfo");

            Vision.Internal.CVI_CoordinateSystem axisInfo_cvi = new Vision.Internal.CVI_CoordinateSystem();
            axisInfo_cvi.ConvertFromExternal(axisInfo);
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.imaqCalibrationSetAxisInfo(image._image, ref axisInfo_cvi));
        }

        /// <summary>
        /// Calculates the coordinates of an image from a set of reference points.
        /// </summary>
        /// <param name="image">The calibrated image from which you want to get or set the coordinates.</param>
        /// <param name="pixelPoints">The origin and rotation of the an axis system with reference to an image's native axis system, as well as the direction of the vertical axis.</param>
        /// <param name="realWorldPoints">The origin and rotation of the an axis system with reference to the calibration data, as well as the direction of the vertical axis.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void CalibrationSetAxisInfoByReferencePoints(VisionImage image, 
            Collection<PointContour> pixelPoints, 
            Collection<PointContour> realWorldPoints)
        {
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();
            if (null == pixelPoints)
                throw new ArgumentNullException("pixelPoints");
            // The pixel points are converted before the real-world collection is null-checked. A
            // null second collection still throws before the native call.
            Vision.Internal.CVI_PointDouble[] pixelPoints_cvi = Vision.Internal.Utilities.ConvertCollectionToArray<PointContour, Vision.Internal.CVI_PointDouble>(pixelPoints);
            if (null == realWorldPoints)
                throw new ArgumentNullException("realWorldPoints");
            Vision.Internal.CVI_PointDouble[] realWorldPoints_cvi = Vision.Internal.Utilities.ConvertCollectionToArray<PointContour, Vision.Internal.CVI_PointDouble>(realWorldPoints);

            // Each array's length is sent separately, and nothing here requires the two lengths to
            // be equal.
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.imaqCalibrationSetAxisInfoByReferencePoints(image._image,
                pixelPoints_cvi, pixelPoints_cvi.Length, realWorldPoints_cvi, realWorldPoints_cvi.Length));
        }

        /// <summary>
        /// Copies the thumbnail image from the image you used to learn the calibration and places it in the thumbnail image. The default calibration image type is CameraModelType with an index of 0.
        /// </summary>
        /// <param name="templateImage">The calibrated image from which you want to copy the thumbnail image.</param>
        /// <param name="thumbnailImage">The image where 'imageThumbnail' is copied to.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void CalibrationGetThumbnailImage(VisionImage templateImage, VisionImage thumbnailImage)
        {
            // The defaults are the camera model thumbnail at index 0.
            CalibrationGetThumbnailImage(templateImage, thumbnailImage, CalibrationThumbnailType.CameraModelType);
        }

        /// <summary>
        /// Copies the thumbnail image from the image you used to learn the calibration and places it in the thumbnail image. The default calibration image type is CameraModelType with an index of 0.
        /// </summary>
        /// /// <param name="templateImage">The calibrated image from which you want to copy the thumbnail image.</param>
        /// <param name="thumbnailImage">The image where 'imageThumbnail' is copied to.</param>
        /// <param name="type">Specifies the type of image that will be returned in 'thumbnailImage'.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void CalibrationGetThumbnailImage(VisionImage templateImage, VisionImage thumbnailImage, 
            CalibrationThumbnailType type)
        {
            // Index 0 selects the first image when more than one exists.
            CalibrationGetThumbnailImage(templateImage, thumbnailImage, type, 0);
        }

        /// <summary>
        /// Copies the thumbnail image from the image you used to learn the calibration and places it in the thumbnail image. The default calibration image type is CameraModelType with an index of 0.
        /// </summary>
        /// <param name="templateImage">The calibrated image from which you want to copy the thumbnail image.</param>
        /// <param name="thumbnailImage">The image where 'imageThumbnail' is copied to.</param>
        /// <param name="type">Specifies the type of image that will be returned in 'thumbnailImage'.</param>
        /// <param name="index">Specifies which image to extract if more than one exists.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void CalibrationGetThumbnailImage(VisionImage templateImage, VisionImage thumbnailImage, 
            CalibrationThumbnailType type, uint index)
        {
            if (null == templateImage)
                throw new ArgumentNullException("templateImage");
            templateImage.ThrowIfDisposed();
            if (null == thumbnailImage)
                throw new ArgumentNullException("thumbnailImage");
            thumbnailImage.ThrowIfDisposed();

            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.imaqCalibrationGetThumbnailImage(templateImage._image,
                thumbnailImage._image, type, index));
        }

        /// <summary>
        /// Returns a structure containing the calibration information associated with an image, including resolution, calibration error images, and information about the type of calibration that is performed on an image.
        /// </summary>
        /// <param name="image">The calibrated image from which you want to get calibration information.</param>
        /// <returns>Returns the <see cref="GetCalibrationInfoReport"/>, a structure contains the calibration information associated with an image, including resolution, calibration error images, and information about the type of calibration that is performed on an image.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static GetCalibrationInfoReport CalibrationGetCalibrationInfo(VisionImage image)
        {
            // The default computes the error map, which can cost more than requesting information
            // alone.
            return CalibrationGetCalibrationInfo(image, true);
        }

       /// <summary>
        /// Returns a structure containing the calibration information associated with an image, including resolution, calibration error images, and information about the type of calibration that is performed on an image.
        /// </summary>
        /// <param name="image">The calibrated image from which you want to get calibration information.</param>
        /// <param name="isGetErrorMap">Indicates whether to calculate calibration error images, which are the distance in pixels between where the calibration algorithms predicts a point in learning goes and where it actually goes.</param>
        /// <returns>Returns the <see cref="GetCalibrationInfoReport"/>, a structure contains the calibration information associated with an image, including resolution, calibration error images, and information about the type of calibration that is performed on an image.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static GetCalibrationInfoReport CalibrationGetCalibrationInfo(VisionImage image, bool isGetErrorMap)
        {
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();

            // The native call takes the flag as an unsigned int, so true becomes 1u and false
            // becomes 0u.
            uint isGetErrorMap_u32 = isGetErrorMap ? 1u : 0u;
            IntPtr retVal = Internal.VisionDll.imaqCalibrationGetCalibrationInfo(image._image, isGetErrorMap_u32);
            // This is checked before the report is built from the returned pointer.
            Vision.Internal.Utilities.ThrowError(retVal);
            return Vision.Internal.Utilities.ConvertIntPtrToStructure<GetCalibrationInfoReport, Internal.CVI_GetCalibrationInfoReport>(retVal, true);
        }

        /// <summary>
        /// Returns a structure containing the camera parameters associated with an image.
        /// </summary>
        /// <param name="image">The calibrated image from which you want to get calibration information.</param>
        /// <returns>Returns the <see cref="CameraParametersReport"/>, a structure contains the camera parameters associated with an image.</returns>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static CameraParametersReport CalibrationGetCameraParameters(VisionImage image)
        {
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();

            IntPtr retVal = Internal.VisionDll.imaqCalibrationGetCameraParameters(image._image);
            Vision.Internal.Utilities.ThrowError(retVal);
            return Vision.Internal.Utilities.ConvertIntPtrToStructure<CameraParametersReport, Internal.CVI_CameraParametersReport>(retVal, true);
        }

        /// <summary>
        /// Optimizes memory by eliminating unnecessary information such as calibration error images.
        /// </summary>
        /// <param name="image">The calibrated image that you want to modify.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void CalibrationCompactInformation(VisionImage image)
        {
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();

            // This changes the calibration data stored on the image itself.
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.imaqCalibrationCompactInformation(image._image));
        }

        /// <summary>
        /// Learns perspective calibration information.
        /// </summary>
        /// <param name="templateImage">The identical template image (8 bits per pixel or greater) of which you want to correct the lens distortion.</param>
        /// <param name="image">A learn calibrated image (8 bits per pixel or greater) that contains the calibration information computed from the imaqLearnCalibrationPoints or imaqLearnCalibrationGrid function.</param>
        /// <param name="referencePoints">The calibration target and the actual world points of the calibration target.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void LearnPerspectiveCalibration(VisionImage templateImage, VisionImage image, 
            CalibrationReferencePoints referencePoints)
        {
            if (null == templateImage)
                throw new ArgumentNullException("templateImage");
            templateImage.ThrowIfDisposed();
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();
            if (null == referencePoints)
                throw new ArgumentNullException("referencePoints");

            // The reference points are converted into their native form before the call, which
            // takes them by reference.
            Internal.CVI_CalibrationReferencePoints referencePoints_cvi = new Internal.CVI_CalibrationReferencePoints();
            referencePoints_cvi.ConvertFromExternal(referencePoints);          
            // The template image is passed first and the calibrated image second.
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.imaqLearnPerspectiveCalibration(templateImage._image, image._image, 
                ref referencePoints_cvi));
        }

        /// <summary>
        /// Corrects the lens distortion.
        /// </summary>
        /// <param name="templateImage">The identical template image (8 bits per pixel or greater) of which you want to correct the lens distortion.</param>
        /// <param name="image">A learn calibrated image (8 bits per pixel or greater) that contains the calibration information.</param>
        /// <param name="referencePoints">The calibration target and the actual world points of the calibration target.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void LearnMicroPlaneCalibration(VisionImage templateImage, VisionImage image,
            CalibrationReferencePoints referencePoints)
        {
            if (null == templateImage)
                throw new ArgumentNullException("templateImage");
            templateImage.ThrowIfDisposed();
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();
            if (null == referencePoints)
                throw new ArgumentNullException("referencePoints");

            Internal.CVI_CalibrationReferencePoints referencePoints_cvi = new Internal.CVI_CalibrationReferencePoints();
            referencePoints_cvi.ConvertFromExternal(referencePoints);
            // The argument order is the same as for perspective learning: template first, then the
            // calibrated image.
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.imaqLearnMicroPlaneCalibration(templateImage._image, image._image,
                ref referencePoints_cvi));
        }

        /// <summary>
        /// Learns the camera model and its associated model parameters from a learned template image using the original template image and a set of calibration reference points as bases.
        /// </summary>
        /// <param name="templateImage">The template image (8 bits per pixel or greater).</param>
        /// <param name="image">The image (8 bits per pixel or greater) that you want to learn the camera model for that contains the calibration information.</param>
        /// <param name="referencePoints">The calibration target and the actual world points of the calibration target.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static InternalParameters LearnCameraModel(VisionImage templateImage, 
            VisionImage image, CalibrationReferencePoints referencePoints)
        {
            // The defaults are a fresh CalibrationModelSetup and addPointsAndLearn set to true.
            return LearnCameraModel(templateImage, image, referencePoints,
                new CalibrationModelSetup());
        }

        /// <summary>
        /// Learns the camera model and its associated model parameters from a learned template image using the original template image and a set of calibration reference points as bases.
        /// </summary>
        /// <param name="templateImage">The template image (8 bits per pixel or greater)</param>
        /// <param name="image">The image (8 bits per pixel or greater) that you want to learn the camera model for that contains the calibration information.</param>
        /// <param name="referencePoints">The calibration target and the actual world points of the calibration target.</param>
        /// <param name="calibrationModelSetup">The camera model and camera parameters that you want to learn.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static InternalParameters LearnCameraModel(VisionImage templateImage,
            VisionImage image, CalibrationReferencePoints referencePoints, 
            CalibrationModelSetup calibrationModelSetup)
        {
            return LearnCameraModel(templateImage, image, referencePoints,
                calibrationModelSetup, true);
        }

        /// <summary>
        /// Learns the camera model and its associated model parameters from a learned template image using the original template image and a set of calibration reference points as bases.
        /// </summary>
        /// <param name="templateImage">The template image (8 bits per pixel or greater).</param>
        /// <param name="image">The image (8 bits per pixel or greater) that you want to learn the camera model for that contains the calibration information.</param>
        /// <param name="referencePoints">The calibration target and the actual world points of the calibration target.</param>
        /// <param name="calibrationModelSetup">The camera model and camera parameters that you want to learn.</param>
        /// <param name="addPointsAndLearn">Specifies whether to add the values in the calibration reference points to the internal learn data before proceeding with the learning routine.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static InternalParameters LearnCameraModel(VisionImage templateImage, 
            VisionImage image, CalibrationReferencePoints referencePoints,
            CalibrationModelSetup calibrationModelSetup, bool addPointsAndLearn)
        {
            if (null == templateImage)
                throw new ArgumentNullException("templateImage");
            templateImage.ThrowIfDisposed();
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();
            if (null == referencePoints)
                throw new ArgumentNullException("referencePoints");

            // The reference points are converted before calibrationModelSetup is checked for null.
            Internal.CVI_CalibrationReferencePoints referencePoints_cvi = new Internal.CVI_CalibrationReferencePoints();
            referencePoints_cvi.ConvertFromExternal(referencePoints);

            if (null == calibrationModelSetup)
                throw new ArgumentNullException("calibrationModelSetup");
            Internal.CVI_CalibrationModelSetup calibrationModelSetup_cvi = new Internal.CVI_CalibrationModelSetup();
            calibrationModelSetup_cvi.ConvertFromExternal(calibrationModelSetup);         

            // The boolean is sent to the native call as an int, so true becomes 1 and false
            // becomes 0.
            int addPointsAndLearn_i32 = addPointsAndLearn ? 1 : 0;

            IntPtr retVal = Internal.VisionDll.imaqLearnCameraModel(templateImage._image, image._image, ref referencePoints_cvi, 
                ref calibrationModelSetup_cvi, addPointsAndLearn_i32);
            // The returned pointer is turned into InternalParameters only after ThrowError passes
            // it.
            Vision.Internal.Utilities.ThrowError(retVal);
            return Vision.Internal.Utilities.ConvertIntPtrToStructure<InternalParameters, Internal.CVI_InternalParameters>(retVal, true);                     
        }

        /// <summary>
        /// Learns the camera model and its associated model parameters from a learned template image using the original template image and a set of calibration reference points as bases.
        /// </summary>
        /// <param name="templateImage">The template image (8 bits per pixel or greater).</param>
        /// <param name="image">The image (8 bits per pixel or greater) that you want to learn the camera model for that contains the calibration information.</param>
        /// <param name="referencePoints">The calibration target and the actual world points of the calibration target.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static InternalParameters LearnCameraModel2(VisionImage templateImage,
            VisionImage image, CalibrationReferencePoints referencePoints)
        {
            // These defaults match LearnCameraModel: a fresh setup and adding the points before
            // learning.
            return LearnCameraModel2(templateImage, image, referencePoints,
                new CalibrationModelSetup());
        }

        /// <summary>
        /// Learns the camera model and its associated model parameters from a learned template image using the original template image and a set of calibration reference points as bases.
        /// </summary>
        /// <param name="templateImage">The template image (8 bits per pixel or greater).</param>
        /// <param name="image">The image (8 bits per pixel or greater) that you want to learn the camera model for that contains the calibration information.</param>
        /// <param name="referencePoints">The calibration target and the actual world points of the calibration target.</param>
        /// <param name="calibrationModelSetup">The camera model and camera parameters that you want to learn.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static InternalParameters LearnCameraModel2(VisionImage templateImage,
            VisionImage image, CalibrationReferencePoints referencePoints,
            CalibrationModelSetup calibrationModelSetup)
        {
            return LearnCameraModel2(templateImage, image, referencePoints,
                calibrationModelSetup, true);
        }

        /// <summary>
        /// Learns the camera model and its associated model parameters from a learned template image using the original template image and a set of calibration reference points as bases.
        /// </summary>
        /// <param name="templateImage">The template image (8 bits per pixel or greater)</param>
        /// <param name="image">The image (8 bits per pixel or greater) that you want to learn the camera model for that contains the calibration information.</param>
        /// <param name="referencePoints">The calibration target and the actual world points of the calibration target.</param>
        /// <param name="calibrationModelSetup">The camera model and camera parameters that you want to learn.</param>
        /// <param name="addPointsAndLearn">Specifies whether to add the values in the calibration reference points to the internal learn data before proceeding with the learning routine.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static InternalParameters LearnCameraModel2(VisionImage templateImage,
            VisionImage image, CalibrationReferencePoints referencePoints,
            CalibrationModelSetup calibrationModelSetup, bool addPointsAndLearn)
        {
            if (null == templateImage)
                throw new ArgumentNullException("templateImage");
            templateImage.ThrowIfDisposed();
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();
            if (null == referencePoints)
                throw new ArgumentNullException("referencePoints");

            Internal.CVI_CalibrationReferencePoints referencePoints_cvi = new Internal.CVI_CalibrationReferencePoints();
            referencePoints_cvi.ConvertFromExternal(referencePoints);

            if (null == calibrationModelSetup)
                throw new ArgumentNullException("calibrationModelSetup");
            Internal.CVI_CalibrationModelSetup calibrationModelSetup_cvi = new Internal.CVI_CalibrationModelSetup();
            calibrationModelSetup_cvi.ConvertFromExternal(calibrationModelSetup);         

            int addPointsAndLearn_i32 = addPointsAndLearn ? 1 : 0;

            // This uses the second native camera-model entry point; the inputs have the same shape
            // as in LearnCameraModel.
            IntPtr retVal = Internal.VisionDll.imaqLearnCameraModel2(templateImage._image, image._image, ref referencePoints_cvi,
                ref calibrationModelSetup_cvi, addPointsAndLearn_i32);
            Vision.Internal.Utilities.ThrowError(retVal);
            return Vision.Internal.Utilities.ConvertIntPtrToStructure<InternalParameters, Internal.CVI_InternalParameters>(retVal, true);
        }

        /// <summary>
        /// Learns the distortion model from a learned template image using the original template image and a set of calibration reference points as bases.
        /// </summary>
        /// <param name="templateImage">The template image (8 bits per pixel or greater).</param>
        /// <param name="image">The image (8 bits per pixel or greater) that you want to learn the camera model for that contains the calibration information.</param>
        /// <param name="referencePoints">The calibration target and the actual world points of the calibration target.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void LearnDistortionModel(VisionImage templateImage, VisionImage image, 
            CalibrationReferencePoints referencePoints)
        {
            // The defaults are a fresh CalibrationModelSetup and addPointsAndLearn set to true.
            LearnDistortionModel(templateImage, image, referencePoints, new CalibrationModelSetup());
        }

        /// <summary>
        /// Learns the distortion model from a learned template image using the original template image and a set of calibration reference points as bases.
        /// </summary>
        /// <param name="templateImage">The template image (8 bits per pixel or greater).</param>
        /// <param name="image">The image (8 bits per pixel or greater) that you want to learn the camera model for that contains the calibration information.</param>
        /// <param name="referencePoints">The calibration target and the actual world points of the calibration target.</param>
        /// <param name="calibrationModelSetup">The camera model and camera parameters that you want to learn.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void LearnDistortionModel(VisionImage templateImage, VisionImage image, 
            CalibrationReferencePoints referencePoints, CalibrationModelSetup calibrationModelSetup)
        {
            LearnDistortionModel(templateImage, image, referencePoints, calibrationModelSetup, true);
        }

        /// <summary>
        /// Learns the distortion model from a learned template image using the original template image and a set of calibration reference points as bases.
        /// </summary>
        /// <param name="templateImage">The template image (8 bits per pixel or greater).</param>
        /// <param name="image">The image (8 bits per pixel or greater) that you want to learn the camera model for that contains the calibration information.</param>
        /// <param name="referencePoints">The calibration target and the actual world points of the calibration target.</param>
        /// <param name="calibrationModelSetup">The camera model and camera parameters that you want to learn.</param>
        /// <param name="addPointsAndLearn">Indicates whether to add the values in the calibration refrence points to the internal learn data before proceeding with the learning routine.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void LearnDistortionModel(VisionImage templateImage, VisionImage image, 
            CalibrationReferencePoints referencePoints, CalibrationModelSetup calibrationModelSetup, 
            bool addPointsAndLearn)
        {
            if (null == templateImage)
                throw new ArgumentNullException("templateImage");
            templateImage.ThrowIfDisposed();
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();
            if (null == referencePoints)
                throw new ArgumentNullException("referencePoints");

            Internal.CVI_CalibrationReferencePoints referencePoints_cvi = new Internal.CVI_CalibrationReferencePoints();
            referencePoints_cvi.ConvertFromExternal(referencePoints);

            if (null == calibrationModelSetup)
                throw new ArgumentNullException("calibrationModelSetup");
            Internal.CVI_CalibrationModelSetup calibrationModelSetup_cvi = new Internal.CVI_CalibrationModelSetup();
            calibrationModelSetup_cvi.ConvertFromExternal(calibrationModelSetup);

            // Here too the boolean crosses to native code as the int 1 or 0.
            int addPointsAndLearn_i32 = addPointsAndLearn ? 1 : 0;

            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.imaqLearnDistortionModel(templateImage._image, image._image, ref referencePoints_cvi,
                ref calibrationModelSetup_cvi, addPointsAndLearn_i32));
        }

        /// <summary>
        /// Learns the distortion model from a learned template image using the original template image and a set of calibration reference points as bases.
        /// </summary>
        /// <param name="templateImage">The template image (8 bits per pixel or greater).</param>
        /// <param name="image">The image (8 bits per pixel or greater) that you want to learn the camera model for that contains the calibration information.</param>
        /// <param name="referencePoints">The calibration target and the actual world points of the calibration target.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void LearnDistortionModel2(VisionImage templateImage, VisionImage image, 
            CalibrationReferencePoints referencePoints)
        {
            // These defaults match LearnDistortionModel.
            LearnDistortionModel2(templateImage, image, referencePoints, new CalibrationModelSetup());
        }

        /// <summary>
        /// Learns the distortion model from a learned template image using the original template image and a set of calibration reference points as bases.
        /// </summary>
        /// <param name="templateImage">The template image (8 bits per pixel or greater).</param>
        /// <param name="image">The image (8 bits per pixel or greater) that you want to learn the camera model for that contains the calibration information.</param>
        /// <param name="referencePoints">The calibration target and the actual world points of the calibration target.</param>
        /// <param name="calibrationModelSetup">The camera model and camera parameters that you want to learn.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void LearnDistortionModel2(VisionImage templateImage, VisionImage image, 
            CalibrationReferencePoints referencePoints, CalibrationModelSetup calibrationModelSetup)
        {
            LearnDistortionModel2(templateImage, image, referencePoints, calibrationModelSetup, true);
        }

        /// <summary>
        /// Learns the distortion model from a learned template image using the original template image and a set of calibration reference points as bases.
        /// </summary>
        /// <param name="templateImage">The template image (8 bits per pixel or greater).</param>
        /// <param name="image">The image (8 bits per pixel or greater) that you want to learn the camera model for that contains the calibration information.</param>
        /// <param name="referencePoints">The calibration target and the actual world points of the calibration target.</param>
        /// <param name="calibrationModelSetup">The camera model and camera parameters that you want to learn.</param>
        /// <param name="addPointsAndLearn">Indicates whether to add the values in the calibration refrence points to the internal learn data before proceeding with the learning routine.</param>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public static void LearnDistortionModel2(VisionImage templateImage, VisionImage image, 
            CalibrationReferencePoints referencePoints, CalibrationModelSetup calibrationModelSetup,
            bool addPointsAndLearn)
        {
            if (null == templateImage)
                throw new ArgumentNullException("templateImage");
            templateImage.ThrowIfDisposed();
            if (null == image)
                throw new ArgumentNullException("image");
            image.ThrowIfDisposed();
            if (null == referencePoints)
                throw new ArgumentNullException("referencePoints");

            Internal.CVI_CalibrationReferencePoints referencePoints_cvi = new Internal.CVI_CalibrationReferencePoints();
            referencePoints_cvi.ConvertFromExternal(referencePoints);

            if (null == calibrationModelSetup)
                throw new ArgumentNullException("calibrationModelSetup");
            Internal.CVI_CalibrationModelSetup calibrationModelSetup_cvi = new Internal.CVI_CalibrationModelSetup();
            calibrationModelSetup_cvi.ConvertFromExternal(calibrationModelSetup);

            int addPointsAndLearn_i32 = addPointsAndLearn ? 1 : 0;

            // This uses the second native distortion-model entry point, with the same argument
            // order as LearnDistortionModel.
            Vision.Internal.Utilities.ThrowError(Internal.VisionDll.imaqLearnDistortionModel2(templateImage._image, image._image, ref referencePoints_cvi,
                ref calibrationModelSetup_cvi, addPointsAndLearn_i32));
        }
    }
}
