/*
 * Keeps digital filter settings the same across counter inputs that share a terminal. When a
 * counter input's filter type or minimum pulse width changes, both values are copied to every
 * other counter input that the base class reports as using any of the same terminals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class CounterInputDigitalFilterSynchronizeBatchRuleFactory : BatchRuleFactory<CounterInputDigitalFilterSynchronizeBatchRule>
    {
    }

    internal class CounterInputDigitalFilterSynchronizeBatchRule : CounterInputPerTerminalPropertiesBatchRule
    {
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            DigitalFilterModel digitalFilterModel;
            // Only a DigitalFilterModel target with one of the two filter property names goes on;
            // any other change returns at once.
            if ((digitalFilterModel = item.TargetElement as DigitalFilterModel) == null || !this._digitalFilterPropertyNames.Contains(item.PropertyName))
            {
                return;
            }
            // The filter's nearest counter input ancestor is the model whose terminals are
            // matched.
            CounterInputModel changedCounterInputModel = digitalFilterModel.GetFirstAncestorOfType<CounterInputModel>();
            IEnumerable<CounterInputModel> otherCounterInputModelsUsingSameTerminals;
            if (!base.TryGetOtherCounterInputModelsUsingAnySameTerminals(changedCounterInputModel, out otherCounterInputModelsUsingSameTerminals))
            {
                return;
            }
            // Both values are copied whichever one changed, so each other model ends up with the
            // same pair as the changed model.
            foreach (CounterInputModel counterInputModel in otherCounterInputModelsUsingSameTerminals)
            {
                counterInputModel.DigitalFilterModel.DigitalFilterType = changedCounterInputModel.DigitalFilterModel.DigitalFilterType;
                counterInputModel.DigitalFilterModel.DigitalFilterMinimumPulseWidth = changedCounterInputModel.DigitalFilterModel.DigitalFilterMinimumPulseWidth;
            }
        }

        private readonly string[] _digitalFilterPropertyNames = new string[]
        {
            "DigitalFilterType",
            "DigitalFilterMinimumPulseWidth"
        };
    }
}
