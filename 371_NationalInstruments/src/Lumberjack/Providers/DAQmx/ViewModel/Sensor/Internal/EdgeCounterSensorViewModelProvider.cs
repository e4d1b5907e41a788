/*
 * Exported through MEF as an IConfigurationViewModelProvider that maps an EdgeCounterSensorModel
 * to an EdgeCounterSensorViewModel. The generic argument of the base class selects the model type.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    /// <summary>
    /// The <see cref="IConfigurationViewModelProvider"/> for <see cref="EdgeCounterSensorViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class EdgeCounterSensorViewModelProvider :
        ConfigurationViewModelProvider<EdgeCounterSensorModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(EdgeCounterSensorModel model)
        {
            // A new view model is built every time one is requested.
            return new EdgeCounterSensorViewModel(model);
        }
    }
}
