/*
 * Exported through MEF as an IConfigurationViewModelProvider. It maps linear position encoder
 * models to the same PositionEncoderInputViewModel used for angular position encoders.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// View model provider for linear position encoder.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class LinearPositionEncoderInputViewModelProvider : ConfigurationViewModelProvider<LinearPositionEncoderInputModel>
    {
        protected override ConfigurationViewModel CreateViewModel(LinearPositionEncoderInputModel model) => new PositionEncoderInputViewModel(model);
    }
}
