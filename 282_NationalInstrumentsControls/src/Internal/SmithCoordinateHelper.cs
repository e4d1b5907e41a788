using System;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Data;


namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The class that does all the smith chart coordinate transforming
    /// </summary>
    internal static class SmithCoordinateHelper
    {
        /// <summary>
        /// Transforms the smith coordinates to cartesian coordinates.
        /// </summary>
        /// <param name="smithPosition">The position in smith coordinates</param>
        /// <param name="isImpedance">true if the chart is drawn in Impedance mode, false if admittance</param>
        internal static Point RelativeSmithToRelativeCartesian(Point smithPosition, bool isImpedance)
        {
            // The mappers are rebuilt on every call from the mode flag, so no state carries over
            // between calls.
            var realMapper = new SmithRealRangeDataMapper(isImpedance);
            var imaginaryMapper = new SmithImaginaryRangeDataMapper(isImpedance);

            // find the impedance/admittance from the smith coordinate
            bool successfulConversion = realMapper.TryInverseMap(smithPosition.X, out var real);
            bool success = imaginaryMapper.TryInverseMap(smithPosition.Y, out var imaginary);
            // Both inverse maps must succeed; otherwise the result falls back to the origin of the
            // relative area.
            if (successfulConversion && success)
            {
                // firstValue is the radius 1/(1+r) of the constant-resistance circle and
                // secondValue its centre offset r/(1+r); for r = 1 both are 0.5.
                var firstValue = 1.0 / (1 + real);
                var secondValue = real / (1 + real);
                // An imaginary value of 0 gives an infinite inverse, so the angle 2*Atan(...)
                // becomes pi and the point lies on the real axis.
                var inverse = 1 / imaginary;

                // With an infinite real part, r/(1+r) is infinity/infinity, which is NaN, so the
                // offset has to be set by hand.
                if (double.IsInfinity(real) && (!isImpedance))
                {
                    // this is a hard coded rule. When target is in admittance mode, and the smith coordinate is gamma = real = -1 (which is not needed to impedance mode)
                    // then the  imaginary value has to fall at the vertical center.
                    secondValue = 1;
                }

                // convert this value to cartesian coordinates
                var cartesian = PolarToCartesian(new Point(2 * Math.Atan(inverse / firstValue), firstValue));

                // when target is in admittance mode, the imaginary and real parts are negative, hence have to perform this negation.
                var x = cartesian.X + secondValue;
                var y = cartesian.Y;
                if (!isImpedance)
                {
                    // Negating both axes mirrors the impedance geometry through the centre to give
                    // the admittance layout.
                    x *= -1;
                    y = y * (-1);
                }

                // Maps the unit square [-1,1] onto [0,1]; x = -1 gives 0 and x = 1 gives 1.
                return new Point((x + 1) / 2.0, (y + 1) / 2.0);
            }

            // A failed conversion lands at the lower-left corner of the relative area, not at the
            // chart centre.
            return new Point(0, 0);
        }

        /// <summary>
        /// Gets the impedance (real values only) after transformation in polar coordinates.
        /// </summary>
        internal static Point GetRealRelativePointInPolar(Point smithPosition, bool isImpedance)
        {
            // convert this point to relative polar coordinates
            return CartesianRelativeToPolarRelative(RelativeSmithToRelativeCartesian(smithPosition, isImpedance));
        }

        /// <summary>
        /// Transforms the cartesian coordinates to polar coordinates.
        /// </summary>
        /// <param name="cartesianRelative">The smith position relative, normalized in the range 0 to 1</param>
        internal static Point CartesianRelativeToPolarRelative(Point cartesianRelative)
        {
            // Moves the relative point into [-1,1] so that the chart centre is the origin.
            double x = 2.0 * cartesianRelative.X - 1.0;
            double y = 2.0 * cartesianRelative.Y - 1.0;

            var r = Math.Sqrt(x * x + y * y);
            // At the centre the angle is undefined, so it is fixed at 0 instead of relying on
            // Atan2(0,0).
            var theta = (MathUtility.AreClose(r, 0.0)) ? 0.0 : Math.Atan2(y, x);

            // Keeps the angle in [0, 2*pi) so that the fraction below stays in [0,1).
            if (theta < 0)
                theta += (2 * Math.PI);

            // X is the angle as a fraction of a full turn and Y is the radius; relative (0,1)
            // gives x = -1, y = 1, so (0.375, sqrt 2).
            return new Point((theta / (2 * Math.PI)), r);
        }

        /// <summary>
        /// X holds the angle in radians and Y holds the radius, which is the reverse of the usual
        /// (r, theta) order.
        /// </summary>
        internal static Point PolarToCartesian(Point polar)
        {
            // r*cos(theta)
            double theta = polar.X; // theta
            double r = polar.Y; // r
            double x = r * Math.Cos(theta);// x
            double y = r * Math.Sin(theta);// y

            return new Point(x, y);
        }

        /// <summary>
        /// Get the center and radius of curvature of a 3 point circle, defined by point1, point2, and (-1,0) (default values), or
        /// point1, point2 and (1,0) (if the graph is in impedance mode.)
        /// </summary>
        internal static double GetRadiusAndCenterOfThreePointCircle(Point point1, Point point2, out Point center, bool isImpedance)
        {
            double x1 = point1.X;
            double y1 = point1.Y;
            double x2 = point2.X;
            double y2 = point2.Y;
            // The third point is the chart edge: (-1,0) for admittance and (1,0) for impedance.
            double x3 = -1.0;   // assume (-1,0) as third point default
            double y3 = 0.0;

            if (isImpedance)
            {
                // (1,0)
                x3 = 1.0;
            }

            double x1squared = x1 * x1;
            double x2squared = x2 * x2;
            double x3squared = x3 * x3;
            double y1squared = y1 * y1;
            double y2squared = y2 * y2;
            // The third point always lies on the real axis, so its y squared is 0.
            double y3squared = 0.0;

            double xdenominator = (x1squared + y1squared - (x2squared + y2squared)) / 2.0;
            double ydenominator = ((x2squared + y2squared) - (x3squared + y3squared)) / 2.0;
            // This determinant is zero when the three points are collinear, and then no circle
            // passes through them.
            double crossProduct = ((x1 - x2) * (y2 - y3)) - ((x2 - x3) * (y1 - y2));

            double xcenter = 0.0;
            double ycenter = 0.0;
            double radius = 0.0;

            // For near-collinear points the method returns radius 0 with centre (0,0), and callers
            // must handle that.
            if (Math.Abs(crossProduct) > 0.000001)
            {
                // make calculations only if denominator is non-zero, i.e. circle exists
                crossProduct = 1.0 / crossProduct;

                xcenter = (xdenominator * (y2 - y3) - ydenominator * (y1 - y2)) * crossProduct;
                ycenter = ((x1 - x2) * ydenominator - (x2 - x3) * xdenominator) * crossProduct;
                radius = Math.Sqrt((xcenter - x1) * (xcenter - x1) + (ycenter - y1) * (ycenter - y1));
            }

            center = new Point(xcenter, ycenter);
            return radius;
        }

        /// <summary>
        /// Transforms a relative smith position (impedance) to the screen coordinate: the inverse of
        /// <see cref="ScreenToRelative"/>.
        /// </summary>
        internal static Point RelativeToScreen(Point relativePosition, Size screenArea)
        {
            var cartesian = RelativeSmithToRelativeCartesian(relativePosition, true);
            return new Point(cartesian.X * screenArea.Width, (1 - cartesian.Y) * screenArea.Height);
        }

        /// <summary>
        /// Transforms the screen coordinate to relative smith position.
        /// </summary>
        /// <param name="screenPosition">The position in the screen coordinates</param>
        /// <param name="screenArea">The area in which the chart is drawn</param>
        /// <param name="isImpedance">true if the chart is drawn in Impedance mode, false if admittance</param>
        internal static Point ScreenToRelative(Point screenPosition, Size screenArea, bool isImpedance)
        {
            // Screen coordinates are scaled to [-1,1], and y is negated because screen y grows
            // downward.
            double x = (2.0 * (screenPosition.X / screenArea.Width) - 1.0);
            double y = 2.0 * (screenPosition.Y / screenArea.Height) - 1.0;
            y = -y;
            double real;
            double imaginary;

            if (isImpedance)
            {
                // The point (1,0) makes the denominator below zero (1 + 1 - 2), so both parts are
                // set to infinity.
                if (MathUtility.IsExactly(x, 1.0) && MathUtility.IsExactly(y, 0.0))
                {
                    real = Double.PositiveInfinity;
                    imaginary = Double.PositiveInfinity;
                }
                else
                {
                    // This inverts the reflection coefficient; the centre (0,0) gives real 1 and
                    // imaginary 0.
                    real = (1.0 - (x * x + y * y)) / (x * x + y * y + (1.0 - 2.0 * x));
                    imaginary = (2.0 * y) / (((x - 1.0) * (x - 1.0) + y * y));
                }
            }
            else
            {
                Point center;
                // A circle through (x,y), its mirror (x,-y) and (-1,0) has radius 1/(1+g), so g =
                // 1/radius - 1; a radius of 0 gives infinity.
                real = GetRadiusAndCenterOfThreePointCircle(new Point(x, y), new Point(x, -y), out center, isImpedance);
                real = 1.0 / real - 1.0;
                // Mirroring about x = -1 gives the constant-susceptance circle through (-1,0), and
                // its radius is the reciprocal magnitude.
                imaginary = GetRadiusAndCenterOfThreePointCircle(new Point(x, y), new Point(-x - 2.0, y), out center, isImpedance);
                // The sign comes from which half of the chart the point is in.
                if (y < 0)
                    imaginary = 1.0 / imaginary;
                else
                    imaginary = -1.0 / imaginary;
            }

            var realMapper = new SmithRealRangeDataMapper(isImpedance);
            var imaginaryMapper = new SmithImaginaryRangeDataMapper(isImpedance);
            return new Point(realMapper.Map(real), imaginaryMapper.Map(imaginary));
        }
    }
}
