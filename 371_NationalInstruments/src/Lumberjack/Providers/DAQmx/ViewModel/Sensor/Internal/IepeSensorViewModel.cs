/*
 * Wraps an IEPE sensor model in a range sensor view model that adds no behaviour of its own.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    internal sealed class IepeSensorViewModel : RangeSensorViewModel
    {
        public IepeSensorViewModel(IepeSensorModel model) : base(model)
        {
        }
    }
}
