/*
 * Exported through MEF as an IConfigurationViewModelProvider. The framework can then turn an
 * AngularPulseEncoderScaleModel into its view model, and the generic argument of the base class
 * selects which model type this provider handles.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    /// <summary>
    /// The <see cref="IConfigurationViewModelProvider"/> for <see cref="AngularPulseEncoderScaleViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class AngularPulseEncoderScaleViewModelProvider :
        ConfigurationViewModelProvider<AngularPulseEncoderScaleModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(AngularPulseEncoderScaleModel model)
        {
            // Each call builds a new view model, so each model gets its own nested property view
            // models and its own DetailsChanged event.
            return new AngularPulseEncoderScaleViewModel(model);
        }
    }
}
