/*
 * Exported through MEF under the IConfigurationViewModelProvider contract so a container can
 * discover it; its only work is building a new LinearVelocityEncoderSensorViewModel for each
 * LinearVelocityEncoderSensorModel passed to CreateViewModel.
 */
using System.ComponentModel.Composition;

using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class LinearVelocityEncoderSensorViewModelProvider : ConfigurationViewModelProvider<LinearVelocityEncoderSensorModel>
    {
        protected override ConfigurationViewModel CreateViewModel(LinearVelocityEncoderSensorModel model)
        {
            return new LinearVelocityEncoderSensorViewModel(model);
        }
    }
}
