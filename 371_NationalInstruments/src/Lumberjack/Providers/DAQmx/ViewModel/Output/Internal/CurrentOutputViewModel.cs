using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Output.Internal
{
    /// <summary>
    /// This view model will handle all view related changes for the Model of: CurrentOutputModel
    /// </summary>
    internal class CurrentOutputViewModel : AnalogOutputViewModel
    {
        /// <summary>
        /// This class adds nothing to AnalogOutputViewModel. It exists so the provider below can
        /// map CurrentOutputModel to its own view model type.
        /// </summary>
        public CurrentOutputViewModel(CurrentOutputModel model) : base(model)
        {
        }
    }

    /// <summary>
    /// Creates the correct view model when an instance of CurrentOutputViewModel is needed.
    /// </summary>
    [Export(typeof(NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal.IConfigurationViewModelProvider))]
    internal sealed class CurrentOutputViewModelProvider : ConfigurationViewModelProvider<CurrentOutputModel>
    {
        /// <summary>
        /// The provider is found through MEF by its export as IConfigurationViewModelProvider, and
        /// it creates a new view model for each model.
        /// </summary>
        protected override ConfigurationViewModel CreateViewModel(CurrentOutputModel model)
        {
            return new CurrentOutputViewModel(model);
        }
    }
}
