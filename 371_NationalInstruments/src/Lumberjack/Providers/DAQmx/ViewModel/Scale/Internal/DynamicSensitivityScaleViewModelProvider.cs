/*
 * Exported through MEF as an IConfigurationViewModelProvider. It turns a
 * DynamicSensitivityScaleModel into a DynamicSensitivityScaleViewModel, and the model type is
 * chosen by the generic argument of the base class.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    /// <summary>
    /// The <see cref="IConfigurationViewModelProvider"/> for <see cref="DynamicSensitivityScaleViewModel"/>.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class DynamicSensitivityScaleViewModelProvider :
        ConfigurationViewModelProvider<DynamicSensitivityScaleModel>
    {
        /// <inheritdoc/>
        protected override ConfigurationViewModel CreateViewModel(DynamicSensitivityScaleModel model)
        {
            // A new view model is created for every model passed in.
            return new DynamicSensitivityScaleViewModel(model);
        }
    }
}
