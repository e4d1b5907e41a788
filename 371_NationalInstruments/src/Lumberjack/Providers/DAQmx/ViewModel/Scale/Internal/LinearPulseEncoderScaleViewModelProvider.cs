/*
 * Exported through MEF as an IConfigurationViewModelProvider that maps a
 * LinearPulseEncoderScaleModel to a LinearPulseEncoderScaleViewModel. The generic argument of the
 * base class selects the model type.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    /// <summary>
    /// The <see cref="IConfigurationViewModelProvider"/> for <see cref="LinearPulseEncoderScaleViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class LinearPulseEncoderScaleViewModelProvider :
        ConfigurationViewModelProvider<LinearPulseEncoderScaleModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(LinearPulseEncoderScaleModel model)
        {
            // A new view model is returned for every model passed in.
            return new LinearPulseEncoderScaleViewModel(model);
        }
    }
}
