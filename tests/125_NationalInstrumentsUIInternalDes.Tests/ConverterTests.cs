/*
 * Checks that the time span converter writes hours, minutes, seconds and milliseconds, adds the
 * day count only when it is not zero, and reads that text back.
 */
using System;
using System.Globalization;
using NationalInstruments.UI.Internal.Design;
using Xunit;

namespace NationalInstruments.UI.Design.Tests
{
	// The converter that the property grid shows the controls' time spans with.
	public class ConverterTests
	{
		[Fact]
		public void ATimeSpanIsWrittenWithMillisecondsAndItsDaysOnlyWhenThereAreSome()
		{
			FormattedTimeSpanConverter converter = new FormattedTimeSpanConverter();
			// The German culture uses a comma for decimals, yet the expected text has a period
			// before the milliseconds.
			Assert.Equal("02:03:04.005", converter.ConvertTo(null, CultureInfo.GetCultureInfo("de-DE"), new TimeSpan(0, 2, 3, 4, 5), typeof(string)));
			Assert.Equal("1.02:03:04.005", converter.ConvertTo(new TimeSpan(1, 2, 3, 4, 5), typeof(string)));
			Assert.Equal(TimeSpan.FromMilliseconds(1250), converter.ConvertFrom("00:00:01.250"));
		}
	}
}
