/*
 * Picks a default sample-rate level for an analog input datasheet: Fast when a /SyncPulse terminal
 * exists on a device that is not matched below, otherwise Slow for slow modules or multi-channel
 * rates under 100, else Medium.
 */
using System.Linq;
using System.Text.RegularExpressions;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
	internal static class AnalogInputExtensions
	{
		internal static SampleRateLevel GetDefaultSampleRateLevel(this IAnalogInputDatasheet datasheet)
		{
			if (datasheet.Terminals.Contains("/SyncPulse") && !Is449x(datasheet))
			{
				return SampleRateLevel.Fast;
			}
			else if(datasheet.IsSlowModule || datasheet.MaximumMultiChannelRate < 100)
			{
				return SampleRateLevel.Slow;
			}
			else
			{
				return SampleRateLevel.Medium;
			}
		}

		private static bool Is449x(IDatasheet datasheet)
		{
			// The pattern is unanchored, so it matches PXI-449 or PXIe-449 plus one digit anywhere
			// in the name, for example PXIe-4492.
			return Regex.IsMatch(datasheet.DeviceName, @"PXIe?-449\d");
		}
	}
}
