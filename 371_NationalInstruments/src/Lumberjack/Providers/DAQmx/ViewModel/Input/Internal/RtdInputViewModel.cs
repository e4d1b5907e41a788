/*
 * Configures RTD inputs. It reuses ResistanceInputViewModel but hides the electrical range choice.
 * A MEF-exported provider creates one for each RtdInputModel.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    internal class RtdInputViewModel : ResistanceInputViewModel
    {
        public RtdInputViewModel(RtdInputModel model) : base(model)
        {
        }

        /// <summary>
        /// Returning false hides the electrical range selector wherever the base checks this flag.
        /// </summary>
        protected internal override bool ShowElectricalRange => false;
    }

    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class RtdInputViewModelProvider : ConfigurationViewModelProvider<RtdInputModel>
    {
        protected override ConfigurationViewModel CreateViewModel(RtdInputModel model)
        {
            return new RtdInputViewModel(model);
        }
    }
}
