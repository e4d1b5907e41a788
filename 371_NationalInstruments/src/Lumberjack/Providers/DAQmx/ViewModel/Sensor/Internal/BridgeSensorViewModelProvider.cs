/*
 * Exports, through MEF as a configuration view model provider, a provider bound to bridge sensor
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
    internal sealed class BridgeSensorViewModelProvider : ConfigurationViewModelProvider<BridgeSensorModel>
    {
        /// <summary>
        /// Creates a new bridge sensor view model for each model it is given.
        /// </summary>
        protected override ConfigurationViewModel CreateViewModel(BridgeSensorModel model)
        {
            return new BridgeSensorViewModel(model);
        }
    }
}
