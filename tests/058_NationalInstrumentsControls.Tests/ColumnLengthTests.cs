/*
 * Goes through the TypeConverter registered for DataViewerLength, with the invariant culture, as
 * markup parsing would. It checks what text becomes, the sizing flags, and that converting back
 * gives the same text.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Xunit;

namespace NationalInstruments.Controls.Tests
{
    /// <summary>
    /// Column lengths of the data viewers as markup gives them: pixels, star shares and the sizing modes, and back to text.
    /// </summary>
    public class ColumnLengthTests
    {
        private static readonly TypeConverter Converter = TypeDescriptor.GetConverter(typeof(DataViewerLength));

        private static DataViewerLength Parse(string text) => (DataViewerLength)Converter.ConvertFrom(null, CultureInfo.InvariantCulture, text);

        [Fact]
        public void TextIsReadAsPixelsAStarShareOrASizingMode()
        {
            // Surrounding spaces are trimmed. A bare "*" means one star share, and "NaN" reads as
            // Auto.
            Assert.Equal(new DataViewerLength(120), Parse(" 120 "));
            Assert.Equal(new DataViewerLength(2.5, DataViewerLengthUnitType.Star), Parse("2.5*"));
            Assert.Equal(new DataViewerLength(1, DataViewerLengthUnitType.Star), Parse("*"));
            Assert.Equal(DataViewerLength.SizeToHeader, Parse("sizetoheader"));
            Assert.Equal(DataViewerLength.Auto, Parse("NaN"));
            // An empty string gives a zero-pixel length rather than an error. An unknown word or
            // an infinite value throws.
            Assert.Equal(new DataViewerLength(0), Parse(""));
            Assert.ThrowsAny<Exception>(() => Parse("wide"));
            Assert.ThrowsAny<Exception>(() => Parse("Infinity"));
        }

        [Fact]
        public void AutoCountsAsBothSizeToCellsAndSizeToHeaderAndLengthsWriteBackAsTheyAreRead()
        {
            // Auto reports both sizing flags, while SizeToCells reports only its own.
            Assert.True(DataViewerLength.Auto.IsSizeToCells && DataViewerLength.Auto.IsSizeToHeader);
            Assert.False(DataViewerLength.SizeToCells.IsSizeToHeader);
            Assert.True(new DataViewerLength(3).IsAbsolute);

            foreach (var text in new[] { "120", "2.5*", "*", "Auto", "SizeToCells" })
            {
                // Each text converts back to exactly itself, including the casing of Auto and
                // SizeToCells.
                Assert.Equal(text, Converter.ConvertTo(null, CultureInfo.InvariantCulture, Parse(text), typeof(string)));
            }

            // The constructor refuses an undefined unit value with an ArgumentException.
            Assert.ThrowsAny<ArgumentException>(() => new DataViewerLength(1, (DataViewerLengthUnitType)42));
        }
    }
}
