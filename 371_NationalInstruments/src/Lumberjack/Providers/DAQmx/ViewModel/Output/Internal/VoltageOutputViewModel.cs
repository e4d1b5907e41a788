using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Output.Internal
{
    /// <summary>
    /// This view model will handle all view related changes for the model of: VoltageOutputModel
    /// </summary>
    internal class VoltageOutputViewModel : AnalogOutputViewModel
    {
        /// <summary>
        /// This class adds nothing to AnalogOutputViewModel. It exists so VoltageOutputModel maps
        /// to its own view model type.
        /// </summary>
        public VoltageOutputViewModel(VoltageOutputModel model) : base(model)
        {
        }
    }

    /// <summary>
    /// Creates the correct view model when an instance of VoltageOutputViewModel is needed.
    /// </summary>
    [Export(typeof(NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal.IConfigurationViewModelProvider))]
    internal sealed class VoltageOutputViewModelProvider : ConfigurationViewModelProvider<VoltageOutputModel>
    {
        /// <summary>
        /// Exported through MEF so VoltageOutputModel instances get this view model.
        /// </summary>
        protected override ConfigurationViewModel CreateViewModel(VoltageOutputModel model)
        {
            return new VoltageOutputViewModel(model);
        }
    }
}
