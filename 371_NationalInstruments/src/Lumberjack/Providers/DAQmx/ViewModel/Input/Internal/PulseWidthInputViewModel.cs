/*
 * Configures pulse-width inputs. The class adds nothing of its own to CounterInputViewModel's
 * terminal, edge, threshold and filter settings. A MEF-exported provider creates one for each
 * PulseWidthInputModel.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    internal sealed class PulseWidthInputViewModel : CounterInputViewModel
    {
        public PulseWidthInputViewModel(PulseWidthInputModel model) : base(model)
        {
        }

        private PulseWidthInputModel Model => base.Model as PulseWidthInputModel;
    }

    /// <summary>
    /// Discovered through the MEF export, it maps each PulseWidthInputModel to a new
    /// PulseWidthInputViewModel.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class PulseWidthInputViewModelProvider : ConfigurationViewModelProvider<PulseWidthInputModel>
    {
        protected override ConfigurationViewModel CreateViewModel(PulseWidthInputModel model)
        {
            return new PulseWidthInputViewModel(model);
        }
    }
}
