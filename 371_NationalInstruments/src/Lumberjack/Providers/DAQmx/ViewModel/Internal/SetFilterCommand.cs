/*
 * Base class for commands that let the user pick the filter of selected analog filtered inputs.
 * Derived classes supply only the label and the command id. The filter symbol and the filter data
 * model creator are fixed here, and the choice list comes from the filters that the selected
 * models support.
 */
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal abstract class SetFilterCommand : EnumPropertySymbolCommand
    {
        protected SetFilterCommand(string labelTitle, string commandId)
            : base(AnalogFilteredInputModel.FilterSymbol, FilterTypeSymbolDataModel.GetCreator())
        {
            UniqueId = commandId;
            LabelTitle = labelTitle;
        }

        /// <summary>
        /// Each selected model gives its supported filters in ascending order, each paired with the
        /// label that model uses for it. CreateChoices turns these per-model sequences into
        /// choices, with the label as display text and the Filter as the value.
        /// </summary>
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            return this.GetSelectedModels<AnalogFilteredInputModel>(selection)
                            .Select(
                                m => m.SupportedFilters.OrderBy(f => f)
                                      .Select(f => new Tuple<Filter, string>(f, m.GetFilterLabel(f))))
                            .CreateChoices(filterAndLabel => filterAndLabel.Item2, filterAndLabel => filterAndLabel.Item1);
        }
    }
}
