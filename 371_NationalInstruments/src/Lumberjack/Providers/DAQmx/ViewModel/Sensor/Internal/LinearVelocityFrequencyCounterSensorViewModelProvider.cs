/*
 * MEF-exported provider under the IConfigurationViewModelProvider contract that turns a
 * LinearVelocityFrequencyCounterSensorModel into a LinearVelocityFrequencyCounterSensorViewModel
 * whenever CreateViewModel is called.
 */
using System.ComponentModel.Composition;

using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class LinearVelocityFrequencyCounterSensorViewModelProvider : ConfigurationViewModelProvider<LinearVelocityFrequencyCounterSensorModel>
    {
        protected override ConfigurationViewModel CreateViewModel(LinearVelocityFrequencyCounterSensorModel model)
        {
            // Nothing is cached: each call returns a fresh view model wrapping the given model.
            return new LinearVelocityFrequencyCounterSensorViewModel(model);
        }
    }
}
