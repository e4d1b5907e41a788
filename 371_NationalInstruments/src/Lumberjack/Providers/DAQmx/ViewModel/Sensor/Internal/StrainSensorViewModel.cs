/*
 * Wraps a strain sensor model in a bridge sensor view model, inheriting its bridge controls and
 * calibration handling unchanged.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    internal sealed class StrainSensorViewModel : BridgeSensorViewModel
    {
        public StrainSensorViewModel(StrainSensorModel model) : base(model)
        {
        }
    }
}
