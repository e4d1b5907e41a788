/*
 * Exported through MEF as an IConfigurationViewModelProvider. For each LVDT input model it creates
 * an LvdtInputViewModel.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// View model provider for LVDT.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class LvdtInputViewModelProvider : ConfigurationViewModelProvider<LvdtInputModel>
    {
        protected override ConfigurationViewModel CreateViewModel(LvdtInputModel model) => new LvdtInputViewModel(model);
    }
}
