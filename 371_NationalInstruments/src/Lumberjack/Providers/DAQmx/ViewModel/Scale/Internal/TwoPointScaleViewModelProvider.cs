/*
 * Exported through MEF as an IConfigurationViewModelProvider. It turns a TwoPointScaleModel into a
 * TwoPointScaleViewModel, with the model type chosen by the generic argument of the base class.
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
    /// The <see cref="IConfigurationViewModelProvider"/> for <see cref="TwoPointScaleViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class TwoPointScaleViewModelProvider : ConfigurationViewModelProvider<TwoPointScaleModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(TwoPointScaleModel model)
        {
            // Each call builds a new view model for the given model.
            return new TwoPointScaleViewModel(model);
        }
    }
}
