/*
 * Keeps the filter setting the same across configured analog inputs on a module. When a
 * transaction changes one input's Filter, every other configured input on that module gets the new
 * value if any of them differs.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// DAQmx BatchRule to synchronize filter type configurations on a per-module basis
    /// </summary>
    internal sealed class FilterTypeSynchronizeBatchRule : FilterSynchronizeBatchRule
    {
        /// <inheritdoc />
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.PreValidate | ModelBatchRuleExecuteLevels.Validate;
        }

        /// <inheritdoc />
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            var analogInput = item.TargetElement as AnalogInputModel;
            // Reacts only to changes of the Filter property on an analog input; every other
            // transaction item is ignored.
            if (analogInput == null || item.PropertyName != nameof(AnalogInputModel.Filter))
            {
                return;
            }

            if (!analogInput.RequiresFilterSynchronization)
                return;

            // Filter changes made while a channel is being initialized are not spread to other
            // inputs.
            if (IsPartOfChannelInitialization(item))
                return;

            IEnumerable<AnalogInputModel> models;
            var hasExisting = TryGetConfiguredAnalogInputModelsExcludingGiven(analogInput, out models);

            var newFilter = analogInput.Filter;
            // Returns when there are no other configured inputs or all of them already match. This
            // also keeps the updates made below from spreading again once every filter agrees.
            if (!hasExisting || !models.Any(c => !(c.Filter == newFilter)))
            {
                return;
            }

            foreach (var module in models)
            {
                module.UpdateFilter(newFilter, null);
            }
        }
    }
}
