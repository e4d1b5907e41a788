/*
 * Tests text parsing for three value kinds. Ranges use the culture's list separator and can name
 * an optional type. Numbers can carry SI prefixes, and complex numbers can have a prefix on each
 * part. Binary significands are composed into doubles. Each test calls static parsers or a new
 * converter and keeps no state between tests.
 */
using System;
using System.Globalization;
using System.Numerics;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Descriptors;

using Xunit;

namespace NationalInstruments.Controls.Tests
{
    /// <summary>
    /// Parsing and formatting of values: ranges in the list-separator notation of a culture with the range converter,
    /// numbers with SI prefixes (the parsing of the SI formatter), and binary significands composed into doubles (the
    /// parsing of the radix formatter).
    /// </summary>
    public class RangeParsingTests
    {
        [Fact]
        public void ARangeIsReadAsMinimumAndMaximumSeparatedByTheListSeparatorOfTheCulture()
        {
            // The invariant culture separates list items with a comma.
            var invariant = Range<double>.Parse("1.5, 4", CultureInfo.InvariantCulture);
            Assert.Equal(1.5, invariant.Minimum);
            Assert.Equal(4.0, invariant.Maximum);

            // German writes decimals with a comma, so its list separator is a semicolon.
            var german = Range<double>.Parse("1,5; 4", new CultureInfo("de-DE"));
            Assert.Equal(1.5, german.Minimum);
            Assert.Equal(4.0, german.Maximum);
        }

        [Fact]
        public void TheConverterWritesTheDataTypeAndReadsARangeOfThatType()
        {
            var converter = new RangeConverter();
            var text = converter.ConvertToString(null, CultureInfo.InvariantCulture, Range.Create(2, 8));
            // The converter adds the element type's full name as a third value, so reading the
            // text back can rebuild the same generic type.
            Assert.Equal("2, 8, System.Int32", text);

            var read = converter.ConvertFrom(null, CultureInfo.InvariantCulture, text);
            // IsType checks for exactly Range<int>, not some other range type.
            Assert.Equal(Range.Create(2, 8), Assert.IsType<Range<int>>(read));
        }

        [Fact]
        public void TheValuesOfARangeAreReadAsTheTypeItsTextDeclares()
        {
            // An integer range's text read into a double range: its bounds are those of Int32, not of double.
            var range = Range<double>.Parse("min, max, System.Int32", CultureInfo.InvariantCulture);
            // "min" and "max" are read as Int32's limits, and the double range then holds those
            // values.
            Assert.Equal(int.MinValue, range.Minimum);
            Assert.Equal(int.MaxValue, range.Maximum);
        }

        [Fact]
        public void TextWithoutExactlyTwoValuesAndAnOptionalTypeIsNoRange()
        {
            // Four values make Parse throw, while TryParse returns false for a single value and
            // for a type name that cannot be found.
            Assert.Throws<FormatException>(() => Range<double>.Parse("1, 2, 3, 4", CultureInfo.InvariantCulture));
            Assert.False(Range<double>.TryParse("5", CultureInfo.InvariantCulture, out _));
            Assert.False(Range<double>.TryParse("1, 2, No.Such.Type", CultureInfo.InvariantCulture, out _));
        }

        [Fact]
        public void ARangeHoldsItsEndsAndClipsValuesOutsideIt()
        {
            var range = Range.Create(0.0, 10.0);
            // Contains counts the maximum itself as inside the range.
            Assert.True(range.Contains(10.0));
            Assert.False(range.Contains(10.5));
            // Clip returns the nearer end: 12 gives 10, and -3 gives 0.
            Assert.Equal(10.0, range.Clip(12.0));
            Assert.Equal(0.0, range.Clip(-3.0));
            // A range whose two ends are equal reports IsEmpty.
            Assert.True(Range.Create(3.0, 3.0).IsEmpty);
        }

        [Fact]
        public void AnSIPrefixAfterANumberScalesIt()
        {
            string text = "12 M";
            // The prefix and the space before it are removed from text through ref, and the
            // prefix's factor comes back: "12 M" becomes "12" with a factor of 1e6.
            Assert.True(FormatterUtility.TryParseSISuffix(ref text, out double factor));
            Assert.Equal("12", text);
            Assert.Equal(1e6, factor);

            // The result is a nullable double: 2.5 × 1000 = 2500.
            Assert.Equal(2500.0, FormatterUtility.TryParseDoubleSISuffix("2.5 k", CultureInfo.InvariantCulture));
            // Lowercase "m" means milli, so 3 × 0.001 = 0.003, compared to 12 decimal places.
            Assert.Equal(0.003, (double)FormatterUtility.TryParseDoubleSISuffix("3m", CultureInfo.InvariantCulture), 12);
            // A prefix with no number before it parses to null.
            Assert.Null(FormatterUtility.TryParseDoubleSISuffix("k", CultureInfo.InvariantCulture));
        }

        [Fact]
        public void TheLastLetterOfInfinityIsNoYoctoPrefix()
        {
            string text = "Infinity";
            // "Infinity" ends in "y", the yocto letter, but it is not taken as a prefix, so the
            // whole word parses as positive infinity.
            Assert.False(FormatterUtility.TryParseSISuffix(ref text, out _));
            Assert.Equal(double.PositiveInfinity, FormatterUtility.TryParseDoubleSISuffix("Infinity", CultureInfo.InvariantCulture));
        }

        [Fact]
        public void AComplexNumberIsReadWithPrefixedPartsAsTheSIFormatterWritesThem()
        {
            // Each part carries its own prefix: -1.5 k gives -1500 for the real part, and 2 m in
            // parentheses before "i" gives 0.002 for the imaginary part.
            var parsed = FormatterUtility.TryParseComplexDoubleSISuffix("-1.5 k + (2 m)i", CultureInfo.InvariantCulture);
            var complex = Assert.IsType<ComplexDouble>(parsed);
            Assert.Equal(-1500.0, complex.Real, 9);
            Assert.Equal(0.002, complex.Imaginary, 12);

            // Text that is not a complex number gives null, not an exception.
            Assert.Null(FormatterUtility.TryParseComplexDoubleSISuffix("one and two", CultureInfo.InvariantCulture));
        }

        [Fact]
        public void ABinarySignificandIsComposedIntoTheDoubleItStandsFor()
        {
            // 2^52 - 1, the significand of a 52-bit binary (or 13-digit hexadecimal) value, with a zero exponent.
            long significand = (1L << 52) - 1;
            var result = Primitives.ContinuousNumberCompositor.Default.TryComposeContinuousValue(
                false, new BigInteger(significand), RadixBase.Binary, 0, out double value);
            Assert.Equal(ConversionResult.Success, result);
            // 2^52 − 1 = 4503599627370495 is below 2^53, so a double holds it exactly and the cast
            // gives the same value.
            Assert.Equal((double)significand, value);
        }
    }
}
