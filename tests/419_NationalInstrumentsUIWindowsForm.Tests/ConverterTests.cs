/*
 * Gets the converter attached to Led.BlinkInterval through TypeDescriptor and checks how it writes
 * TimeSpan values as text and reads them back.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.UI.WindowsForms;
using Xunit;

namespace NationalInstruments.UI.WindowsForms.Tests
{
	// The converter the property grid shows time spans of the controls with (Led.BlinkInterval, HoverInterval).
	public class ConverterTests
	{
		private static TypeConverter BlinkIntervalConverter()
		{
			return TypeDescriptor.GetProperties(typeof(Led))["BlinkInterval"].Converter;
		}

		[Fact]
		public void ATimeSpanIsWrittenWithMillisecondsAndDaysOnlyWhenThereAreSome()
		{
			TypeConverter converter = BlinkIntervalConverter();
			// German culture would use a comma, yet the output keeps a dot, and the day part is
			// left off when there are zero days.
			Assert.Equal("02:03:04.005", converter.ConvertTo(null, CultureInfo.GetCultureInfo("de-DE"), new TimeSpan(0, 2, 3, 4, 5), typeof(string)));
			Assert.Equal("1.02:03:04.005", converter.ConvertTo(new TimeSpan(1, 2, 3, 4, 5), typeof(string)));
		}

		[Fact]
		public void TextIsReadAsATimeSpan()
		{
			// Text in the written format reads back as 250 milliseconds.
			Assert.Equal(TimeSpan.FromMilliseconds(250), BlinkIntervalConverter().ConvertFrom("00:00:00.250"));
		}
	}
}
