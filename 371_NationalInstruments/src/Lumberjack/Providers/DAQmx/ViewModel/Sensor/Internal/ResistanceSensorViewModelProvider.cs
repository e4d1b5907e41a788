/*
 * Exported through MEF as an IConfigurationViewModelProvider that maps a ResistanceSensorModel to
 * a ResistanceSensorViewModel, the type that adds the configuration tab.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    /// <summary>
    /// The <see cref="IConfigurationViewModelProvider"/> for <see cref="ResistanceSensorViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class ResistanceSensorViewModelProvider : ConfigurationViewModelProvider<ResistanceSensorModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(ResistanceSensorModel model)
        {
            // A separate view model is created for each model passed in.
            return new ResistanceSensorViewModel(model);
        }
    }
}
