/*
 * Exported through MEF as an IConfigurationViewModelProvider for NullScaleModel. Unlike the other
 * scale providers, it ignores the model it is given.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    /// <summary>
    /// The <see cref="IConfigurationViewModelProvider"/> for <see cref="NullScaleViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class NullScaleViewModelProvider : ConfigurationViewModelProvider<NullScaleModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(NullScaleModel model)
        {
            // Every null model gets this same instance, so any DetailsChanged handlers attached to
            // it are shared as well.
            return NullScaleViewModel.Instance;
        }
    }
}
