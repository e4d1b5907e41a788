/*
 * Exported through MEF as an IConfigurationViewModelProvider. For each linear velocity encoder
 * model it creates the dedicated LinearVelocityEncoderInputViewModel.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// View model provider for linear velocity encoder.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class LinearVelocityEncoderInputViewModelProvider : ConfigurationViewModelProvider<LinearVelocityEncoderInputModel>
    {
        protected override ConfigurationViewModel CreateViewModel(LinearVelocityEncoderInputModel model) => new LinearVelocityEncoderInputViewModel(model);
    }
}
