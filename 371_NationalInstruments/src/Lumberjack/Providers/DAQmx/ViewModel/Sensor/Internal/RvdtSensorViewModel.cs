/*
 * Wraps an Rvdt sensor model and takes all range, unit and scale handling unchanged from
 * RangeSensorViewModel.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    internal sealed class RvdtSensorViewModel : RangeSensorViewModel
    {
        public RvdtSensorViewModel(RvdtSensorModel model)
            : base(model) { }
    }
}
