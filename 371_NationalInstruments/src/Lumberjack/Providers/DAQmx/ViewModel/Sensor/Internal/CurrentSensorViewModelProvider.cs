/*
 * Exports, through MEF as a configuration view model provider, a provider bound to current sensor
 * models that constructs their view model.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
#pragma warning disable CA2243 // MEF handles this
    [Export(typeof(IConfigurationViewModelProvider))]
#pragma warning restore CA2243
    internal sealed class CurrentSensorViewModelProvider : ConfigurationViewModelProvider<CurrentSensorModel>
    {
        /// <summary>
        /// Creates a new current sensor view model for each model it is given.
        /// </summary>
        protected override ConfigurationViewModel CreateViewModel(CurrentSensorModel model)
        {
            return new CurrentSensorViewModel(model);
        }
    }
}
