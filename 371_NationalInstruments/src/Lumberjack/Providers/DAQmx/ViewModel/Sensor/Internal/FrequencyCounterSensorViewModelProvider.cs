/*
 * MEF export under the IConfigurationViewModelProvider contract; for every
 * FrequencyCounterSensorModel handed to CreateViewModel it returns a new
 * FrequencyCounterSensorViewModel wrapping that model.
 */
using System.ComponentModel.Composition;

using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class FrequencyCounterSensorViewModelProvider : ConfigurationViewModelProvider<FrequencyCounterSensorModel>
    {
        protected override ConfigurationViewModel CreateViewModel(FrequencyCounterSensorModel model)
        {
            return new FrequencyCounterSensorViewModel(model);
        }
    }
}
