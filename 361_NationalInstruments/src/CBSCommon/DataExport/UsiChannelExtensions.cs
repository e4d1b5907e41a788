/*
 * Reads a channel's waveform properties and combines its absolute time and offset into one start
 * time. If that read fails, it returns false with a default time.
 */
using System;
using NationalInstruments.CBSCommon.UsiDotNetApi;

namespace NationalInstruments.CBSCommon.DataExport
{
	internal static class UsiChannelExtensions
	{
		public static bool GetWaveformStartTime(this UsiChannel usiChannel, out PrecisionDateTime waveformStartTimePlusStartOffset)
		{
			if (usiChannel.GetWaveformProperties(out int _, out double _, out var waveformOffsetInSeconds,
												 out string _, out string _, out string _, out var absoluteTime))
			{
				waveformStartTimePlusStartOffset =
					new PrecisionDateTime((DateTime)absoluteTime) + new PrecisionTimeSpan(waveformOffsetInSeconds);
				return true;
			}

			waveformStartTimePlusStartOffset = default(PrecisionDateTime);
			return false;
		}
	}
}
