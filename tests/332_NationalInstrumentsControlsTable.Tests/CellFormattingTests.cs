/*
 * Checks the table's cell formatting and its numeric tests. PrecisionDateTimeFormatConverter
 * writes a PrecisionDateTime in the en-US pattern with hundredths of a second and parses it back.
 * The IsNumericValue and IsNumericType extensions decide which values and columns count as
 * numeric.
 */
using System;
using System.Globalization;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using Xunit;

namespace NationalInstruments.Controls.Tables.Tests
{
    /// <summary>
    /// How cells show and take their values: time stamps with hundredths of a second in the culture's pattern, and which
    /// values and columns count as numeric (the cell editor's choice).
    /// </summary>
    public class CellFormattingTests
    {
        [Fact]
        public void ATimeStampShowsHundredthsAndParsesBackWhileOtherValuesShowEmpty()
        {
            var converter = new PrecisionDateTimeFormatConverter();
            var culture = CultureInfo.GetCultureInfo("en-US");
            // 780 ms shows as .78, so two fractional digits are written. The round trip still
            // equals the original because 780 ms needs no more digits.
            var time = new PrecisionDateTime(new DateTime(2020, 3, 4, 13, 5, 6, 780));

            var text = (string)converter.Convert(time, typeof(string), null, culture);

            Assert.Equal("3/4/2020 1:05:06.78 PM", text);
            Assert.Equal(time, converter.ConvertBack(text, typeof(PrecisionDateTime), null, culture));
            // Unparsable text gives the default PrecisionDateTime instead of throwing. A plain
            // DateTime, not a PrecisionDateTime, is formatted as empty text.
            Assert.Equal(default(PrecisionDateTime), converter.ConvertBack("not a time", typeof(PrecisionDateTime), null, culture));
            Assert.Equal(string.Empty, converter.Convert(time.ToDateTime(), typeof(string), null, culture));
        }

        [Fact]
        public void OnlyValuesAndColumnsOfTheNumericTypesAreNumeric()
        {
            Assert.True(3.5.IsNumericValue());
            Assert.True(((byte)3).IsNumericValue());
            Assert.False("3".IsNumericValue());
            Assert.False(((object)null).IsNumericValue());
            // decimal does not count as numeric, and neither do a digit string or null.
            Assert.False(3.5m.IsNumericValue());

            // Quantity is an int column, while Name is a string column.
            Assert.True(PartsTable.Quantity.IsNumericType());
            Assert.False(PartsTable.Name.IsNumericType());
        }
    }
}
