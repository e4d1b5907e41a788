/*
 * Checks complex arithmetic, text formatting and parsing under a given culture, and array
 * conversion between Cartesian and polar form.
 */
using System.Globalization;
using Xunit;

namespace NationalInstruments.Common.Tests
{
    public class ComplexDoubleTests
    {
        [Fact]
        public void ArithmeticFollowsTheRulesOfComplexNumbers()
        {
            var a = new ComplexDouble(1, 2);
            var b = new ComplexDouble(3, 4);

            Assert.Equal(new ComplexDouble(4, 6), a + b);
            Assert.Equal(new ComplexDouble(-2, -2), a - b);
            // (1+2i)(3+4i) = 3 + 4i + 6i + 8i² = -5 + 10i.
            Assert.Equal(new ComplexDouble(-5, 10), a * b);
            // (1+2i)/(3+4i) = (1+2i)(3-4i)/25 = (11+2i)/25 = 0.44 + 0.08i, compared to 12 decimal
            // places because division is inexact.
            ComplexDouble quotient = a / b;
            Assert.Equal(0.44, quotient.Real, 12);
            Assert.Equal(0.08, quotient.Imaginary, 12);
            // Magnitude of 3+4i is sqrt(9 + 16) = 5.
            Assert.Equal(5.0, b.Magnitude);
        }

        [Fact]
        public void FormattingRoundTripsThroughParsing()
        {
            var value = new ComplexDouble(-1.5, -0.25);
            string text = value.ToString(CultureInfo.InvariantCulture);
            Assert.Equal("-1.5 - 0.25i", text);
            Assert.Equal(value, ComplexDouble.Parse(text, CultureInfo.InvariantCulture));

            ComplexDouble parsed;
            // A dangling sign with no imaginary part is rejected without throwing, while Parse on
            // unreadable text throws.
            Assert.False(ComplexDouble.TryParse("1 + ", CultureInfo.InvariantCulture, out parsed));
            Assert.Throws<System.FormatException>(() => ComplexDouble.Parse("one", CultureInfo.InvariantCulture));
        }

        [Fact]
        public void ArraysComposeAndDecomposeInCartesianAndPolarForm()
        {
            // The values are 3+4i and 0+2i, so the magnitudes are 5 and 2.
            ComplexDouble[] values = ComplexDouble.ComposeArray(new[] { 3.0, 0.0 }, new[] { 4.0, 2.0 });
            double[] magnitudes, phases;
            ComplexDouble.DecomposeArrayPolar(values, out magnitudes, out phases);
            Assert.Equal(new[] { 5.0, 2.0 }, magnitudes);

            ComplexDouble[] back = ComplexDouble.ComposeArrayPolar(magnitudes, phases);
            // The polar round trip is compared within 12 decimals because the phases pass through
            // trigonometric functions.
            Assert.Equal(3.0, back[0].Real, 12);
            Assert.Equal(2.0, back[1].Imaginary, 12);

            // Real and imaginary arrays of unequal length are refused.
            Assert.Throws<System.ArgumentException>(() => ComplexDouble.ComposeArray(new[] { 1.0 }, new double[0]));
        }
    }
}
