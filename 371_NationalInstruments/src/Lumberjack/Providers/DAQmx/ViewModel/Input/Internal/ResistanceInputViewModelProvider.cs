/*
 * Exported through MEF as an IConfigurationViewModelProvider. For each resistance input model it
 * creates a ResistanceInputViewModel.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// View model provider for resistance
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class ResistanceInputViewModelProvider : ConfigurationViewModelProvider<ResistanceInputModel>
    {
        protected override ConfigurationViewModel CreateViewModel(ResistanceInputModel model) => new ResistanceInputViewModel(model);
    }
}
