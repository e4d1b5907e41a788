/*
 * Round-trips values through exported type converters' ConvertFromString and ConvertToString. The
 * Read and Write helpers use the invariant culture, unless a test passes a culture of its own.
 * Each test checks one text layout and, where it matters, the inputs the converter refuses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Core;
using Xunit;

namespace NationalInstruments.RuntimeSerialization.Tests
{
    /// <summary>
    /// The text forms of the exported converters, read and written as the tagged-value converter calls them.
    /// </summary>
    public class ConverterTests
    {
        /// <summary>
        /// Passes a null context and the invariant culture, so separators and decimal points don't
        /// depend on the machine's culture.
        /// </summary>
        private static object Read(TypeConverter converter, string text) =>
            converter.ConvertFromString(null, CultureInfo.InvariantCulture, text);

        private static string Write(TypeConverter converter, object value) =>
            converter.ConvertToString(null, CultureInfo.InvariantCulture, value);

        [Fact]
        public void AThicknessOfTwoValuesIsHorizontalThenVerticalAndThreeValuesAreRefused()
        {
            var converter = new SMThicknessConverter();

            // A two-value text is widened to four by repeating the pair, giving SMThickness(4, 2,
            // 4, 2). Four values are written back in constructor order.
            Assert.Equal(new SMThickness(4, 2, 4, 2), Read(converter, "4,2"));
            Assert.Equal("1,2,3,4", Write(converter, new SMThickness(1, 2, 3, 4)));
            Assert.Throws<NotSupportedException>(() => Read(converter, "1,2,3"));
        }

        [Fact]
        public void AStringDictionaryKeepsQuotesAndSeparatorsAndRefusesAnUnquotedString()
        {
            var converter = new DictionaryOfStringConverter();
            // The keys and values hold a quote, a comma and an equals sign, the characters the
            // text form has to keep apart from its own syntax.
            var dictionary = new Dictionary<string, string> { { "a\"b", "c=d" }, { "e,f", "" } };

            string text = Write(converter, dictionary);
            // Every key and value is quoted, an embedded quote is doubled (a"b becomes "a""b"),
            // and pairs are joined by commas with no spaces.
            Assert.Equal("\"a\"\"b\"=\"c=d\",\"e,f\"=\"\"", text);
            Assert.Equal(dictionary, (Dictionary<string, string>)Read(converter, text));
            Assert.Empty((Dictionary<string, string>)Read(converter, ""));
            // Both an unquoted key and spaces around the equals sign are refused with
            // NotSupportedException.
            Assert.Throws<NotSupportedException>(() => Read(converter, "a=\"b\""));
            Assert.Throws<NotSupportedException>(() => Read(converter, "\"a\" = \"b\""));
        }

        [Fact]
        public void ARectWithFractionsReadsBackUnderACommaDecimalCulture()
        {
            var converter = new RectConverter();
            // de-DE writes 1.5 as 1,5, so the round trip only holds if the separator between the
            // four values stays distinct from the decimal comma.
            var culture = new CultureInfo("de-DE");
            var rect = new System.Windows.Rect(1.5, 2.25, 3.5, 4.75);

            Assert.Equal(rect, converter.ConvertFromString(null, culture, converter.ConvertToString(null, culture, rect)));
        }

        [Fact]
        public void AFontFamilyWithBracesIsWrittenAsItIsAndReadBack()
        {
            var converter = new SMFontConverter();
            // The braces in the family name are written unchanged. The text form is family, size,
            // then style.
            var font = new SMFont("{Lab} Sans", SMFontStyles.Bold, 12);

            string text = Write(converter, font);
            Assert.Equal("{Lab} Sans,12,Bold", text);
            Assert.Equal(font, Read(converter, text));
        }

        [Fact]
        public void AutoReadsAsNotANumber()
        {
            // The text Auto is read as NaN rather than refused. Equals treats NaN as equal to
            // itself, so the assertion can match it.
            Assert.Equal(double.NaN, Read(new DoubleConverter(), "Auto"));
        }
    }
}
