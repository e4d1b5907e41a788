/*
 * Wraps a current sensor model in a range sensor view model that adds no behaviour of its own.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    internal sealed class CurrentSensorViewModel : RangeSensorViewModel
    {
        public CurrentSensorViewModel(CurrentSensorModel model) : base(model)
        {
        }
    }
}
