/*
 * Angular velocity variant of the frequency counter sensor view model; it adds no members and
 * passes its model straight to FrequencyCounterSensorViewModel.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    internal sealed class AngularVelocityFrequencyCounterSensorViewModel : FrequencyCounterSensorViewModel
    {
        public AngularVelocityFrequencyCounterSensorViewModel(AngularVelocityFrequencyCounterSensorModel model)
            : base(model) { }
    }
}
