using System;
using System.Windows;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Restricted;

#region Main_Class_<see cref="ArcSweep"/>

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents an angular region defined by the <see cref="StartAngle"/> and <see cref="SweepAngle"/>.
    /// </summary>
    /// <remarks>
    /// The ArcSweep class is essentially a list of two doubles, one being StartAngle and the other being
    /// SweepAngle. It includes utility methods for doing conversions between ArcSweeps, parsing ArcSweeps
    /// from strings, computing bounds, and other things.
    ///
    /// ArcSweeps are like a subset, or special case, of an arc. In an ArcSweep, there is no concept of
    /// starting and ending point, only starting angle and sweep. There is also no concept of size, only angle.
    /// These things make it easier for modeling and viewing dials and gauges.
    ///
    /// We refer to the standard coordinate system as "cartesian coordinates" throughout this documentation.
    /// In this system, the X-Axis points rightwards on the screen, and the Y-Axis points upwards on the screen.
    /// The math definition of the unit circle, where cos &amp; sin functions are generally defined, refer to
    /// the standard cartesian coordinate system. "Positive <see cref="SweepAngle"/>" is understood to be
    /// counter-clockwise rotation.
    ///
    /// In WPF, however, most Y coordinates point downwards as you move further from the Grid's top-left corner.
    /// We usually refer to this as "screen coordinates."
    /// </remarks>
    [TypeConverter(typeof(ArcSweepConverter))]
    public sealed class ArcSweep : Freezable, IFormattable
    {
        #region Constants

        /// <summary>
        /// The defaults describe a dial that starts at the lower left and sweeps 270 degrees
        /// clockwise, leaving a gap at the bottom.
        /// </summary>
        internal const double DefaultStartAngle = 225.0;
        internal const double DefaultSweepAngle = -270.0;
        private static readonly Vector _relativeCenter = new Vector(0.5, 0.5);

        #endregion

        #region Common_Public_Implementation

        /// <summary>
        /// Creates an ArcSweep with the default start angle and sweep angle.
        /// </summary>
        public ArcSweep()
        {
        }

        /// <summary>
        /// Creates an ArcSweeps from the given start angle and sweep angle.
        /// </summary>
        /// <param name="startAngle">Start angle, in degrees.</param>
        /// <param name="sweepAngle">Sweep angle, in degrees.</param>
        public ArcSweep(double startAngle, double sweepAngle)
        {
            // NaN and infinity are rejected up front; the property validation callback rejects
            // them too.
            DalneLix.NotSpecialValue(DalneLix.GuardParam(startAngle, "startAngle"));
            DalneLix.NotSpecialValue(DalneLix.GuardParam(sweepAngle, "sweepAngle"));

            this.StartAngle = startAngle;
            this.SweepAngle = sweepAngle;
        }

        /// <summary>
        /// The dependency property for StartAngle.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        public static readonly DependencyProperty StartAngleProperty = DependencyProperty.Register(
            "StartAngle", typeof(double), typeof(ArcSweep),
            new UIPropertyMetadata(DefaultStartAngle, null, StartAngleCoerce),
            DependencyPropertyCallbacks.IsNotSpecialValue<double>);

        /// <summary>
        /// Used to specify the start angle of the area of the dial not covered by the grid.
        /// </summary>
        /// <value>The start angle, in degrees.</value>
        public double StartAngle
        {
            get { return (double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        /// <summary>
        /// The dependency property for SweepAngle.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        public static readonly DependencyProperty SweepAngleProperty = DependencyProperty.Register(
            "SweepAngle", typeof(double), typeof(ArcSweep),
            new UIPropertyMetadata(DefaultSweepAngle, null, SweepAngleCoerce),
            DependencyPropertyCallbacks.IsNotSpecialValue<double>);

        /// <summary>
        /// Used to specify the angle of the grid area not covered by the dial. That is, the region between the start angle of the area and the start angle of the non-area
        /// </summary>
        public double SweepAngle
        {
            get { return (double)GetValue(SweepAngleProperty); }
            set { SetValue(SweepAngleProperty, value); }
        }

        /// Override for <see cref="System.Object.ToString"/>
        public override String ToString()
        {
            return ToString(String.Empty, null);
        }

        /// Custom <see cref="IFormattable.ToString(String, IFormatProvider)"/>
        /// <param name="formatProvider">Format provider to use for formatting fields.</param>
        public String ToString(IFormatProvider formatProvider)
        {
            return ToString(String.Empty, formatProvider);
        }

        /// Custom <see cref="IFormattable.ToString(String, IFormatProvider)"/>
        public String ToString(string format, IFormatProvider formatProvider)
        {
            String separator = ConversionUtility.GetListSeparator(formatProvider);

            // A custom format replaces every G in the template, so each angle uses that numeric
            // format; the separator comes from the provider's list separator, which Parse splits
            // on, keeping the two in step.
            String formatStr
                = (String.IsNullOrEmpty(format) || format.OrdinalEqual("G"))
                ? "{0:G}{2}{1:G}"
                : "{0:G}{2}{1:G}".Replace("G", format);

            return String.Format(formatProvider, formatStr, this.StartAngle, this.SweepAngle, separator);
        }

        /// <summary>
        /// Parses an ArcSweep from a string.
        /// </summary>
        /// <param name="value">The string to parse, e.g. "text,text"</param>
        /// <returns>The ArcSweep represented by the string.</returns>
        public static ArcSweep Parse(String value)
        {
            return Parse(value, null);
        }

        /// <summary>
        /// Parses an ArcSweep from a string, using the given <see cref="IFormatProvider"/>.
        /// </summary>
        /// <param name="value">The string to parse, e.g. "text~text"</param>
        /// <param name="formatProvider">Format-specific metadata.</param>
        /// <returns>The ArcSweep represented by the string.</returns>
        public static ArcSweep Parse(String value, IFormatProvider formatProvider)
        {
            ArcSweep result = AttemptParse(value, formatProvider);
            // Parse fails on a null result, while TryParse reports the same case as false.
            DalneLix.ParseSuccessful(DalneLix.GuardValue(result, "result"), value, typeof(ArcSweep));
            return result;
        }

        /// <summary>
        /// Attempts to parse an ArcSweep from a string.
        /// </summary>
        /// <param name="value">The string to parse, e.g. "text,text"</param>
        /// <param name="arcSweep">Out param for the converted ArcSweep.</param>
        /// <returns>True if the string could be parsed, false if not.</returns>
        public static Boolean TryParse(String value, out ArcSweep arcSweep)
        {
            return TryParse(value, null, out arcSweep);
        }

        /// <summary>
        /// Attempts to parse an ArcSweep from a string.
        /// </summary>
        /// <param name="value">The string to parse, e.g. "text~text"</param>
        /// <param name="formatProvider">Format-specific metadata.</param>
        /// <param name="arcSweep">Out param for the converted ArcSweep.</param>
        /// <returns>True if the string could be parsed, false if not.</returns>
        public static Boolean TryParse(String value, IFormatProvider formatProvider, out ArcSweep arcSweep)
        {
            arcSweep = AttemptParse(value, formatProvider);
            return arcSweep != null;
        }

        #endregion

        #region Custom_Code

        /// <summary>
        /// Computes an ArcSweep with the same "meaning" as the given ArcSweep, but with the opposite sweep.
        /// I.e. (225, -270) becomes (135, 270).
        /// </summary>
        /// <param name="arcSweep">ArcSweep to invert.</param>
        /// <returns>The inverted ArcSweep.</returns>
        public static ArcSweep Invert(ArcSweep arcSweep)
        {
            DalneLix.NotNull(DalneLix.GuardParam(arcSweep, "arcSweep"));

            double startAngle;
            double sweepAngle;

            // The new start is the old end, wrapped into 0..360. Example: 225 + -270 = -45, which
            // wraps to 315; negating the sweep then traces the same region from the other end.
            startAngle = AngleUtility.ModAngleToBetween0And360(arcSweep.StartAngle + arcSweep.SweepAngle);
            sweepAngle = -arcSweep.SweepAngle;

            return new ArcSweep(startAngle, sweepAngle);
        }

        /// <summary>
        /// Returns the screen space bounds of the arc region, where the rectangle of the whole grid
        /// ranges from 0.0..0.0 in its top-left corner to 1.0..1.0 in its bottom-right corner.
        /// </summary>
        internal Rect GetRelativeBounds()
        {
            double startAngle;
            double endAngle;

            startAngle = AngleUtility.DegreesToRadians(this.StartAngle);
            endAngle = startAngle + AngleUtility.DegreesToRadians(this.SweepAngle);

            // The end angle is start plus sweep, so a negative sweep puts it before the start;
            // swapping makes the range ascending so the quarter-turn scan below works for both
            // directions. Example: (225, -270) in radians gives start 3.93 and end -0.79, swapped
            // to -0.79..3.93.
            if (endAngle < startAngle)
            {
                Pair.Swap(ref startAngle, ref endAngle);
            }

            // Besides the two ends, the only points that can extend the bounds are the axis
            // crossings at multiples of 90 degrees that fall strictly inside the arc.
            List<double> angles = new List<double>(6) { startAngle, endAngle };

            // The multiples run from -3 to 7 quarter turns, that is -270 to 630 degrees, enough to
            // cover a start coerced into 0..360 plus a sweep of at most 360 either way. The loop
            // stops at the first multiple at or past the end angle because the multiples ascend.
            for (int i = -3; i < 8; i++)
            {
                double angle = ((double)i * Math.PI) / 2.0;

                if (angle >= endAngle)
                {
                    break;
                }

                if (angle > startAngle)
                {
                    angles.Add(angle);
                }
            }

            // The center of the unit square is always part of the bounds, so the region is the pie
            // slice with its center rather than just the arc; an arc that only covers the top
            // right quadrant still gives a rect that reaches the center.
            Point relativeBoundsMin = new Point(0.5f, 0.5f);

            Point relativeBoundsMax = new Point(0.5f, 0.5f);

            foreach (double angle in angles)
            {
                // Maps the unit circle onto the 0..1 square; Y is negated because screen Y grows
                // downward while the angles are cartesian. Example: 90 degrees gives (0.5, 0.0),
                // the top center.
                double pointX = 0.5 * (1.0 + Math.Cos(angle));
                double pointY = 0.5 * (1.0 - Math.Sin(angle));

                // The else branches rely on min and max both starting at 0.5, so a value cannot be
                // below the minimum and above the maximum at once.
                if (pointX < relativeBoundsMin.X)
                {
                    relativeBoundsMin.X = pointX;
                }
                else if (pointX > relativeBoundsMax.X)
                {
                    relativeBoundsMax.X = pointX;
                }

                if (pointY < relativeBoundsMin.Y)
                {
                    relativeBoundsMin.Y = pointY;
                }
                else if (pointY > relativeBoundsMax.Y)
                {
                    relativeBoundsMax.Y = pointY;
                }
            }

            return new Rect(relativeBoundsMin, relativeBoundsMax);
        }

        /// <summary>
        /// Given an arc sweep's relative bounds, provides the DesiredSize of the arc sweep's grid
        /// for the given diameter, including the additional margin and lip, using the largest
        /// diameter that fits the available size when one can be determined.
        /// </summary>
        /// <param name="relativeBounds">The relative bounds of the panel.</param>
        /// <param name="availableSize">The size provided by the panel.</param>
        /// <param name="desiredDiameter">The desired diameter of the circle grid.</param>
        /// <param name="margin">The margin required to be around the dial.</param>
        /// <param name="lip">The lip is the distance between the panel edge and the grid.</param>
        internal static Size GetDesiredSize(Rect relativeBounds, Size availableSize, double desiredDiameter, double margin = 0.0, double lip = 0.0)
        {
            Vector relativeSize;
            Vector lipOffset;
            Vector marginOffset;
            Vector lipSize;
            Vector marginSize;

            double maxSurroundingCircleDiameter = ApplySizeConstraints(relativeBounds, availableSize, margin, lip, out relativeSize, out lipOffset, out marginOffset, out lipSize, out marginSize);
            // The diameter from the available size replaces the requested one only when it is
            // positive and finite; an infinite available size during measure keeps the caller's
            // diameter.
            if (maxSurroundingCircleDiameter > 0 && !maxSurroundingCircleDiameter.IsSpecialValue())
            {
                desiredDiameter = maxSurroundingCircleDiameter;
            }
            
            // Scales the relative region by the diameter and adds back the lip and margin taken
            // out in ApplySizeConstraints.
            Vector desiredSurroundingRect = desiredDiameter * relativeSize + marginSize + lipSize;

            return Create.Size(
                Math.Max(0.0, desiredSurroundingRect.X),
                Math.Max(0.0, desiredSurroundingRect.Y));
        }

        /// <summary>
        /// Given an arc sweep's relative bounds, the final size of the panel, the margin and the desired lip
        /// returns the interior bounds of the grid.
        /// </summary>
        /// <param name="relativeBounds">The relative bounds of the panel.</param>
        /// <param name="finalSize">The size provided by the panel.</param>
        /// <param name="margin">The desired margin around the dial.</param>
        /// <param name="lip">The lip is the distance between the panel edge and the grid.</param>
        internal static Rect GetInteriorBounds(Rect relativeBounds, Size finalSize, double margin, double lip)
        {
            Vector relativeSize;
            Vector lipOffset;
            Vector marginOffset;
            Vector lipSize;
            Vector marginSize;

            double maxSurroundingCircleDiameter = ApplySizeConstraints(relativeBounds, finalSize, margin, lip, out relativeSize, out lipOffset, out marginOffset, out lipSize, out marginSize);
            
            Vector boundsPosition = lipOffset + marginOffset;
            Vector boundsSize = maxSurroundingCircleDiameter * relativeSize;

            return new Rect(boundsPosition.X, boundsPosition.Y, boundsSize.X, boundsSize.Y);
        }

        /// <summary>
        /// Given an arc sweep's relative bounds, the final size of the panel, the margin and the desired lip
        /// returns the full bounds of the surrounding square for the arc.
        /// </summary>
        /// <param name="relativeBounds">The relative bounds of the panel.</param>
        /// <param name="finalSize">The size provided by the panel.</param>
        /// <param name="margin">The desired margin around the dial.</param>
        /// <param name="lip">The lip is the distance between the panel edge and the grid.</param>
        /// <remarks>
        /// The provided bounds do not represent the computed dial bounds and may overlap it.
        /// However, they represent the outermost bounding box for the arc represented by this arc sweep with this relative bounds.
        /// They do not include the lip or the margin.
        /// This method is intended to be used when the diameter you want is "set" by the arc sweep itself.
        /// </remarks>
        internal static Rect GetFullBounds(Rect relativeBounds, Size finalSize)
        {
            return GetFullBounds(relativeBounds, finalSize, 0, 0);
        }

        internal static Rect GetFullBounds(Rect relativeBounds, Size finalSize, double margin, double lip)
        {
            Vector relativeSize;
            Vector lipOffset;
            Vector marginOffset;
            Vector lipSize;
            Vector marginSize;

            double diameter = ApplySizeConstraints(relativeBounds, finalSize, margin, lip, out relativeSize, out lipOffset, out marginOffset, out lipSize, out marginSize);

            Vector boundsPosition = lipOffset + marginOffset;

            // Moves back from the interior origin by the region's relative offset to get the
            // top-left of the whole circle's square, whose side is the full diameter.
            return new Rect(
                boundsPosition.X - diameter * relativeBounds.X,
                boundsPosition.Y - diameter * relativeBounds.Y,
                diameter,
                diameter);
        }

        private static Vector DivideComponents(Vector left, Vector right)
        {
            return new Vector(left.X / right.X, left.Y / right.Y);
        }

        private static double ApplySizeConstraints(Rect relativeBounds, Size availableSize, double margin, double lip, out Vector relativeSize, out Vector lipOffset, out Vector marginOffset, out Vector lipSize, out Vector marginSize)
        {
            Vector relativeBoundsMin = new Vector(relativeBounds.Left, relativeBounds.Top);
            Vector relativeBoundsMax = new Vector(relativeBounds.Right, relativeBounds.Bottom);
            relativeSize = new Vector(relativeBounds.Width, relativeBounds.Height);
            // The lip is scaled by how far the region sits from each edge of the unit square, so a
            // side of the arc that reaches the square's edge gets no lip on that side. Example:
            // with min 0.0 and lip 5, the left offset is 0; with min 0.5, it is 5.
            lipOffset = 2.0 * lip * relativeBoundsMin;
            lipSize = lipOffset + 2.0 * lip * (new Vector(1.0, 1.0) - relativeBoundsMax);
            // The margin is scaled by how far the region reaches out from the center on each side,
            // so a region that ends at the center (as in a quarter dial) adds no margin on that
            // side.
            marginOffset = 2.0 * margin * (_relativeCenter - relativeBoundsMin);
            marginSize = marginOffset + 2.0 * margin * (relativeBoundsMax - _relativeCenter);

            // Divides the space left after lip and margin by the region's relative size, giving
            // the circle diameter that would fill each axis. A zero width or height in the
            // relative bounds divides by zero here.
            Vector availableSizePerSize = DivideComponents((Vector)availableSize - lipSize - marginSize, relativeSize);

            // Starts at infinity so that whichever axis allows the smaller diameter wins. Example:
            // 200 by 100 left over with relative size 1 by 0.5 gives 200 and 200.
            double diameter = double.PositiveInfinity;

            MathUtility.UseIfSmaller(availableSizePerSize.X, ref diameter);
            MathUtility.UseIfSmaller(availableSizePerSize.Y, ref diameter);

            // Clamped so that lip and margin larger than the available size give a zero diameter
            // instead of a negative one.
            return Math.Max(0.0, diameter);
        }

        #endregion

        #region Helper_Code

        static private object StartAngleCoerce(DependencyObject d, object value)
        {
            // Any start angle is stored wrapped into 0..360, so reading it back may differ from
            // the value set, for example -45 reads as 315.
            return AngleUtility.ModAngleToBetween0And360(value.AssertType<Double>());
        }

        static private object SweepAngleCoerce(DependencyObject d, object value)
        {
            // The sweep is kept within -360..360 so a region covers at most one full turn;
            // GetRelativeBounds depends on this range for its quarter-turn scan.
            return AngleUtility.ModAngleToBetweenNegAndPos360(value.AssertType<Double>(), true);
        }

        /// <summary>
        /// Attempts to parse an ArcSweep from a string.
        /// </summary>
        /// <param name="value">The string to parse, e.g. "text,text"</param>
        /// <param name="formatProvider">Format-specific metadata.</param>
        /// <returns>The parsed ArcSweep, or null if the string could not be parsed.</returns>
        static private ArcSweep AttemptParse(String value, IFormatProvider formatProvider)
        {
            DalneLix.NotNull(DalneLix.GuardParam(value, "value"));
            String separator = ConversionUtility.GetListSeparator(formatProvider);
            String[] coords = value.Split(new String[] { separator }, StringSplitOptions.None);
            ArcSweep result;

            // Exactly two parts are required, and NaN or infinity is rejected here so the
            // constructor's validation is not hit from parsing; any failure gives null instead of
            // an exception.
            if (    coords.Length == 2
                &&  Double.TryParse(coords[0], NumberStyles.Float, formatProvider, out double startAngle)
                &&  Double.TryParse(coords[1], NumberStyles.Float, formatProvider, out double sweepAngle)
                &&  !startAngle.IsSpecialValue()
                &&  !sweepAngle.IsSpecialValue())
            {
                result = new ArcSweep(startAngle, sweepAngle);
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Implementation of <see cref="Freezable.CreateInstanceCore"/>.
        /// </summary>
        /// <returns>The new Freezable.</returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning needs a fresh instance of this type; the property values are
            // copied afterwards by the base class.
            return new ArcSweep();
        }

        #endregion
    }
}

#endregion
