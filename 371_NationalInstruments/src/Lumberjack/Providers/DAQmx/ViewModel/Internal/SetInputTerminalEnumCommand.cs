/*
 * Shared base for the terminal-selection commands. It builds the choice list from the
 * SupportedInputTerminals of every selected CounterInputModel, and each subclass supplies the
 * property symbol it writes.
 */
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal abstract class SetInputTerminalEnumCommand : EnumPropertySymbolCommand
    {
        /// <summary>
        /// Passes the target symbol and data-model creator straight through; all per-command setup
        /// happens in the subclasses.
        /// </summary>
        protected SetInputTerminalEnumCommand(PropertySymbol targetProperty, PropertySymbolDataModelCreator propertySymbolDataModelCreator)
            : base(targetProperty, propertySymbolDataModelCreator)
        {
        }
        /// <summary>
        /// Filters the selection to counter models, takes each model's terminal list, and uses each
        /// terminal string as its own choice key; with no counter models selected, no terminal
        /// lists are passed in.
        /// </summary>
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            return this.GetSelectedModels<CounterInputModel>(selection)
                .Select(m => m.SupportedInputTerminals)
                .CreateChoices<string>(term => term, null, false);
        }
    }
}
