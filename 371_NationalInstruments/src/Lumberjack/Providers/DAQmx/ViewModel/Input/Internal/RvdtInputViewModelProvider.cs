/*
 * Exported through MEF as an IConfigurationViewModelProvider. For each RVDT input model it creates
 * an RvdtInputViewModel.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// View model provider for RVDT.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class RvdtInputViewModelProvider : ConfigurationViewModelProvider<RvdtInputModel>
    {
        protected override ConfigurationViewModel CreateViewModel(RvdtInputModel model) => new RvdtInputViewModel(model);
    }
}
