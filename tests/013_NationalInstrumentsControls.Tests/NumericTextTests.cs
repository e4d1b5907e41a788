using System;
using System.Globalization;
using System.Threading;
using NationalInstruments.Controls.Converters;
using Xunit;

namespace NationalInstruments.Controls.Tests
{
    /// <summary>
    /// The text of the numeric controls' values in markup (the type converter on Value, Interval, Minimum and Maximum of the
    /// typed controls): written and read in the invariant culture, whatever the current one.
    /// </summary>
    public class NumericTextTests
    {
        [Fact]
        public void AValueIsWrittenAndReadBackExactlyInTheInvariantCulture()
        {
            var converter = new PrimitiveConverter<double>();
            var previous = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                var text = (string)converter.ConvertTo(null, new CultureInfo("de-DE"), 1.0 / 3, typeof(string));
                Assert.StartsWith("0.333", text);
                Assert.Equal(1.0 / 3, converter.ConvertFrom(null, new CultureInfo("de-DE"), text));
                Assert.Equal(1500.5, converter.ConvertFrom(null, new CultureInfo("de-DE"), "1500.5"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }

        [Fact]
        public void TextOutsideTheTypeOrNotANumberIsRefused()
        {
            Assert.Equal((byte)200, new PrimitiveConverter<byte>().ConvertFrom("200"));
            Assert.ThrowsAny<Exception>(() => new PrimitiveConverter<byte>().ConvertFrom("300"));
            Assert.ThrowsAny<Exception>(() => new PrimitiveConverter<int>().ConvertFrom("twelve"));
            Assert.Equal(uint.MaxValue, new PrimitiveConverter<uint>().ConvertFrom("4294967295"));
        }
    }
}
