/*
 * Selects messages in the sensor power range category and shows them as errors.
 */
using NationalInstruments.Lumberjack.Core.Controls;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal class SensorPowerRangeErrorBehavior : ErrorMessageByCategoryBehavior
	{
		protected override bool ShowMessagesAsErrors => true;

		protected override string Category => "DAQSensorPowerRangeErrorCategory";
	}
}
