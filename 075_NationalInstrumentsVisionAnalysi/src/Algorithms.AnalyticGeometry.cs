using NationalInstruments.Vision.Analysis.Internal;
using NationalInstruments.Vision.Internal;
using NationalInstruments.Vision.WindowsForms;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Contains the static method declarations for the Vision.Analysis class library.
    /// </summary>
    public static partial class Algorithms
    {
        /// <summary>
        /// Computes measurements on the particles present in the specified image.
        /// </summary>
        /// <param name="image">The image to check.</param>
        /// <param name="measurements">Specifies an array of measurements to take on each particle. When set to <b>null</b>, the function does not insert any additional columns in the report.</param>
        /// <param name="connectivity">The connectivity constant that determines the connectedness of the particles with their background.</param>
        /// <param name="calibrationMode">Indicates whether measurements in the <i>measurements</i> array will be calibrated when it is passed in.</param>
        /// <returns><see cref="ParticleMeasurementsReport"/></returns>
        public static ParticleMeasurementsReport ParticleMeasurements(VisionImage image, Collection<MeasurementType> measurements, Connectivity connectivity, ParticleMeasurementsCalibrationMode calibrationMode)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();
            // Unlike the parameter documentation says, a null collection throws here; pass an
            // empty collection to add no extra columns.
            if (measurements == null)
            {
                throw new ArgumentNullException("measurements");
            }

            MeasurementType[] measurementsArray = Utilities.ConvertCollectionToArray(measurements);

            int numberOfParticles;
            // The particle count itself is never used; this call only makes the method fail early
            // through ThrowError when the image cannot be counted with this connectivity.
            Utilities.ThrowError(VisionDll.imaqCountParticles(image._image, connectivity, out numberOfParticles));

            // The length goes across as an IntPtr because the native call takes a pointer-sized
            // count.
            IntPtr ptrToReport = VisionDll.imaqMeasureParticles(image._image, calibrationMode, measurementsArray, (IntPtr)measurementsArray.Length);
            Utilities.ThrowError(ptrToReport);

            // The final argument asks the converter to release the native report once it has been
            // copied into the managed report.
            return Utilities.ConvertIntPtrToStructure<ParticleMeasurementsReport, CVI_MeasureParticlesReport>(ptrToReport, true);
        }

        /// <summary>
        /// Uses the Connectivity8 connectivity constant to examine an image with binary
        /// pixel intensities to find particles.  
        /// </summary>
        /// <remarks>This method operates on binary images by finding particles in light areas against
        /// a dark background. The image you input for the image parameter must be a binary image. Binary
        /// images contain significant (non-zero) and insignificant (zero) pixels. A dark background
        /// exists if all pixel values equal for all insignificant pixels. The LabVIEW Vision Concepts
        /// Help discusses binary images in more detail.
        /// </remarks>
        /// <param name="image">A binary image in which the method finds the particles.</param>
        /// <returns>A collection object containing <see cref="ParticleReport"/>.</returns>
        public static Collection<ParticleReport> ParticleReport(VisionImage image)
        {
            return ParticleReport(image, Connectivity.Connectivity8, false);
        }

        /// <summary>
        /// Finds the particles in a binary image using a specified connectivity
        /// for determining particle connectedness.
        /// </summary>
        /// <remarks>This method operates on binary images by finding particles in light areas against
        /// a dark background. The image you input for the image parameter must be a binary image. Binary
        /// images contain significant (non-zero) and insignificant (zero) pixels. A dark background exists
        /// if all pixel values equal for all insignificant pixels. The LabVIEW Vision Concepts Help discusses
        /// binary images in more detail.
        /// </remarks>
        /// <param name="image">A binary image in which the method finds the particles.</param>
        /// <param name="connectivity">Connectivity8 or Connectivity4.</param>
        /// <returns>A collection object containing <see cref="ParticleReport"/>.</returns>
        public static Collection<ParticleReport> ParticleReport(VisionImage image, Connectivity connectivity)
        {
            return ParticleReport(image, connectivity, false);
        }

        /// <summary>
        /// Finds the particles in a binary image using a specified connectivity
        /// for determining particle connectedness, and calibrates the report.
        /// </summary>
        /// <remarks>This method operates on binary images by finding particles in light areas against
        /// a dark background. The image you input for the image parameter must be a binary image.  Binary images
        /// contain significant (non-zero) and insignificant (zero) pixels.  A dark background exists if all
        /// pixel values equal for all insignificant pixels.  The LabVIEW Vision Concepts Help discusses
        /// binary images in more detail.
        /// </remarks>
        /// <param name="image">A binary image in which the method finds the particles.</param>
        /// <param name="connectivity">Connectivity8 or Connectivity4.</param>
        /// <param name="calibrated">True if <paramref name="image"/> has been calibrated by
        /// <see cref="VisionImage.SetCalibrationInfo(PixelSizeUnit, double, double, CalibrationOptions)"/>.</param>
        /// <returns>Returns a collection object containing <see cref="ParticleReport"/>.</returns>
        public static Collection<ParticleReport> ParticleReport(VisionImage image, Connectivity connectivity, bool calibrated)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();

            Array1D arrayParticle;
            // Initialises the output array so that the dispose call below gets a valid value.
            VisionDll.Priv_InitArray1D(out arrayParticle);

            // The native call takes the flag as an int, with 1 for calibrated and 0 for
            // uncalibrated.
            Utilities.ThrowError(VisionDll.Priv_Particle(image._image, (int)connectivity, calibrated ? 1 : 0, out arrayParticle));

            Collection<ParticleReport> reports = Utilities.ConvertArray1DToCollection<ParticleReport, VB_ParticleReport>(arrayParticle);

            // Frees the native particle array once it has been copied into managed reports. This
            // is not in a finally block, so if ThrowError or the conversion throws, the array is
            // not freed here.
            VisionDll.Priv_DisposeArray1DBytes(ref arrayParticle);

            return reports;
        }

        /// <summary>
        /// Constructs a coordinate system using x-axis orientation.
        /// </summary>
        /// <remarks>
        /// The method builds a coordinate system from a line defined with this method's <i>points</i>
        /// input parameter. The coordinate system the method returns has Settings.XAxisOrientation as
        /// the orientation value of the AxisOrientation Enumeration.
        /// </remarks>
        /// <param name="points">A collection object containing a series of PointContours it uses, the first as
        /// the origin of the coordinate system and the second to define the direction of the axes. When the collection
        /// contains more than two points, the first is the origin, the second defines the x-axis axis direction,
        /// and the last defines the y-axis direction.</param>
        /// <returns>A <see cref="CoordinateSystem"/> constructed from the <i>points</i>.</returns>
        public static CoordinateSystem BuildCoordinateSystem(Collection<PointContour> points)
        {
            return BuildCoordinateSystem(points, AxisOrientation.XAxisOrientation);
        }

        /// <summary>
        /// Constructs a coordinate system using x-axis orientation.
        /// </summary>
        /// <remarks>
        /// The method builds a coordinate system from a line defined with this method's <i>points</i>
        /// input parameter.  The coordinate system the method returns has Settings.XAxisOrientation as
        /// the orientation value of the AxisOrientation Enumeration.
        /// </remarks>
        /// <param name="points">A <see cref="Roi"/> the method uses to create a <see cref="CoordinateSystem"/>.
        /// The first point of the ROI is the origin of the coordinate system and the second point defines the
        /// direction of the axes. When the <i>points</i> ROI contains more than two points, the first point is the origin,
        /// the second defines the x-axis axis direction, and the last point defines the y-axis direction.</param>
        /// <returns>A <see cref="CoordinateSystem"/> constructed from the <i>points</i>.</returns>
        public static CoordinateSystem BuildCoordinateSystem(Roi points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            points.ThrowIfDisposed();
            return BuildCoordinateSystem(Utilities.ConvertRoiToPoints(points), AxisOrientation.XAxisOrientation);
        }

        /// <summary>
        /// Constructs a coordinate system given explicit axis orientation.
        /// </summary>
        /// <remarks>
        /// The method builds a coordinate system from a line defined with parameters. Specify the orientation of the
        /// axes with the <i>orientation</i> parameter.
        /// </remarks>
        /// <param name="points">A <see cref="Roi"/> the method uses to create a <see cref="CoordinateSystem"/>.
        /// The first point of the ROI is the origin of the coordinate system and the second point defines the
        /// direction of the axes. When the <i>points</i> ROI contains more than two points, the first point is the origin,
        /// the second defines the x-axis axis direction, and the last defines the y-axis direction.</param>
        /// <param name="orientation">An <see cref="AxisOrientation"/> value that specifies the orientation of the axes.</param>
        /// <returns>A <see cref="CoordinateSystem"/> constructed from the <i>points</i>.</returns>
        public static CoordinateSystem BuildCoordinateSystem(Roi points, AxisOrientation orientation)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            points.ThrowIfDisposed();
            return BuildCoordinateSystem(Utilities.ConvertRoiToPoints(points), orientation);
        }

        /// <summary>
        /// Constructs a coordinate system given explicit axis orientation.
        /// </summary>
        /// <remarks>
        /// The method builds a coordinate system from a line defined with parameters. Specify the orientation of the axes with the <i>orientation</i> parameter.
        /// </remarks>
        /// <param name="points">Defines the endpoints of the line that this method uses to create the CoordinateSystem.
        /// This collection can contain up to three PointContours. The first point is the origin of the coordinate system and the second point
        /// defines the direction of the axes. When there are more than two points, the first point is the origin, the second defines the
        /// x-axis axis direction, and the last defines the y-axis direction.</param>
        /// <param name="orientation">An AxisOrientation value that specifies the orientation of the axes.</param>
        /// <returns>This method returns a CoordinateSystem constructed from the collection of points.</returns>
        public static CoordinateSystem BuildCoordinateSystem(Collection<PointContour> points, AxisOrientation orientation)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            // Fewer than two points cannot define an origin and a direction, so this fails before
            // any native call.
            if (points.Count < 2)
            {
                throw new VisionException(ErrorCode.ContoursCountNotVaild);
            }

            // Points are converted to the integer point type, so the native call does not see any
            // fractional parts of the coordinates.
            CVI_Point[] pointsArray = Utilities.ConvertCollectionToArray<PointContour, CVI_Point>(points);
            CVI_CoordinateSystem system = new CVI_CoordinateSystem();
            // With three or more points both axes are taken from the points; with exactly two only
            // the x-axis is, and the y-axis follows from the orientation.
            Utilities.ThrowError(VisionDll.imaqBuildCoordinateSystem(pointsArray, pointsArray.Length > 2 ? CVI_ReferenceMode.CoordXY : CVI_ReferenceMode.CoordOriginX, orientation, out system));
            
            return system.ConvertToExternal();
        }

        /// <summary>
        /// Gets the radius, area and diameter enclosed by a circular ROI.
        /// </summary>
        /// <remarks>
        /// This method creates a minimum enclosing circle around the points you pass in with the <i>points</i> parameter. 
        /// To use the defaults of Best Fit set to true, No Interpolation, and Minimum Maximum Distance set to 1 for the options
        /// parameter, use the FitCircle method overload with a single parameter. 
        /// </remarks>
        /// <param name="points">Specifies the points to use to find the minimum enclosing circle.</param>
        /// <returns>
        /// <see cref="FitCircleReport"/>.
        /// </returns>
        public static FitCircleReport FitCircle(Collection<PointContour> points)
        {
            return FitCircle(points, new FitCircleOptions());
        }

        /// <summary>
        /// Gets the radius, area, and diameter enclosed by a circular ROI.
        /// </summary>
        /// <remarks>
        /// This method creates a minimum enclosing circle around the points you pass in with the <i>points</i> parameter. 
        /// To use the defaults of Best Fit set to true, No Interpolation, and Minimum Maximum Distance set to 1 for the options
        /// parameter, use the FitCircle method overload with a single parameter. 
        /// </remarks>
        /// <param name="points">Specifies the points to use to find the minimum enclosing circle.</param>
        /// <returns>
        /// <see cref="FitCircleReport"/>.
        /// </returns>
        public static FitCircleReport FitCircle(Roi points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            points.ThrowIfDisposed();
            return FitCircle(Utilities.ConvertRoiToPoints(points), new FitCircleOptions());
        }

        /// <summary>
        /// Gets the radius, area, and diameter enclosed by a circular ROI with settings for how the circle is drawn fitted to the ROI.
        /// </summary>
        /// <remarks>
        /// This method creates a minimum enclosing circle around the points you pass in with the <i>points</i> parameter.
        /// </remarks>
        /// <param name="points">Specifies the points to use to find the minimum enclosing circle.</param>
        /// <param name="options">Specifies the constraints for the fitted circle.</param>
        /// <returns>
        /// <see cref="FitCircleReport"/>.
        /// </returns>
        public static FitCircleReport FitCircle(Roi points, FitCircleOptions options)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            points.ThrowIfDisposed();
            return FitCircle(Utilities.ConvertRoiToPoints(points), options);
        }

        /// <summary>
        /// Gets the radius, area, and diameter enclosed by a circular ROI with settings for how the circle is drawn fitted to the ROI. 
        /// </summary>
        /// <remarks>
        /// This method creates a minimum enclosing circle around the points you pass in with the <i>points</i> parameter.
        /// </remarks>
        /// <param name="points">Specifies the points to use to find the minimum enclosing circle.</param>
        /// <param name="options">Specifies the constraints for the fitted circle.</param>
        /// <returns>
        /// <see cref="FitCircleReport"/>.
        /// </returns>
        public static FitCircleReport FitCircle(Collection<PointContour> points, FitCircleOptions options)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            // Points become float points, so subpixel coordinates are kept but lose precision
            // beyond float.
            CVI_PointFloat[] pointsArray = Utilities.ConvertCollectionToArray<PointContour, CVI_PointFloat>(points);
            CVI_FitCircleOptions options2 = new CVI_FitCircleOptions();
            options2.ConvertFromExternal(options);

            IntPtr ptrToReport = VisionDll.imaqFitCircle2(pointsArray, pointsArray.Length, ref options2);
            Utilities.ThrowError(ptrToReport);

            // The original points go with the native report into the conversion, and the native
            // report is released afterwards.
            return Utilities.ConvertIntPtrToStructure<FitCircleReport, CVI_BestCircle2, Collection<PointContour>>(ptrToReport, points, true);
        }

        /// <summary>
        /// Returns the major radius, minor radius, and area enclosed by an elliptical ROI.
        /// </summary>
        /// <remarks>
        /// This method creates a minimum enclosing ellipse around the points you pass in with the <i>points</i> parameter. 
        /// To use the defaults of Match Shape set to False and No Interpolation, use the 
        /// FitEllipse method overload with a single parameter.
        /// </remarks>
        /// <param name="points">Specifies the points to use to find the minimum enclosing ellipse.</param>
        /// <returns><see cref="FitEllipseReport"/>.</returns>
        public static FitEllipseReport FitEllipse(Collection<PointContour> points)
        {
            return FitEllipse(points, new FitEllipseOptions());
        }

        /// <summary>
        /// Returns the major radius, minor radius, and area enclosed by an elliptical ROI.
        /// </summary>
        /// <remarks>
        /// This method creates a minimum enclosing ellipse around the points you pass in with the <i>points</i> parameter. 
        /// To use the defaults of Match Shape set to False and No Interpolation, use the 
        /// FitEllipse method overload with a single parameter.
        /// </remarks>
        /// <param name="points">Specifies the points to use to find the minimum enclosing ellipse.</param>
        /// <returns><see cref="FitEllipseReport"/>.</returns>
        public static FitEllipseReport FitEllipse(Roi points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            points.ThrowIfDisposed();
            return FitEllipse(Utilities.ConvertRoiToPoints(points), new FitEllipseOptions());
        }

        /// <summary>
        /// Returns the major radius, minor radius, and area enclosed by an elliptical ROI with settings for how the ellipse is
        /// returned and fitted to the ROI.
        /// </summary>
        /// <remarks>
        /// This method creates a minimum enclosing ellipse around the points you pass in with the <i>points</i> parameter.
        /// </remarks>
        /// <param name="points">Specifies the points to use to find the minimum enclosing ellipse.</param>.
        /// <param name="options">Specifies the constraints for the fitted ellipse.</param>
        /// <returns>A <see cref="FitEllipseReport"/>.</returns>
        public static FitEllipseReport FitEllipse(Roi points, FitEllipseOptions options)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            points.ThrowIfDisposed();
            return FitEllipse(Utilities.ConvertRoiToPoints(points), options);
        }

        /// <summary>
        /// Returns the major radius, minor radius, and area enclosed by an elliptical ROI with settings for how the ellipse is
        /// returned and fitted to the ROI.
        /// </summary>
        /// <remarks>
        /// This method creates a minimum enclosing ellipse around the points you pass in with the <i>points</i> parameter.
        /// </remarks>
        /// <param name="points">Specifies the points to use to find the minimum enclosing ellipse.</param>.
        /// <param name="options">Specifies the constraints for the fitted ellipse.</param>
        /// <returns>A <see cref="FitEllipseReport"/>.</returns>
        public static FitEllipseReport FitEllipse(Collection<PointContour> points, FitEllipseOptions options)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            // Converted to float points, the same way as the circle fit.
            CVI_PointFloat[] pointsArray = Utilities.ConvertCollectionToArray<PointContour, CVI_PointFloat>(points);
            CVI_FitEllipseOptions options2 = new CVI_FitEllipseOptions();
            options2.ConvertFromExternal(options);

            IntPtr ptrToReport = VisionDll.imaqFitEllipse2(pointsArray, pointsArray.Length, ref options2);
            Utilities.ThrowError(ptrToReport);

            return Utilities.ConvertIntPtrToStructure<FitEllipseReport, CVI_BestEllipse2, Collection<PointContour>>(ptrToReport, points, true);
        }

        /// <summary>
        /// Returns the slope, y-intercept, and mean square error for a best fit line for a specified set of points.
        /// </summary>
        /// <remarks>The result is a linear (first-order) regression line through the pixels.
        /// The report method reports the slope and intercept values that create the y = mx + b equation.May return a vertical line in the report
        /// if the points' distribution does not allow for a y = mx + b representation.
        /// </remarks>
        /// <param name="points">Specifies the points to use to find the best line.</param>
        /// <returns><see cref="FitLineReport"/>.</returns>
        public static FitLineReport FitLine(Collection<PointContour> points)
        {
            return FitLine(points, new FitLineOptions());
        }

        /// <summary>
        /// Returns the slope, y-intercept, and mean square error for a best fit line for a specified set of points.
        /// </summary>
        /// <remarks>The result is a linear (first-order) regression line through the pixels.
        /// The report method reports the slope and intercept values that create the y = mx + b equation.May return a vertical line in the report
        /// if the points' distribution does not allow for a y = mx + b representation.
        /// </remarks>
        /// <param name="points">Specifies the points to use to find the best line.</param>
        /// <returns><see cref="FitLineReport"/>.</returns>
        public static FitLineReport FitLine(Roi points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            points.ThrowIfDisposed();
            return FitLine(Utilities.ConvertRoiToPoints(points), new FitLineOptions());
        }

        /// <summary>
        /// Returns the slope, y-intercept, and mean square error for a best fit line for a specified set of points for specified setting.
        /// </summary>
        /// <remarks>The result is a linear (first-order) regression line through the pixels. 
        /// The report method reports the slope and intercept values that create the y = mx + b equation.May return a vertical line in the report
        /// if the points' distribution does not allow for a y = mx + b representation.
        /// </remarks>
        /// <param name="points">Specifies the points to use to find the best line.</param>
        /// <param name="options">Specifies the constraints for the line to find. </param>
        /// <returns><see cref="FitLineReport"/>.</returns>
        public static FitLineReport FitLine(Roi points, FitLineOptions options)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            points.ThrowIfDisposed();
            return FitLine(Utilities.ConvertRoiToPoints(points), options);
        }

        /// <summary>
        /// Returns the slope, y-intercept, and mean square error for a best fit line for a specified set of points for specified setting.
        /// </summary>
        /// <remarks>The result is a linear (first-order) regression line through the pixels.
        /// Because a line fitted by the least squares method must minimize the error in only one direction,
        /// you can specify the method to be horizontal, vertical, or orthogonal (perpendicular) in the Direction parameter.
        /// The least squares method attempts to minimize the sum of squared errors in either the horizontal or vertical directions.
        /// If you specify Horizontal, the least squares criterion minimizes the sum of squared errors in the horizontal (x-axis) direction.
        /// The report method reports the slope and intercept values that create the y = mx + b equation.May return a vertical line in the report
        /// if the points' distribution does not allow for a y = mx + b representation.
        /// </remarks>
        /// <param name="points">Specifies the points to use to find the best line.</param>
        /// <param name="options">Specifies the constraints for the line to find.</param>
        /// <returns><see cref="FitLineReport"/>.</returns>
        public static FitLineReport FitLine(Collection<PointContour> points, FitLineOptions options)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            // Converted to float points, the same way as the other fits.
            CVI_PointFloat[] pointsArray = Utilities.ConvertCollectionToArray<PointContour, CVI_PointFloat>(points);
            CVI_FitLineOptions options2 = new CVI_FitLineOptions();
            options2.ConvertFromExternal(options);

            IntPtr ptrToReport = VisionDll.imaqFitLine(pointsArray, pointsArray.Length, ref options2);
            Utilities.ThrowError(ptrToReport);

            return Utilities.ConvertIntPtrToStructure<FitLineReport, CVI_BestLine, Collection<PointContour>>(ptrToReport, points, true);
        }

        /// <summary>
        /// Calculates the angle formed by the line with respect to vertex and a horizontal line.
        /// If a line has two points, the method treats the first point as a single point. If a line has three points, the first
        /// two points form another line.
        /// </summary>
        /// <remarks>
        /// There are three different cases in which you can call this method:
        /// Case 1: If your <i>points</i> collection contains only two points and your <i>vertex</i> is not set, or set to a NULL (Nothing in Visual Basic) reference,
        /// NI Vision treats the first point as a single point. In this case, NI Vision considers your single point as the vertex
        /// and forms a line with it and a horizontal line to calculate the angle created. NI Vision then calculates the angle and
        /// adds the angle to the empty output element.
        /// Case 2: Your <i>points</i> collection contains three points and your <i>vertex</i> has not been set to a NULL (Nothing in Visual Basic)
        /// reference. In this case, NI Vision forms two lines with the three points. NI Vision then forms a single line with your <i>vertex</i> and a
        /// horizontal line. NI Vision finds the angle between the <i>points</i>' line and the horizontal line. NI Vision then finds the angle between the <i>vertex</i>'s line
        /// and the horizontal line. NI Vision finally computes the angle difference between the <i>points'</i> and the <isvertex's</i> lines and adds it to the empty output element.
        /// Case 3: Your <i>points</i> collection contains three points and you have not set your <i>vertex</i> (or passed the method the <i>options</i> parameter).
        /// In this case, NI Vision forms two lines with the three points, finds the angle between them, and adds the angle value to the
        /// output element.
        /// </remarks>
        /// <param name="points">Specifies the points to use to calculate the angle from vertex.</param>
        /// <returns>The angle Collection that includes, counterclockwise by default or as specified, the angles that you show
        /// in the Return Value section of the help topic (<see cref="Collection{T}"/>).</returns>
        public static Collection<double> GetAngles(Collection<PointContour> points)
        {
            return GetAngles(points, null);
        }

        /// <summary>
        /// Calculates the angle formed by the line with respect to vertex and a horizontal line.
        /// If a line has two points, the method treats the first point as a single point. If a line has three points, the first
        /// two points form another line.
        /// </summary>
        /// <remarks>
        /// There are three different cases in which you can call this method:
        /// Case 1: If your <i>points</i> collection contains only two points and your <i>vertex</i> is not set, or set to a NULL (Nothing in Visual Basic) reference,
        /// NI Vision treats the first point as a single point. In this case, NI Vision considers your single point as the vertex
        /// and forms a line with it and a horizontal line to calculate the angle created. NI Vision then calculates the angle and
        /// adds the angle to the empty output element.
        /// Case 2: Your <i>points</i> collection contains three points and your <i>vertex</i> has not been set to a NULL (Nothing in Visual Basic)
        /// reference. In this case, NI Vision forms two lines with the three points. NI Vision then forms a single line with your <i>vertex</i> and a
        /// horizontal line. NI Vision finds the angle between the <i>points</i>' line and the horizontal line. NI Vision then finds the angle between the <i>vertex</i>'s line
        /// and the horizontal line. NI Vision finally computes the angle difference between the <i>points'</i> and the <isvertex's</i> lines and adds it to the empty output element.
        /// Case 3: Your <i>points</i> collection contains three points and you have not set your <i>vertex</i> (or passed the method the <i>options</i> parameter).
        /// In this case, NI Vision forms two lines with the three points, finds the angle between them, and adds the angle value to the
        /// output element.
        /// </remarks>
        /// <param name="points">Specifies the points to use to calculate the angle from vertex.</param>
        /// <returns>The angle Collection that includes, counterclockwise by default or as specified, the angles that you show
        /// in the Return Value section of the help topic (<see cref="Collection{T}"/>).</returns>
        public static Collection<double> GetAngles(Roi points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            points.ThrowIfDisposed();
            return GetAngles(Utilities.ConvertRoiToPoints(points), null);
        }

        /// <summary>
        /// Calculates the angle formed by the line with respect to vertex and a horizontal line.
        /// If a line has two points, the method treats the first point as a single point. If a line has three points, the first
        /// two points form another line.
        /// </summary>
        /// <remarks>
        /// There are three different cases in which you can call this method:
        /// Case 1: If your <i>points</i> collection contains only two points and your <i>vertex</i> is not set, or set to a NULL (Nothing in Visual Basic) reference,
        /// NI Vision treats the first point as a single point. In this case, NI Vision considers your single point as the vertex
        /// and forms a line with it and a horizontal line to calculate the angle created. NI Vision then calculates the angle and
        /// adds the angle to the empty output element.
        /// Case 2: Your <i>points</i> collection contains three points and your <i>vertex</i> has not been set to a NULL (Nothing in Visual Basic)
        /// reference. In this case, NI Vision forms two lines with the three points. NI Vision then forms a single line with your <i>vertex</i> and a
        /// horizontal line. NI Vision finds the angle between the <i>points</i>' line and the horizontal line. NI Vision then finds the angle between the <i>vertex</i>'s line
        /// and the horizontal line. NI Vision finally computes the angle difference between the <i>points'</i> and the <isvertex's</i> lines and adds it to the empty output element.
        /// Case 3: Your <i>points</i> collection contains three points and you have not set your <i>vertex</i> (or passed the method the <i>options</i> parameter).
        /// In this case, NI Vision forms two lines with the three points, finds the angle between them, and adds the angle value to the
        /// output element.
        /// </remarks>
        /// <param name="points">Specifies the points to use to calculate the angle from vertex.</param>
        /// <param name="vertex">Specifies the coordinates of the center point from which to find the angle of the line created between the two points described by <i>points</i> one.</param>
        /// <returns>The angle Collection that includes, counterclockwise by default or as specified, the angles that you show
        /// in the Return Value section of the help topic (<see cref="Collection{T}"/>).</returns>
        public static Collection<double> GetAngles(Roi points, PointContour vertex)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            points.ThrowIfDisposed();
            return GetAngles(Utilities.ConvertRoiToPoints(points), vertex);
        }

        /// <summary>
        /// Calculates the angle formed by the line with respect to vertex and a horizontal line.
        /// If a line has two points, the method treats the first point as a single point. If a line has three points, the first
        /// two points form another line.
        /// </summary>
        /// <remarks>
        /// There are three different cases in which you can call this method:
        /// Case 1: If your <i>points</i> collection contains only two points and your <i>vertex</i> is not set, or set to a NULL (Nothing in Visual Basic) reference,
        /// NI Vision treats the first point as a single point. In this case, NI Vision considers your single point as the vertex
        /// and forms a line with it and a horizontal line to calculate the angle created. NI Vision then calculates the angle and
        /// adds the angle to the empty output element.
        /// Case 2: Your <i>points</i> collection contains three points and your <i>vertex</i> has not been set to a NULL (Nothing in Visual Basic)
        /// reference. In this case, NI Vision forms two lines with the three points. NI Vision then forms a single line with your <i>vertex</i> and a
        /// horizontal line. NI Vision finds the angle between the <i>points</i>' line and the horizontal line. NI Vision then finds the angle between the <i>vertex</i>'s line
        /// and the horizontal line. NI Vision finally computes the angle difference between the <i>points'</i> and the <isvertex's</i> lines and adds it to the empty output element.
        /// Case 3: Your <i>points</i> collection contains three points and you have not set your <i>vertex</i> (or passed the method the <i>options</i> parameter).
        /// In this case, NI Vision forms two lines with the three points, finds the angle between them, and adds the angle value to the
        /// output element.
        /// </remarks>
        /// <param name="points">Specifies the points to use to calculate the angle from vertex.</param>
        /// <param name="vertex">Specifies the coordinates of the center point from which to find the angle of the line created between the two points described by <i>points</i> one.</param>
        /// <returns>The angle Collection that includes, counterclockwise by default or as specified, the angles that you show
        /// in the Return Value section of the help topic (<see cref="Collection{T}"/>).</returns>
        public static Collection<double> GetAngles(Collection<PointContour> points, PointContour vertex)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            // The point buffer is allocated in unmanaged memory and must be freed with
            // FreeCoTaskMem in the finally block.
            Array1D arrayPoints = Utilities.ConvertCollectionToArray1D<PointContour, CVI_PointFloat>(points);
            Array1D arrayAngles;
            VisionDll.Priv_InitArray1D(out arrayAngles);

            try
            {
                // A null vertex sends IntPtr.Zero, so the native side falls back to the two-point
                // or three-point case described in the remarks.
                if (vertex == null)
                {
                    Utilities.ThrowError(VisionDll.Priv_GetAngles2(ref arrayPoints, ref arrayAngles, IntPtr.Zero, IntPtr.Zero));
                }
                else
                {
                    CVI_PointFloat vertex2 = new CVI_PointFloat();
                    vertex2.ConvertFromExternal(vertex);
                    // The third argument stays IntPtr.Zero in both branches, so only the vertex
                    // argument differs between them.
                    Utilities.ThrowError(VisionDll.Priv_GetAngles2(ref arrayPoints, ref arrayAngles, IntPtr.Zero, ref vertex2));
                }

                // The native angles are floats and are widened to double.
                return Utilities.ConvertArray1DToCollection<double, float>(arrayAngles, i => i);
            }
            finally
            {
                Marshal.FreeCoTaskMem(arrayPoints.Ptr);
                VisionDll.Priv_DisposeArray1DBytes(ref arrayAngles);
            }
        }

        /// <summary>
        /// Calculates a line that bisects two lines.
        /// </summary>
        /// <remarks>
        /// You may need to use this method to learn about the orientation of the bisected lines or to build a coordinate system.
        /// </remarks>
        /// <param name="line1">Specifies the first LineContour to bisect.</param>
        /// <param name="line2">Specifies the second LineContour to bisect.</param>
        /// <returns><see cref="LineContour"/>.</returns>
        public static LineContour FindBisectingLine(LineContour line1, LineContour line2)
        {
            if (line1 == null)
            {
                throw new ArgumentNullException("line1");
            }
            if (line2 == null)
            {
                throw new ArgumentNullException("line2");
            }

            CVI_PointFloat line1Start = new CVI_PointFloat();
            line1Start.ConvertFromExternal(line1.Start);
            CVI_PointFloat line1End = new CVI_PointFloat();
            line1End.ConvertFromExternal(line1.End);
            CVI_PointFloat line2Start = new CVI_PointFloat();
            line2Start.ConvertFromExternal(line2.Start);
            CVI_PointFloat line2End = new CVI_PointFloat();
            line2End.ConvertFromExternal(line2.End);

            // Output points filled by the native call, which defines the bisecting line.
            CVI_PointFloat bisectingStart;
            CVI_PointFloat bisectingEnd;

            Utilities.ThrowError(VisionDll.imaqGetBisectingLine(line1Start, line1End, line2Start, line2End, out bisectingStart, out bisectingEnd));

            return new LineContour(bisectingStart.ConvertToExternal(), bisectingEnd.ConvertToExternal());
        }

        /// <summary>
        /// Returns a Collection of double containing the distances between the points.
        /// </summary>
        /// <remarks>
        /// Use this method to calculate distances between a collection of points.
        /// If you pass in a collection not modulo two or empty, NI Vision operates on the first N element, where N is the largest even number of elements.
        /// </remarks>
        /// <param name="points">A Roi containing points to find the distances between.</param>
        /// <returns>Returns a collection object (<see cref="Collection{T}"/>)containing a double for every two points passed in. 
        /// The first element contains the distance between the first two elements from the <i>points</i>. The second element
        /// contains the distance between the third and fourth elements from the <i>points</i>, etc.</returns>
        public static Collection<double> FindPointDistances(Roi points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            points.ThrowIfDisposed();

            return FindPointDistances(Utilities.ConvertRoiToPoints(points));
        }

        /// <summary>
        /// Returns a Collection of double containing the distances between the points.
        /// </summary>
        /// <remarks>
        /// Use this method to calculate distances between a collection of points.
        /// If you pass in a collection not modulo two or empty, NI Vision operates on the first N element, where N is the largest even number of elements.
        /// </remarks>
        /// <param name="points">Specifies a collection of PointContours from which NI Vision calculates distances.</param>
        /// <returns>Returns a collection object (<see cref="Collection{T}"/>) containing a double for every two points passed in. The first element
        /// contains the distance between the first two elements from the <i>points</i> collection. The second element contains the distance between
        /// the third and fourth elements from the <i>points</i> parameter, etc.</returns>
        public static Collection<double> FindPointDistances(Collection<PointContour> points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            // As in GetAngles, the input buffer is unmanaged and is freed in the finally block.
            Array1D arrayPoints = Utilities.ConvertCollectionToArray1D<PointContour, CVI_PointFloat>(points);
            Array1D arrayDistances;
            VisionDll.Priv_InitArray1D(out arrayDistances);

            try
            {
                Utilities.ThrowError(VisionDll.Priv_FindPointDistances(ref arrayPoints, ref arrayDistances));

                // The native distances are floats and are widened to double, one for each pair of
                // points.
                return Utilities.ConvertArray1DToCollection(arrayDistances, new Converter<float, double>(i => i));
            }
            finally
            {
                Marshal.FreeCoTaskMem(arrayPoints.Ptr);
                VisionDll.Priv_DisposeArray1DBytes(ref arrayDistances);
            }
        }

        /// <summary>
        /// Gets the intersection point of the two lines.
        /// </summary>
        /// <remarks>
        /// Lines that are coincident, collinear, or parallel have no intersection point and return errors.
        /// </remarks>
        /// <param name="line1">Specifies the first LineContour.</param>
        /// <param name="line2">Specifies the second LineContour.</param>
        /// <returns>Returns a <see cref="PointContour"/>, which is the intersection point of the two lines you pass into the method.</returns>
        public static PointContour FindIntersectionPoint(LineContour line1, LineContour line2)
        {
            if (line1 == null)
            {
                throw new ArgumentNullException("line1");
            }
            if (line2 == null)
            {
                throw new ArgumentNullException("line2");
            }

            CVI_PointFloat line1Start = new CVI_PointFloat();
            line1Start.ConvertFromExternal(line1.Start);
            CVI_PointFloat line1End = new CVI_PointFloat();
            line1End.ConvertFromExternal(line1.End);
            CVI_PointFloat line2Start = new CVI_PointFloat();
            line2Start.ConvertFromExternal(line2.Start);
            CVI_PointFloat line2End = new CVI_PointFloat();
            line2End.ConvertFromExternal(line2.End);

            // Any failure from the native call, including the no-intersection cases in the
            // remarks, is raised by ThrowError before the point is returned.
            CVI_PointFloat intersection;

            Utilities.ThrowError(VisionDll.imaqGetIntersection(line1Start, line1End, line2Start, line2End, out intersection));

            return intersection.ConvertToExternal();
        }

        /// <summary>
        /// Gets the center line and starting point on a model.
        /// </summary>
        /// <remarks>
        /// NI Vision uses the starting point as the center of the circumscribing circle.
        /// </remarks>
        /// <param name="line">Specifies the LineContour on which to base the midline calculation.</param>
        /// <param name="point">Specifies the PointContour on which to base the midline calculation.</param>
        /// <returns>Returns a <see cref="LineContour"/>.</returns>
        public static LineContour FindMidLine(LineContour line, PointContour point)
        {
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }

            CVI_PointFloat lineStart = new CVI_PointFloat();
            lineStart.ConvertFromExternal(line.Start);
            CVI_PointFloat lineEnd = new CVI_PointFloat();
            lineEnd.ConvertFromExternal(line.End);
            CVI_PointFloat perpendicularPoint = new CVI_PointFloat();
            perpendicularPoint.ConvertFromExternal(point);

            CVI_PointFloat midPoint;
            CVI_PointFloat midEndPoint;

            // The point is passed as the third argument to the native call.
            Utilities.ThrowError(VisionDll.imaqGetMidLine(lineStart, lineEnd, perpendicularPoint, out midPoint, out midEndPoint));

            return new LineContour(midPoint.ConvertToExternal(), midEndPoint.ConvertToExternal());
        }

        /// <summary>
        /// Finds a secondary line to a line located at a specific PointContour.
        /// </summary>
        /// <example>
        /// Your input image includes three horizontal lines with a white background. The points for each line follow:
        /// line 1 = {56,51, 56,357}, line 2 = {163,51, 163,357}, and line 3 = {259,51, 259,357}. Use the following
        /// input for the method:
        /// <code>
        /// &lt;code&gt;LineContourLine1 = {Start = {X = 56, Y = 51} , End = {X = 56, Y = 357}};
        /// PointContour point = {X = 163, Y = 97};
        /// LineContour line2 = FindPerpendicularLine(Line1, Point);
        /// &lt;/code&gt;
        /// </code>
        /// LineContour's line2 will then contain the values:
        /// <code>
        /// &lt;code&gt;Start = {X = 56, Y = 97} End = {X = 163, Y = 97}&lt;/code&gt;
        /// </code>
        /// </example>
        /// <param name="line">Specifies the finding of the secondary line to this LineContour.</param>
        /// <param name="point">Specifies the finding of the secondary line to a perpendicular to the LineContour specified with regard to this PointContour.</param>
        /// <returns><see cref="LineContour"/>.</returns>
        public static LineContour FindPerpendicularLine(LineContour line, PointContour point)
        {
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }
            if (point == null)
            {
                throw new ArgumentNullException("point");
            }

            CVI_PointFloat lineStart = new CVI_PointFloat();
            lineStart.ConvertFromExternal(line.Start);
            CVI_PointFloat lineEnd = new CVI_PointFloat();
            lineEnd.ConvertFromExternal(line.End);
            CVI_PointFloat perpendicularPoint = new CVI_PointFloat();
            perpendicularPoint.ConvertFromExternal(point);

            CVI_PointFloat firstPerpendicularPoint;
            CVI_PointFloat secondPerpendicularPoint;

            // The last argument is IntPtr.Zero, so this call does not return that optional output.
            Utilities.ThrowError(VisionDll.imaqGetPerpendicularLine(lineStart, lineEnd, perpendicularPoint, out firstPerpendicularPoint, out secondPerpendicularPoint, IntPtr.Zero));

            return new LineContour(firstPerpendicularPoint.ConvertToExternal(), secondPerpendicularPoint.ConvertToExternal());
        }

        /// <summary>
        /// Returns all the pixels of the selected contours within a binary Image in a clockwise direction,
        /// starting in the upper-left corner of the image.
        /// </summary>
        /// <remarks>The method returns all external and internal contours.</remarks>
        /// <param name="image">Specifies the binary image to return pixel contours.</param>
        /// <returns>A collection of <see cref="SegmentReport"/>.</returns>
        public static Collection<SegmentReport> GetPointsOnContour(VisionImage image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();

            int numberOfSegments;
            IntPtr ptrToSegments = VisionDll.imaqGetPointsOnContour(image._image, out numberOfSegments);
            Utilities.ThrowError(ptrToSegments);

            // The count comes from the native call, and the native segment buffer is released
            // after copying.
            return Utilities.ConvertIntPtrToCollection<SegmentReport, CVI_SegmentInfo>(ptrToSegments, numberOfSegments, true);
        }

        /// <summary>
        /// Returns the set of points that comprises the line connected to its endpoints in the region of interest.
        /// The method returns points that are sorted in the same orientation as the points in the line parameter.
        /// </summary>
        /// <returns>Collection&lt;<see cref="PointContour"/>&gt;.</returns>
        /// <param name="line">A ROI containing the LineContour that, together with its endpoints, determines the set of points to return.</param>
        public static Collection<PointContour> GetPointsOnLine(Roi line)
        {
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }
            line.ThrowIfDisposed();
            // Only an ROI holding exactly one line contour is accepted, so the cast on the next
            // line is valid.
            Utilities.ThrowIfNotSingleLine(line);

            return GetPointsOnLine((LineContour)line[0].Shape);
        }

        /// <summary>
        /// Returns the set of points that comprise the line connected with its endpoints.
        /// The method returns points sorted in the same orientation as the points in the line parameter.
        /// </summary>
        /// <returns>Collection&lt;<see cref="PointContour"/>&gt;.</returns>
        /// <param name="line">Specifies the LineContour to return its corresponding points.</param>
        public static Collection<PointContour> GetPointsOnLine(LineContour line)
        {
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }

            // Start and end are converted to the integer point type, so any subpixel parts of the
            // line ends are not used.
            CVI_Point lineStart = new CVI_Point();
            lineStart.ConvertFromExternal(line.Start);
            CVI_Point lineEnd = new CVI_Point();
            lineEnd.ConvertFromExternal(line.End);

            int numberOfPoints;
            IntPtr ptrToPoints = VisionDll.imaqGetPointsOnLine(lineStart, lineEnd, out numberOfPoints);
            Utilities.ThrowError(ptrToPoints);

            // The count comes from the native call, and the native point buffer is released after
            // copying.
            return Utilities.ConvertIntPtrToCollection<PointContour, CVI_Point>(ptrToPoints, numberOfPoints, true);
        }

        /// <summary>
        /// Computes the area of a specified polygon.
        /// </summary>
        /// <remarks>
        /// If the polygon's sides intersect, this method calculates the area of a scan-converted polygon.
        /// The algorithm used is similar to the one NI Vision uses when filling the polygon. The area of a polygon is a
        /// signed quantity where the sign depends on the orientation of the ROI.
        /// For example, if you have a simple closed polygon, the area is positive for clockwise polygons and negative
        /// for counterclockwise polygons.
        /// </remarks>
        /// <param name="polygon">Specifies the PolygonContour to calculate the area of.</param>
        /// <returns>Returns a double value of the signed calculation of the polygon passed into the method.</returns>
        public static double FindPolygonArea(PolygonContour polygon)
        {
            if (polygon == null)
            {
                throw new ArgumentNullException("polygon");
            }
            // Goes through the base contour type to get the vertex list used for the area.
            return FindPolygonArea(((OpenClosedContour)polygon).Points);
        }

        /// <summary>
        /// Computes the area of a specified polygon.
        /// </summary>
        /// <remarks>
        /// If the polygon's sides intersect, this method calculates the area of a scan-converted polygon.
        /// The algorithm used is similar to the one NI Vision uses when filling the polygon. The area of a polygon is a
        /// signed quantity where the sign depends on the orientation of the ROI.
        /// For example, if you have a simple closed polygon, the area is positive for clockwise polygons and negative
        /// for counterclockwise polygons.
        /// </remarks>
        /// <param name="points">Specifies a collection of PointContours to calculate the area of.</param>
        /// <returns>Returns a double value of the signed calculation of the area of the points through the polygon passed into the method.</returns>
        public static double FindPolygonArea(Collection<PointContour>points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }

            CVI_PointFloat[] pointsArray = Utilities.ConvertCollectionToArray<PointContour, CVI_PointFloat>(points);

            float area;
            // The native call returns the area as a float, which is widened to double on return.
            Utilities.ThrowError(VisionDll.imaqGetPolygonArea(pointsArray, pointsArray.Length, out area));

            return area;
        }

        /// <summary>
        /// Returns a list of pixel values that have gray-level information at points that you compute using subpixel analysis.
        /// </summary>
        /// <remarks>
        /// Use this method with the AddLineMaxIntensityMeasurement method and a line ROI to create a rake. The method returns one line profile.
        /// </remarks>
        /// <param name="image">The VisionImage to use to calculate pixel values.</param>
        /// <param name="points">Specifies a ROI behind which the points lie that you pass in to <i>lineObject</i>.</param>
        /// <returns>Collection&lt;<see cref="PixelValue"/>&gt;.</returns>
        public static Collection<PixelValue> InterpolatePoints(VisionImage image, Roi points)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            points.ThrowIfDisposed();

            return InterpolatePoints(image, Utilities.ConvertRoiToPoints(points), new SubPixelOptions());
        }

        /// <summary>
        /// Returns a list of pixel values that have gray-level information at points that you compute using subpixel analysis.
        /// </summary>
        /// <remarks>
        /// Use this method with the AddLineMaxIntensityMeasurement method and a line ROI to create a rake. The method returns one line profile.
        /// </remarks>
        /// <param name="image">The VisionImage to use to calculate pixel values.</param>
        /// <param name="points">Specifies the points behind which the pixel values will be interpolated to find.</param>
        /// <returns>Collection&lt;<see cref="PixelValue"/>&gt;.</returns>
        public static Collection<PixelValue> InterpolatePoints(VisionImage image, Collection<PointContour> points)
        {
            return InterpolatePoints(image, points, new SubPixelOptions());
        }

        /// <summary>
        /// Returns a list of pixel values that have gray-level information at points that you compute using subpixel analysis.
        /// </summary>
        /// <remarks>
        /// Use this method with the AddLineMaxIntensityMeasurement method and a line ROI to create a rake. The method returns one line profile.
        /// </remarks>
        /// <param name="image">The <see cref="VisionImage"/> to use to calculate pixel values.</param>
        /// <param name="points">Specifies a <see cref="Roi"/> behind which the points lie that you pass in <i>points</i>.</param>
        /// <param name="options">Specifies the settings to use in calculating the pixel values.</param>
        /// <returns>Returns a List&lt;<see cref="PixelValue"/>&gt;.</returns>
        /// <example>
        /// If you pass InterpolationMethod.Bilinear as the method to the enumerator to determine the method to use for interpolation,
        /// you may get the following sets of values if you pass the following arguments for <i>points</i>:
        /// {50.0, 110.0}, {50.1, 110.0}, and {50.2, 110.0}.
        /// </example>
        public static Collection<PixelValue> InterpolatePoints(VisionImage image, Roi points, SubPixelOptions options)
        {
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            points.ThrowIfDisposed();

            return InterpolatePoints(image, Utilities.ConvertRoiToPoints(points), options);
        }

        /// <summary>
        /// Returns a list of pixel values that have gray-level information at points that you compute using subpixel analysis.
        /// </summary>
        /// <remarks>
        /// Use this method with the AddLineMaxIntensityMeasurement method and a line ROI to create a rake. The method returns one line profile.
        /// </remarks>
        /// <param name="image">The <see cref="VisionImage"/> to use to calculate pixel values.</param>
        /// <param name="points">Specifies the points behind which the pixel values will be interpolated to find.</param>
        /// <param name="options">Specifies the settings to use in calculating the pixel values.</param>
        /// <returns>Returns a List&lt;<see cref="PixelValue"/>&gt;.
        /// <example>
        /// If you pass InterpolationMethod.Bilinear as the method to the enumerator to determine the method to use for interpolation,
        /// you may get the following sets of values if you pass the following arguments for <i>points</i>:
        /// {50.0, 110.0}, {50.1, 110.0}, and {50.2, 110.0}.
        /// </example>
        /// </returns>
        public static Collection<PixelValue> InterpolatePoints(VisionImage image, Collection<PointContour> points, SubPixelOptions options)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();
            if (points == null)
            {
                throw new ArgumentNullException("points");
            }
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            // Points become integer points here, so fractional coordinates given by the caller are
            // not sent to the native call.
            CVI_Point[] pointsArray = Utilities.ConvertCollectionToArray<PointContour, CVI_Point>(points);

            int numberOfPoints2;
            // Only the interpolation type and the accuracy are taken from the options.
            IntPtr ptrToPoints = VisionDll.imaqInterpolatePoints(image._image, pointsArray, pointsArray.Length, options.Type, options.Accuracy, out numberOfPoints2);
            Utilities.ThrowError(ptrToPoints);

            // The native call returns one float for each interpolated point, and the buffer is
            // released after the conversion.
            return Utilities.ConvertIntPtrToCollection<PixelValue, float>(ptrToPoints, numberOfPoints2, true, i => i);
        }

        /// <summary>
        /// Copies an image from the clipboard to an existing <see cref="VisionImage"/>.
        /// </summary>
        /// <remarks>
        /// If the image in the clipboard does not fit in the existing <see cref="Image"/>, NI Vision resizes the <i>image</i> to the original size of the clipboard image.
        /// NI Vision maintains the copied image's pixel depth. The PixelType in the <i>image</i> is a dead field.
        /// </remarks>
        /// <param name="image">Specifies the <see cref="VisionImage"/> to replace with the clipboard contents.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void ClipboardToImage(VisionImage image)
        {
            ClipboardToImage(image, false);
        }

        /// <summary>
        /// Copies an image from the clipboard to an existing <see cref="VisionImage"/>.
        /// </summary>
        /// <remarks>
        /// If the image in the clipboard does not fit in the existing <see cref="Image"/>, NI Vision resizes the <i>image</i> to the original size of the clipboard image.
        /// NI Vision maintains the copied image's pixel depth. The PixelType in the <i>image</i> is a dead field.
        /// </remarks>
        /// <param name="image">Specifies the <see cref="VisionImage"/> to replace with the clipboard contents.</param>
        /// <param name="readPalette">Specifies whether the method inputs the palette information present in the OLE Native stream of the Clipboard image.</param>
        /// <returns>Returns a <see cref="Palette"/> if <paramref name="readPalette"/> is true.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static Palette ClipboardToImage(VisionImage image, bool readPalette)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();

            if (readPalette)
            {
                // The native call fills a 256-entry palette buffer, and the returned Palette
                // always has 256 entries.
                Rgb32Value[] paletteArray = new Rgb32Value[256];
                Utilities.ThrowError(VisionDll.imaqClipboardToImage(image._image, paletteArray));
                // Called after the native call has replaced the image contents, so the wrapper can
                // react to the image now having new data and possibly a new size.
                image.OnReadFile();
                return new Palette(Utilities.ConvertArrayToCollection<Rgb32Value>(paletteArray, paletteArray.Length));
            }
            else
            {
                // Passing null asks for no palette, and the method returns null in this case.
                Utilities.ThrowError(VisionDll.imaqClipboardToImage(image._image, null));
                image.OnReadFile();
                return null;
            }
        }

        /// <summary>
        /// Copies a <see cref="VisionImage"/> into an existing system Clipboard object as a 32-bit 3X8-bit palette image.
        /// </summary>
        /// <remarks>
        /// The method stores images on the clipboard in a device-independent bitmap (.bmp) format, which any .bmp-compatible application can use.
        /// </remarks>
        /// <param name="image">Specifies the <see cref="VisionImage"/> to cut or copy to the system Clipboard.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void ImageToClipboard(VisionImage image)
        {
            ImageToClipboard(image, null);
        }

        /// <summary>
        /// Copies a VisionImage into an existing system Clipboard object as a 32-bit 3X8-bit palette image.
        /// </summary>
        /// <remarks>
        /// The method stores images on the clipboard in a device-independent bitmap (.bmp) format, which any .bmp-compatible application can use.
        /// </remarks>
        /// <param name="image">Specifies the <see cref="VisionImage"/> to cut or copy to the system Clipboard.</param>
        /// <param name="palette">Specifies a <see cref="Palette"/> to write the copied image to the Clipboard.</param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static void ImageToClipboard(VisionImage image, Palette palette)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();

            // Demands full clipboard access before any native call, so a caller without that
            // permission gets a security exception and the clipboard is left untouched.
            UIPermission clipboardPermission = new UIPermission(UIPermissionWindow.NoWindows, UIPermissionClipboard.AllClipboard);
            clipboardPermission.Demand();

            if (palette != null)
            {
                // The native call is given a fixed 256-entry table whatever the size of the
                // caller's palette.
                Rgb32Value[] paletteArray = new Rgb32Value[256];

                int i = 0;
                // Copy at most 256 caller entries; a longer palette is cut off at 256 and a
                // shorter one is filled from here on.
                for (; i < palette.Entries.Count && i < 256; i++)
                {
                    paletteArray[i] = palette.Entries[i].Rgb32Value;
                }

                // Continues from where the copy loop stopped, so entries the caller did not supply
                // become a grey ramp where entry i has R = G = B = i. For example, a palette with
                // 10 entries keeps entries 0 to 9 and gets (10,10,10) up to (255,255,255) for the
                // rest.
                for (; i < 256; i++)
                {
                    paletteArray[i] = new Rgb32Value((byte)i, (byte)i, (byte)i);
                }

                Utilities.ThrowError(VisionDll.imaqImageToClipboard(image._image, paletteArray));
            }
            else
            {
                Utilities.ThrowError(VisionDll.imaqImageToClipboard(image._image, null));
            }
        }

        /// <summary>
        /// Converts a color value from one color space to another.
        /// </summary>
        /// <remarks>
        /// Use this method to convert a color from RGB space to a hue value of HSV, or vice versa.
        /// </remarks>
        /// <param name="source"><see cref="ColorValue"/> in <i>sourceSpace</i> to convert.</param>
        /// <param name="destinationSpace"><see cref="ColorMode"/> to which to convert the color in the <i>source</i> value (<i>destinationSpace</i>).</param>
        /// <returns><see cref="ColorValue"/> in the <i>destinationSpace</i>.</returns>
        public static ColorValue ConvertColorValue(ColorValue source, ColorMode destinationSpace)
        {
            return ConvertColorValue(source, destinationSpace, 0);
        }

        /// <summary>
        /// Converts a color value from one color space to another.
        /// </summary>
        /// <remarks>
        /// Use this method to convert a color from RGB space to a hue value of HSV, or vice versa.
        /// </remarks>
        /// <param name="source"><see cref="ColorValue"/> in <i>sourceSpace</i> to convert.</param>
        /// <param name="destinationSpace"><see cref="ColorMode"/> to which to convert the color in the <i>source</i> value (<i>destinationSpace</i>).</param>
        /// <param name="offset">The offset to use for any hue values that result from the conversion.</param>
        /// <returns><see cref="ColorValue"/> in the <i>destinationSpace</i>.</returns>
        public static ColorValue ConvertColorValue(ColorValue source, ColorMode destinationSpace, double offset)
        {
            // No null check is done on source here; a null source throws when its members are
            // read.
            CVI_Color2 color = source.CVI_Color2;
            // IntPtr.Zero in place of the white reference leaves the choice of white point to the
            // native side.
            CVI_Color2 convertedColor = VisionDll.imaqChangeColorSpace2(ref color, source.ColorMode, destinationSpace, offset, IntPtr.Zero);

            // The native call returns a colour value rather than a status, so the error is checked
            // with the parameterless ThrowError after the call.
            Utilities.ThrowError();
            return new ColorValue(convertedColor, destinationSpace);
        }

        /// <summary>
        /// Converts a color value from one color space to another.
        /// </summary>
        /// <remarks>
        /// Use this method to convert a color from RGB space to a hue value of HSV, or vice versa.
        /// </remarks>
        /// <param name="source"><see cref="ColorValue"/> in <i>sourceSpace</i> to convert.</param>
        /// <param name="destinationSpace"><see cref="ColorMode"/> to which to convert the color in the <i>source</i> value (<i>destinationSpace</i>).</param>
        /// <param name="offset">The offset to use for any hue values that result from the conversion.</param>
        /// <param name="whiteReference">The white point that NI Vision uses when converting between RGB and CIE-XYZ.</param>
        /// <returns><see cref="ColorValue"/> in the <i>destinationSpace</i>.</returns>
        public static ColorValue ConvertColorValue(ColorValue source, ColorMode destinationSpace, double offset, CieXyzValue whiteReference)
        {
            CVI_Color2 color = source.CVI_Color2;
            // The white reference is passed by reference, which ties this overload to conversions
            // that involve CIE-XYZ.
            CVI_Color2 convertedColor = VisionDll.imaqChangeColorSpace2(ref color, source.ColorMode, destinationSpace, offset, ref whiteReference);
            Utilities.ThrowError();
            return new ColorValue(convertedColor, destinationSpace);
        }

        /// <summary>
        /// Counts the number of each color in a VisionImage, optional using the image's mask.
        /// </summary>
        /// <remarks>
        /// This method counts all of the pixels in the default planes of the image depending on the color representation. 
        /// Use the second overload to control the number of bins and to select the color space to use in the calculation.
        /// </remarks>
        /// <param name="image">Specifies the <see cref="VisionImage"/> to make a color histogram of.</param>
        /// <returns><see cref="ColorHistogramReport"/>.</returns>
        public static ColorHistogramReport ColorHistogram(VisionImage image)
        {
            // The default is 256 classes in RGB with no mask.
            return ColorHistogram(image, 256, ColorMode.RGB, null);
        }

        /// <summary>
        /// Counts the number of each color in a VisionImage, optional using the image's mask.
        /// </summary>
        /// <remarks>
        /// This method counts all of the pixels in the default planes of the image depending on the color representation.
        /// Use the first overload to select the default bin size (256).
        /// </remarks>
        /// <param name="image">Specifies the <see cref="VisionImage"/> to make a color histogram of.</param>
        /// <param name="classes">Specifies the number of bins into which NI Vision divides the entire range of the color representation. For example,
        /// if you are using RGB to view a standard color image with 8-bit planes, the range of values is 0-255. If you request
        /// 16 bins, there are 16 bins of width 16, showing 0-15, 16-31, ...240-255.</param>
        /// <returns><see cref="ColorHistogramReport"/>.</returns>
        public static ColorHistogramReport ColorHistogram(VisionImage image, int classes)
        {
            return ColorHistogram(image, classes, ColorMode.RGB, null);
        }

        /// <summary>
        /// Counts the number of each color in a VisionImage, optional using the image's mask.
        /// </summary>
        /// <remarks>
        /// This method counts all of the pixels in the default planes of the image depending on the color representation.
        /// Use the first overload to select the default bin size (256) in the default color space (RGB).
        /// </remarks>
        /// <param name="image">Specifies the <see cref="VisionImage"/> to make a color histogram of.</param>
        /// <param name="classes">Specifies the number of bins into which NI Vision divides the entire range of the color representation. For example,
        /// if you are using RGB to view a standard color image with 8-bit planes, the range of values is 0-255. If you request
        /// 16 bins, there are 16 bins of width 16, showing 0-15, 16-31, ...240-255.</param>
        /// <param name="mode">Specifies the color space to use in the calculation of pixels.</param>
        /// <returns><see cref="ColorHistogramReport"/>.</returns>
        public static ColorHistogramReport ColorHistogram(VisionImage image, int classes, ColorMode mode)
        {
            return ColorHistogram(image, classes, mode, null);
        }

        /// <summary>
        /// Counts the number of each color in a VisionImage, optional using the image's mask.
        /// </summary>
        /// <remarks>
        /// This method counts all of the pixels in the default planes of the image depending on the color representation.
        /// Use the first overload to select the default bin size (256) in the default color space (RGB).
        /// </remarks>
        /// <param name="image">Specifies the <see cref="VisionImage"/> to make a color histogram of.</param>
        /// <param name="classes">Specifies the number of bins into which NI Vision divides the entire range of the color representation. For example,
        /// if you are using RGB to view a standard color image with 8-bit planes, the range of values is 0-255. If you request
        /// 16 bins, there are 16 bins of width 16, showing 0-15, 16-31, ...240-255.</param>
        /// <param name="mode">Specifies the color space to use in the calculation of pixels.</param>
        /// <param name="mask">Specifies an optional mask image. If NI Vision finds, white pixels (in an 8-bit image) in the mask, it calculates the
        /// histogram on the pixels at the same location in the source image.</param>
        /// <returns><see cref="ColorHistogramReport"/>.</returns>
        public static ColorHistogramReport ColorHistogram(VisionImage image, int classes, ColorMode mode, VisionImage mask)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            image.ThrowIfDisposed();
            // The mask is optional. A null mask passes through, and GetIntPtr is used to turn it
            // into the native argument.
            VisionImage.ThrowIfNonNullAndDisposed(mask);

            // The fourth argument is always IntPtr.Zero from this wrapper. The classes value is
            // passed on without any check.
            IntPtr histogram = VisionDll.imaqColorHistogram2(image._image, classes, mode, IntPtr.Zero, VisionImage.GetIntPtr(mask));
            Utilities.ThrowError(histogram);

            // The native histogram report is released after it has been copied.
            return Utilities.ConvertIntPtrToStructure<ColorHistogramReport, CVI_ColorHistogramReport>(histogram, true);
        }
    }
}
