using System.Globalization;
using System.Linq;
using System.Reflection;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using Xunit;

namespace NationalInstruments.Controls.Tests
{
    /// <summary>
    /// Plain input that used to throw: exponential text typed into an integer box with no digit before the decimal
    /// separator, and an array copied into a destination with fewer rows.
    /// </summary>
    public class TypedInputTests
    {
        [Fact]
        public void AnExponentWithNoDigitBeforeTheSeparatorShiftsTheFraction()
        {
            // The text box splits off the exponent, then shifts the significand digit-wise for integer types.
            Assert.True(NumericTextBase<int, int>.TryGetExponent("-.5e-1", out var significand, out var exponent));
            var shift = typeof(NumericTextBase<int, int>).GetMethod("ProcessExponentialFormattedValue", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal("-.05", shift.Invoke(null, new object[] { significand, NumberFormatInfo.InvariantInfo, exponent }));
        }

        [Fact]
        public void AnArrayWithMoreRowsThanTheDestinationCopiesTheRowsThatFit()
        {
            var source = new int[4, 3];
            for (int i = 0; i < source.Length; i++)
            {
                source[i / 3, i % 3] = i + 1;
            }

            var sameColumns = new int[2, 3];
            source.CopyTo(sameColumns);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, sameColumns.Cast<int>());

            var moreColumns = new int[2, 5];
            source.CopyTo(moreColumns);
            Assert.Equal(new[] { 1, 2, 3, 0, 0, 4, 5, 6, 0, 0 }, moreColumns.Cast<int>());
        }
    }
}
