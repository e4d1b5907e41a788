namespace NationalInstruments.Vision.Analysis
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using NationalInstruments.Vision.Analysis.Internal;
    using NationalInstruments.Vision.Internal;

    /// <content>
    /// Contains meter members from the <see cref="Algorithms"/> class.
    /// </content>
    public static partial class Algorithms
    {
        /// <overloads>
        /// Analyzes an image to determine the arc the needle of an analog meter encloses.
        /// </overloads>
        /// <summary>
        /// Analyzes an image to determine the arc the needle of an analog meter encloses.
        /// </summary>
        /// <param name="color">
        /// The needle color that algorithm searches for in the unit to be measured.
        /// </param>
        /// <param name="initialNeedle">
        /// The initial location of the meter needle. Needles can be oriented in any direction.
        /// The lines must be between 10 and 70 pixels in length.
        /// </param>
        /// <param name="fullNeedle">
        /// The full travel limit of the needle. This is the maximum extent of the needle that the
        /// function can measure.
        /// </param>
        /// <returns>
        /// A <see cref="MeterArc"/> object that describes the metric unit.
        /// </returns>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "We don't need the results since this overload is for backwards compatibility")]
        public static MeterArc GetMeterArc(MeterNeedleColor color, LineContour initialNeedle, LineContour fullNeedle)
        {
            // Both lines are required because they become the two shapes of the region passed on.
            if (initialNeedle == null)
            {
                throw new ArgumentNullException("initialNeedle");
            }

            if (fullNeedle == null)
            {
                throw new ArgumentNullException("fullNeedle");
            }

            // The temporary region is disposed when the call returns; the arc keeps its own native
            // pointer, not the region.
            using (Roi roi = new Roi(new Shape[] { initialNeedle, fullNeedle }))
            {
                // The initial needle must come first in the shape array, since the region overload
                // reads its two lines as initial then full.
                return GetMeterArc(color, roi);
            }
        }

        /// <summary>
        /// Analyzes an image to determine the arc the needle of an analog meter encloses.
        /// </summary>
        /// <param name="color">
        /// The needle color that the function searches for in the unit to be measured.
        /// </param>
        /// <param name="lines">
        /// Two lines defining the initial and full needle locations of the meter.
        /// </param>
        /// <returns>
        /// A <see cref="MeterArc"/> object that describes the metric unit.
        /// </returns>
        public static MeterArc GetMeterArc(MeterNeedleColor color, Roi lines)
        {
            if (lines == null)
            {
                throw new ArgumentNullException("lines");
            }

            lines.ThrowIfDisposed();

            // Light-on-dark needles map to 1 and every other color to 0.
            IntPtr meterArc = VisionDll.imaqGetMeterArc(
                color == MeterNeedleColor.LightOnDark ? 1 : 0,
                CVI_MeterArcMode.Roi,
                lines._roi,
                new CVI_PointFloat(),
                new CVI_PointFloat(),
                new CVI_PointFloat());

            Utilities.ThrowError(meterArc);

            // The arc only wraps the native pointer; its lifetime ends when the arc is disposed.
            MeterArc arc = new MeterArc();
            arc.MeterArcPtr = meterArc;
            return arc;
        }

        /// <summary>
        /// Analyzes an image to determine the arc the needle of an analog meter encloses.
        /// </summary>
        /// <param name="color">
        /// The needle color that the function searches for in the unit to be measured.
        /// </param>
        /// <param name="basePoint">
        /// Describes the hub of the meter needle.
        /// </param>
        /// <param name="startPoint">
        /// Describes the initial position of the meter needle.
        /// </param>
        /// <param name="endPoint">
        /// Describes the fully deflected position of the meter needle. This is 
        /// the maximum extent of the needle that algorithm can measure.
        /// </param>
        /// <returns>
        /// A <see cref="MeterArc"/> object that describes the metric unit.
        /// </returns>
        public static MeterArc GetMeterArc(MeterNeedleColor color, PointContour basePoint, PointContour startPoint, PointContour endPoint)
        {
            if (basePoint == null)
            {
                throw new ArgumentNullException("basePoint");
            }

            if (startPoint == null)
            {
                throw new ArgumentNullException("startPoint");
            }

            if (endPoint == null)
            {
                throw new ArgumentNullException("endPoint");
            }

            CVI_PointFloat cviBasePoint = new CVI_PointFloat();
            cviBasePoint.ConvertFromExternal(basePoint);

            CVI_PointFloat cviStartPoint = new CVI_PointFloat();
            cviStartPoint.ConvertFromExternal(startPoint);

            CVI_PointFloat cviEndPoint = new CVI_PointFloat();
            cviEndPoint.ConvertFromExternal(endPoint);

            // In points mode no region is given, so a zero pointer takes its place.
            IntPtr meterArc = VisionDll.imaqGetMeterArc(
                color == MeterNeedleColor.LightOnDark ? 1 : 0,
                CVI_MeterArcMode.Points,
                IntPtr.Zero,
                cviBasePoint,
                cviStartPoint,
                cviEndPoint);

            Utilities.ThrowError(meterArc);

            MeterArc arc = new MeterArc();
            arc.MeterArcPtr = meterArc;
            return arc;
        }

        /// <overloads>
        /// Processes an image of an analog meter and returns the reading of the meter.
        /// </overloads>
        /// <summary>
        /// Processes an image of an analog meter and returns the reading of the meter.
        /// </summary>
        /// <param name="image">
        /// An image containing an analog meter.
        /// </param>
        /// <param name="arc">
        /// An arc that describes where the needle can be found.
        /// </param>
        /// <returns>
        /// An Enclosure Ratio reply.
        /// </returns>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "This is telling the user that VisionDll returned an exception.")]
        public static MeterReport ReadMeter(VisionImage image, MeterArc arc)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.ThrowIfDisposed();

            if (arc == null)
            {
                throw new ArgumentNullException("arc");
            }

            // A disposed arc would pass a released native pointer, so it is rejected first.
            arc.ThrowIfDisposed();

            double percentage;
            CVI_PointFloat end = new CVI_PointFloat();
            // The native call writes the needle position as a percentage of the arc and the end
            // point of the needle.
            Errors error = VisionDll.imaqReadMeter(
                image._image,
                arc.MeterArcPtr,
                out percentage,
                out end);

            // The outputs are only read after the status is checked, so a failed read never
            // produces a report.
            Utilities.ThrowError(error);

            MeterReport report = new MeterReport();
            report.Percentage = percentage;
            report.EndOfNeedle = end.ConvertToExternal();
            return report;
        }
    }
}
