/*
 * Exported through MEF as an IConfigurationViewModelProvider. It turns a LinearScaleModel into a
 * LinearScaleViewModel, the type that view model's Model cast depends on.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    /// <summary>
    /// The <see cref="IConfigurationViewModelProvider"/> for <see cref="LinearScaleViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class LinearScaleViewModelProvider : ConfigurationViewModelProvider<LinearScaleModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(LinearScaleModel model)
        {
            // Every call creates a separate view model with its own nested property view models.
            return new LinearScaleViewModel(model);
        }
    }
}
