/*
 * Configures frequency inputs. The class adds nothing of its own to CounterInputViewModel's
 * terminal, edge, threshold and filter settings. A MEF-exported provider creates one for each
 * FrequencyInputModel.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    internal sealed class FrequencyInputViewModel : CounterInputViewModel
    {
        public FrequencyInputViewModel(FrequencyInputModel model) : base(model)
        {
        }

        private FrequencyInputModel Model => base.Model as FrequencyInputModel;
    }

    /// <summary>
    /// Discovered through the MEF export, it maps each FrequencyInputModel to a new
    /// FrequencyInputViewModel.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class FrequencyInputViewModelProvider : ConfigurationViewModelProvider<FrequencyInputModel>
    {
        protected override ConfigurationViewModel CreateViewModel(FrequencyInputModel model)
        {
            return new FrequencyInputViewModel(model);
        }
    }
}
