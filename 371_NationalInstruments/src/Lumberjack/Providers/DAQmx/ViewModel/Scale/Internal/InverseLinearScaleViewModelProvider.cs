/*
 * Exported through MEF as an IConfigurationViewModelProvider. It turns an InverseLinearScaleModel
 * into an InverseLinearScaleViewModel, which is the concrete type that view model's Model cast
 * expects.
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
    /// The <see cref="IConfigurationViewModelProvider"/> for <see cref="InverseLinearScaleViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class InverseLinearScaleViewModelProvider :
        ConfigurationViewModelProvider<InverseLinearScaleModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(InverseLinearScaleModel model)
        {
            // Each call builds a separate view model, so calibration details and nested property
            // view models are kept per model.
            return new InverseLinearScaleViewModel(model);
        }
    }
}
