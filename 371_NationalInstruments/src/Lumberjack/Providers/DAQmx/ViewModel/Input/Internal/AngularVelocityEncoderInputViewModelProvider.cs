/*
 * Exported through MEF as an IConfigurationViewModelProvider. For each angular velocity encoder
 * model it creates the dedicated AngularVelocityEncoderInputViewModel rather than the shared
 * position encoder view model.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// View model provider for angular velocity encoder.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class AngularVelocityEncoderInputViewModelProvider : ConfigurationViewModelProvider<AngularVelocityEncoderInputModel>
    {
        protected override ConfigurationViewModel CreateViewModel(AngularVelocityEncoderInputModel model) => new AngularVelocityEncoderInputViewModel(model);
    }
}
