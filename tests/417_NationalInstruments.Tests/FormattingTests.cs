/*
 * Checks FormatString on a double and the four digital sample formats on one sample of six
 * signals, comparing against the expected label text.
 */
using System.Globalization;
using NationalInstruments.UI;
using Xunit;

namespace NationalInstruments.Tests
{
	// How values and digital samples are written on labels.
	public class FormattingTests
	{
		[Fact]
		public void NumericFormatStringsFormatWithTheirPattern()
		{
			FormatString format = new FormatString(FormatStringMode.Numeric, "F2");
			Assert.Equal("3.14", format.FormatDouble(3.14159, CultureInfo.InvariantCulture));
		}

		[Fact]
		public void DigitalSamplesAreLabelledAsTheNumberOfTheirStates()
		{
			DigitalWaveform waveform = new DigitalWaveform(1, 6);
			DigitalWaveformSample sample = waveform.Samples[0];
			// Signal 0 is the lowest bit: 1,0,1,0,1,0 is 0b010101 = 21.
			for (int i = 0; i < 6; i++)
			{
				sample.States[i] = i % 2 == 0 ? DigitalState.ForceUp : DigitalState.ForceDown;
			}
			// 21 is 0x15 in hexadecimal and 10101 in binary, with no leading zero written for the
			// top signal, which is down.
			Assert.Equal("15", DigitalWaveformSampleFormat.Hexadecimal.FormatSample(null, sample));
			Assert.Equal("21", DigitalWaveformSampleFormat.Decimal.FormatSample(null, sample));
			Assert.Equal("10101", DigitalWaveformSampleFormat.Binary.FormatSample(null, sample));
			Assert.Equal(string.Empty, DigitalWaveformSampleFormat.None.FormatSample(null, sample));
			// With a state other than up or down in signal 1 the hexadecimal label is no longer a
			// plain number; the test only checks its length of six, the number of signals.
			sample.States[1] = DigitalState.ForceOff;
			Assert.Equal(6, DigitalWaveformSampleFormat.Hexadecimal.FormatSample(null, sample).Length);
		}
	}
}
