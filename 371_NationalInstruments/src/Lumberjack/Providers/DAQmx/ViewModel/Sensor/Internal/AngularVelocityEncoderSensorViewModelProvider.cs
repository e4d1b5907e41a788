/*
 * Exported through MEF under the IConfigurationViewModelProvider contract so a container can
 * discover it; its only work is building a new AngularVelocityEncoderSensorViewModel for each
 * AngularVelocityEncoderSensorModel passed to CreateViewModel.
 */
using System.ComponentModel.Composition;

using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class AngularVelocityEncoderSensorViewModelProvider : ConfigurationViewModelProvider<AngularVelocityEncoderSensorModel>
    {
        protected override ConfigurationViewModel CreateViewModel(AngularVelocityEncoderSensorModel model)
        {
            return new AngularVelocityEncoderSensorViewModel(model);
        }
    }
}
