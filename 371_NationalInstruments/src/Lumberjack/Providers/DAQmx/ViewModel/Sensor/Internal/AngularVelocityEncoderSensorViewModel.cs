/*
 * Wraps an angular velocity encoder sensor model and takes all range, unit and scale handling
 * unchanged from RangeSensorViewModel.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    internal sealed class AngularVelocityEncoderSensorViewModel : RangeSensorViewModel
    {
        public AngularVelocityEncoderSensorViewModel(AngularVelocityEncoderSensorModel model)
            : base(model)
        { }
    }
}
