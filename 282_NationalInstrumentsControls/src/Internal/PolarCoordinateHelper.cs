/*
 * Converts between relative polar positions and cartesian or screen positions. X is the angle as a
 * fraction of a full turn and Y is the radius, where 1 reaches the edge of the circle inscribed in
 * the area. For example, (0.25, 1) maps to normal (0.5, 1), which becomes screen (0.5, 0), the top
 * center, because screen Y is flipped. ScreenToRelative reverses this, mapping the center to (0,
 * 0) rather than asking Atan2 for the angle of a zero vector.
 */
using System;
using System.Windows;

namespace NationalInstruments.Controls.Internal
{
    internal static class PolarCoordinateHelper
    {
        public static int GetQuadrant(Point radialPosition)
            => AngleUtility.GetQuadrant(radialPosition.X);

        public static Point RelativeToScreen(Point relativeRadialPosition, Size screenArea)
        {
            var cartesian = RelativeRadialToCartesianYScreen(relativeRadialPosition);
            return new Point(cartesian.X * screenArea.Width, cartesian.Y * screenArea.Height);
        }

        public static Point RelativeRadialToCartesianYScreen(Point radialPosition)
        {
            var cartesian = RelativeRadialToCartesianNormal(radialPosition);
            return new Point(cartesian.X, 1 - cartesian.Y);
        }

        public static Point RelativeRadialToCartesianNormal(Point radialPosition)
        {
            var angle = radialPosition.X * 2 * Math.PI;
            var radius = 0.5 * radialPosition.Y;
            var x = 0.5 + radius * Math.Cos(angle);
            var y = 0.5 + radius * Math.Sin(angle);
            return new Point(x, y);
        }

        public static Point ScreenToRelative(Point screenPosition, Size screenArea)
            => RelativeCartesianToRadialYScreen(screenPosition.X / screenArea.Width, screenPosition.Y / screenArea.Height);

        private static Point RelativeCartesianToRadialYScreen(double xRelativeCartesian, double yRelativeCartesian)
        {
            // Windows logical convention means the screen Y is inverted already, so undo that.
            var x = 2 * xRelativeCartesian - 1;
            var y = -(2 * yRelativeCartesian - 1);

            var pythDistance = Math.Sqrt(x * x + y * y);

            var angle = pythDistance.AreClose(0)
                ? 0
                : (Math.Atan2(y, x)).PositiveModulus(2 * Math.PI);
            return new Point(angle / (2 * Math.PI), pythDistance);
        }
    }
}
