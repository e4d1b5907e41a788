namespace NationalInstruments.LabVIEW.Math
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Contains a set of trigonometry functions missing from the System.Math class.
    /// </summary>
    public static class Trig
    {
        /// <summary>
        /// Returns the secant (SEC) of a number in radians.
        /// </summary>
        /// <param name="x">The value of an angle, expressed in radians.</param>
        /// <returns>The secant of an angle of x radians.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        public static double Sec(double x)
        {
            // Where the cosine is exactly zero the result is an infinity. Near odd multiples of
            // pi/2 the result becomes very large.
            return 1 / Math.Cos(x);
        }

        /// <summary>
        /// Returns the cosecant (CSC) of a number in radians.
        /// </summary>
        /// <param name="x">The value of an angle, expressed in radians.</param>
        /// <returns>The cosecant of an angle of x radians.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Csc", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        public static double Csc(double x)
        {
            // Sin(0) is 0, so Csc(+0) is +Infinity and Csc(-0) is -Infinity.
            return 1 / Math.Sin(x);
        }

        /// <summary>
        /// Returns the cotangent (COT) of a number in radians.
        /// </summary>
        /// <param name="x">The value of an angle, expressed in radians.</param>
        /// <returns>The cotangent of an angle of x radians.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        public static double Cot(double x)
        {
            // At x = 0, Tan is 0 and the result is +Infinity.
            return 1 / Math.Tan(x);
        }

        /// <summary>
        /// Returns the inverse of secant (Asec) result in radians.
        /// </summary>
        /// <param name="x">A number whose inverse secant
        /// is to be returned. Real Numbers</param>
        /// <returns>The inverse of the secant (Asec) of x (expressed in radians).</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Asec", Justification = "TODO")]
        public static double Asec(double x)
        {
            // Math.Sign throws ArithmeticException for NaN, so NaN has to be returned before the
            // formula is reached.
            if (double.IsNaN(x))
            {
                return x;
            }

            // 2 * Atan(1) is pi/2, and this computes asec(x) = pi/2 - acsc(x). At x = 1 the
            // quotient is +Infinity, giving 0. At x = -1 it gives pi. At +/-Infinity it gives
            // pi/2. For |x| < 1 the square root is NaN, so the result is NaN.
            return 2 * Math.Atan(1) - Math.Atan(Math.Sign(x) / Math.Sqrt((x * x) - 1));
        }

        /// <summary>
        /// Returns the inverse of cosecant (ACSC) result in radians.
        /// </summary>
        /// <param name="x">A number whose inverse cosecant
        /// is to be returned. Real Numbers</param>
        /// <returns>The inverse of the cosecant (ACSC) of x (expressed in radians).</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Acsc", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        public static double Acsc(double x)
        {
            // The guard is needed because Math.Sign throws for NaN.
            if (double.IsNaN(x))
            {
                return x;
            }

            // At x = +/-1 the division by zero yields +/-Infinity, so the result is +/-pi/2. At
            // +/-Infinity the result is 0. For |x| < 1 the result is NaN.
            return Math.Atan(Math.Sign(x) / Math.Sqrt((x * x) - 1));
        }

        /// <summary>
        /// Return the arccotangent (ACOT) result in radians.
        /// </summary>
        /// <param name="x">A number whose inverse cotangent
        /// is to be returned. Real Numbers</param>
        /// <returns>The inverse of the cotangent (ACOT) of x (expressed in radians).</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Acot", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        public static double Acot(double x)
        {
            // At x = +0 the quotient is +Infinity, giving pi/2. At x = -0 it gives -pi/2. At
            // +/-Infinity the result is 0.
            return Math.Atan(1 / x);
        }

        /// <summary>
        /// Returns the hyperbolic secant (Sech) of a number in radians.
        /// </summary>
        /// <param name="x">The value of an angle in radians. Real Numbers</param>
        /// <returns>The hyperbolic secant (Sech) of x (expressed in radians).</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Sech", Justification = "TODO")]
        public static double Sech(double x)
        {
            return 1 / Math.Cosh(x);
        }

        /// <summary>
        /// Returns the hyperbolic cosecant (Csch) of a number in radians.
        /// </summary>
        /// <param name="x">The value of an angle in radians. Real Numbers</param>
        /// <returns>The hyperbolic cosecant (Csch) of x (expressed in radians).</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Csch", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        public static double Csch(double x)
        {
            // Zero returns NaN instead of the infinity that 1 / Sinh(0) would produce.
            if (x == 0)
            {
                return double.NaN;
            }

            return 1 / Math.Sinh(x);
        }

        /// <summary>
        /// Returns the hyperbolic cotangent (Coth) of a number in radians.
        /// </summary>
        /// <param name="x">The value of an angle. Real Numbers</param>
        /// <returns>The hyperbolic cotangent (Coth) of x (expressed in radians).</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Coth", Justification = "TODO")]
        public static double Coth(double x)
        {
            // Zero returns NaN instead of the infinity that 1 / Tanh(0) would produce.
            if (x == 0)
            {
                return double.NaN;
            }

            return 1 / Math.Tanh(x);
        }

        /// <summary>
        /// Returns the inverse of hyperbolic sine (Asinh) result in radians.
        /// </summary>
        /// <param name="x">A number whose inverse hyperbolic sine
        /// is to be returned. Real Numbers</param>
        /// <returns>The inverse of the hyperbolic sine (Asinh) of x (expressed in radians).</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Asinh", Justification = "TODO")]
        public static double Asinh(double x)
        {
            // Without this guard, -Infinity + Sqrt(+Infinity) would be NaN.
            if (double.IsNegativeInfinity(x))
            {
                return double.NegativeInfinity;
            }

            if (x < 0)
            {
                return -Asinh(-x);
            }

            return Math.Log(x + Math.Sqrt((x * x) + 1));
        }

        /// <summary>
        /// Returns the inverse of hyperbolic cosine (Acosh) result in radians.
        /// </summary>
        /// <param name="x">A number whose inverse hyperbolic cosine
        /// is to be returned. Real Numbers</param>
        /// <returns>The inverse of the hyperbolic cosine (Acosh) of x (expressed in radians).</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Acosh", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        public static double Acosh(double x)
        {
            // This is defined for x >= 1. At x = 1 the result is 0, and for x < 1 it is NaN.
            return Math.Log(x + Math.Sqrt((x * x) - 1));
        }

        /// <summary>
        /// Returns the inverse of hyperbolic tangent (Atanh) result in radians.
        /// </summary>
        /// <param name="x">A number whose inverse hyperbolic tangent
        /// is to be returned. Real Numbers</param>
        /// <returns>The inverse of the hyperbolic tangent (Atanh) of x (expressed in radians).</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Atanh", Justification = "TODO")]
        public static double Atanh(double x)
        {
            // At x = 1 the ratio is +Infinity, giving +Infinity. At x = -1 it gives -Infinity. For
            // |x| > 1 the ratio is negative and Log returns NaN.
            return Math.Log((1 + x) / (1 - x)) / 2;
        }

        /// <summary>
        /// Returns the inverse of hyperbolic secant (Asech) result in radians.
        /// </summary>
        /// <param name="x">A number whose inverse hyperbolic secant
        /// is to be returned. Real Number</param>
        /// <returns>The inverse of the hyperbolic secant (Asech) of x (expressed in radians).</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Asech", Justification = "TODO")]
        public static double Asech(double x)
        {
            // The domain is (0, 1]. At x = 1 the result is 0, and at x = 0 it is +Infinity. Inputs
            // outside [-1, 1] make the square root NaN.
            return Math.Log((Math.Sqrt((-x * x) + 1) + 1) / x);
        }

        /// <summary>
        /// Returns the inverse of hyperbolic cosecant (Acsch) result in radians.
        /// </summary>
        /// <param name="x">A number whose inverse hyperbolic cosecant
        /// is to be returned. Real Numbers</param>
        /// <returns>The inverse of the hyperbolic cosecant (Acsch) of x (expressed in radians).</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Acsch", Justification = "TODO")]
        public static double Acsch(double x)
        {
            // Math.Sign would throw for NaN, which is why NaN is caught here. Zero is mapped to
            // NaN instead of an infinity.
            if (x == 0 || double.IsNaN(x))
            {
                return double.NaN;
            }

            // Without this, Infinity / Infinity would make the formula NaN.
            if (double.IsInfinity(x))
            {
                return 0;
            }

            // The Sign factor keeps the argument of Log positive for negative x. For x = -1 it is
            // (1 - sqrt 2) / -1 = sqrt 2 - 1, and the result is about -0.881, which mirrors x = 1.
            return Math.Log(((Math.Sign(x) * Math.Sqrt((x * x) + 1)) + 1) / x);
        }

        /// <summary>
        /// Returns the inverse of hyperbolic cotangent (Acoth) result in radians.
        /// </summary>
        /// <param name="x">A number whose inverse hyperbolic cotangent
        /// is to be returned. Real Numbers</param>
        /// <returns>The inverse of the hyperbolic cotangent (Acoth) of x (expressed in radians).</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Acoth", Justification = "TODO")]
        public static double Acoth(double x)
        {
            // Without this, Infinity / Infinity would make the formula NaN.
            if (double.IsInfinity(x))
            {
                return 0;
            }

            // At x = 1 the result is +Infinity. For |x| < 1 the ratio is negative or zero, so the
            // result is NaN or -Infinity.
            return Math.Log((x + 1) / (x - 1)) / 2;
        }

        /// <summary>
        /// Returns the sinc function of x.
        /// </summary>
        /// <param name="x">The value to calculate sinc of.</param>
        /// <returns>The sinc of x.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Sinc", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        public static double Sinc(double x)
        {
            // 0 / 0 would be NaN, so the limit value 1 is returned at zero. This is the
            // unnormalized sinc, sin(x)/x, with no factor of pi.
            if (x == 0)
            {
                return 1;
            }

            return Math.Sin(x) / x;
        }
    }
}
