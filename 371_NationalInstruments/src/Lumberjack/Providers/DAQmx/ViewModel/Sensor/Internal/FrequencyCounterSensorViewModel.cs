/*
 * Shared, non-sealed base for the frequency counter sensor view models; it keeps
 * RangeSensorViewModel's range, unit and scale behavior and adds only a typed Model accessor.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    internal class FrequencyCounterSensorViewModel : RangeSensorViewModel
    {
        public FrequencyCounterSensorViewModel(FrequencyCounterSensorModel model)
            :base(model)
        {
        }

        private FrequencyCounterSensorModel Model
        {
            get { return base.Model as FrequencyCounterSensorModel; }
        }
    }
}
