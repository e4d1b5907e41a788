/*
 * Exported through MEF as an IConfigurationViewModelProvider that maps an
 * AngularQuadratureEncoderScaleModel to an AngularQuadratureEncoderScaleViewModel. The generic
 * argument of ConfigurationViewModelProvider fixes the model type it accepts.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    /// <summary>
    /// The <see cref="IConfigurationViewModelProvider"/> for
    /// <see cref="AngularQuadratureEncoderScaleViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class AngularQuadratureEncoderScaleViewModelProvider :
        ConfigurationViewModelProvider<AngularQuadratureEncoderScaleModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(AngularQuadratureEncoderScaleModel model)
        {
            // A fresh view model is built on every call rather than shared between models.
            return new AngularQuadratureEncoderScaleViewModel(model);
        }
    }
}
