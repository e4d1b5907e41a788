/*
 * Exported through MEF as an IConfigurationViewModelProvider, this provider maps angular position
 * encoder models to the shared PositionEncoderInputViewModel. As a result, angular and linear
 * position encoders get the same configuration UI.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// View model provider for angular position encoder.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class AngularPositionEncoderInputViewModelProvider : ConfigurationViewModelProvider<AngularPositionEncoderInputModel>
    {
        protected override ConfigurationViewModel CreateViewModel(AngularPositionEncoderInputModel model) => new PositionEncoderInputViewModel(model);
    }
}
