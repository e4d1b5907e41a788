/*
 * Exported through MEF as an IConfigurationViewModelProvider so the container can find it; it
 * creates a new DigitalSensorViewModel for each DigitalSensorModel passed to CreateViewModel.
 */
using System.ComponentModel.Composition;

using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class DigitalSensorViewModelProvider : ConfigurationViewModelProvider<DigitalSensorModel>
    {
        protected override ConfigurationViewModel CreateViewModel(DigitalSensorModel model)
        {
            return new DigitalSensorViewModel(model);
        }
    }
}
