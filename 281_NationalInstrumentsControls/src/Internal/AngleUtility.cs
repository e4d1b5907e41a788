using System;
using System.Windows;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Defines utility methods for use with angles, such as for use by <see cref="CircularScale"/> controls.
    /// </summary>
    /// <remarks>
    /// These methods apply for ease of use, not elegance, efficiency, or dependence on any particular system type.
    /// Any angle provided as arguments to a method/property of this class is expected to be positive.
    /// </remarks>
    internal static class AngleUtility
    {
        /// <summary>
        /// Circle dividend, in degrees.
        /// </summary>
        public const double FullCircleDegrees = 360.0;
        /// <summary>
        /// Half-circle dividend, in degrees.
        /// </summary>
        public const double HalfCircleDegrees = 180.0;
        /// <summary>
        /// Quarter-circle dividend, in degrees.
        /// </summary>
        public const double QuarterCircleDegrees = 90.0;

        /// <summary>
        /// Circle dividend, in radians.
        /// </summary>
        public const double FullCircleRadians = 2 * Math.PI;
        /// <summary>
        /// Half-circle dividend, in radians.
        /// </summary>
        public const double HalfCircleRadians = Math.PI;
        /// <summary>
        /// Quarter-circle dividend, in radians.
        /// </summary>
        public const double QuarterCircleRadians = Math.PI / 2;

        /// <summary>
        /// An inverse Arc that just goes full circle.
        /// </summary>
        public static readonly ArcSweep FullCircleArc = new ArcSweep(0.0, 360.0).SafeFreeze();

        /// <summary>
        /// Calculates the 'quadrant' in which the calculated normalized relative angle resides.
        /// </summary>
        /// <param name="relativeAngle">The calculated (unbounded) normalized relative angle (units of <see cref="Angle"/>/<see cref="FullCircleDegrees"/>).</param>
        /// <returns>The quadrant (1..4) in which the <paramref name="relativeAngle"/> resides.</returns>
        public static int GetQuadrant(double relativeAngle)
        {
            // The Max with double.Epsilon maps an exact multiple of a full turn to quadrant 1
            // instead of 0; for example 0.3 gives ceil(1.2) = 2 and 1.0 gives ceil(epsilon*4) = 1.
            return (int)(Math.Ceiling(Math.Max(double.Epsilon, MathUtility.PositiveModulus(relativeAngle, 1.0)) * 4));
        }

        /// <summary>
        /// Calculates the angle between the target point and the area provided, measured counter-clockwise as viewed in additive orientation from the center of the area.
        /// </summary>
        /// <param name="target">The point measured to.</param>
        /// <param name="area">The area from which to be measured from (measured from the point defined by ([<paramref name="area"/>.Width]/2, [<paramref name="area"/>.Height]/2)).</param>
        /// <returns>The calculated angle [-180, 180] from the 0/threeOClock-position (in units of <see cref="Angle"/>).</returns>
        public static double GetInverseAngle(Point target, Size area)
        {
            Point middle = Create.Point(area.Width / 2, area.Height / 2);
            return AngleUtility.GetInverseAngle(target, middle);
        }

        /// <summary>
        /// Calculates the angle between the points provided, measured counter-clockwise as viewed in additive orientation from the middle point.
        /// </summary>
        /// <param name="target">The point measured to.</param>
        /// <param name="center">The point from which to be measured from.</param>
        /// <returns>The calculated angle [-180, 180] from the 0/threeOClock-position (in units of <see cref="Angle"/>).</returns>
        public static double GetInverseAngle(Point target, Point center)
        {
            // Y is subtracted the other way because screen Y grows downward, so the result
            // measures counter-clockwise as seen on screen.
            Point delta = new Point(target.X - center.X, center.Y - target.Y);
            // Atan2 yields (-pi, pi], so the result lies in (-180, 180]; a target equal to the
            // center gives 0.
            return AngleUtility.RadiansToDegrees(Math.Atan2(delta.Y, delta.X));
        }

        /// <summary>
        /// Calculates the angle between the points provided, measured counter-clockwise as viewed in additive orientation from the center point.
        /// </summary>
        /// <param name="target">The point measured to.</param>
        /// <param name="center">The point from which to be measured from.</param>
        /// <returns>The calculated angle [0, 360] from the 0/threeOClock-position (in units of <see cref="Angle"/>).</returns>
        public static double GetAbsoluteAngle(Point target, Point center)
        {
            double angle = AngleUtility.GetInverseAngle(target, center);
            if (angle < 0)
            {
                // Only negative results are shifted, so -90 becomes 270 while 180 stays 180.
                angle = AngleUtility.FullCircleDegrees + angle;
            }

            return angle;
        }

        /// <summary>
        /// Calculates the smallest circular difference between the two angles provided.
        /// </summary>
        /// <param name="angle1">The 'first' angle from which to compare.</param>
        /// <param name="angle2">The 'second' angle to compare to angle1.</param>
        /// <returns>The angle is returned in the range (-180, 180] (in units of <see cref="Angle"/>). Note that any <paramref name="angle1"/> or <paramref name="angle2"/> value may be provided.</returns>
        public static double GetMinimumCircularAngle(double angle1, double angle2)
        {
            // The difference is taken as angle1 minus angle2, so a positive result means angle1
            // lies counter-clockwise of angle2; for example 10 and 350 give 20.
            return MathUtility.NearestModulus(angle1 - angle2, FullCircleDegrees);
        }

        /// <summary>
        /// Calculates an angle between 0 and 360 that is absolutely equal to the angle provided.
        /// </summary>
        /// <param name="angle">The angle to be modded.</param>
        /// <returns>0 &lt;= <paramref name="angle"/> &lt;= 360.</returns>
        public static double ModAngleToBetween0And360(double angle)
        {
            return MathUtility.PositiveModulus(angle, FullCircleDegrees);
        }

        public static double ModAngleToBetweenNegAndPos360(double angle, bool inclusive)
        {
            // The C# remainder keeps the sign of the dividend, so -30 stays -30 and 400 becomes
            // 40.
            double angleMod = angle % FullCircleDegrees;
            // When inclusive, a nonzero whole turn keeps its sign and magnitude: 720 gives 360 and
            // -360 gives -360, while 0 stays 0.
            if (inclusive
                && MathUtility.IsExactly(angleMod, 0) && !MathUtility.IsExactly(angle, 0))
            {
                angleMod = Math.Sign(angle)*FullCircleDegrees;
            }

            return angleMod;
        }

        /// <summary>
        /// Converts degrees angle to radians angle.
        /// </summary>
        /// <param name="degrees">The angle (in degrees).</param>
        /// <returns>The angle (in radians).</returns>
        public static double DegreesToRadians(double degrees)
        {
            return degrees * (Math.PI / 180.0);
        }

        /// <summary>
        /// Converts radians angle to degrees angle.
        /// </summary>
        /// <param name="radians">The angle (in radians).</param>
        /// <returns>The angle (in degrees).</returns>
        public static double RadiansToDegrees(double radians)
        {
            return radians * (180.0 / Math.PI);
        }
    }

    /// <summary>
    /// The extension forms of the angle conversions (the graphs call them on values).
    /// </summary>
    internal static class AngleExtensions
    {
        public static double DegreesToRadians(this double degrees) => AngleUtility.DegreesToRadians(degrees);

        public static double RadiansToDegrees(this double radians) => AngleUtility.RadiansToDegrees(radians);
    }
}
