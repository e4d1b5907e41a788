/*
 * Abstract base for rules on input models. Execute passes only items whose target is an InputModel
 * to ExecuteInputModelRule, together with the changed property's name, and execution is requested
 * at the DuringDo level.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    internal abstract class InputModelBatchRule : BatchRule
    {
        /// <summary>
        /// Receives every property change on the input model unfiltered, so each subclass must
        /// check propertyName itself.
        /// </summary>
        protected abstract void ExecuteInputModelRule(InputModel inputModel, string propertyName);

        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.DuringDo;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            InputModel inputModel = item.TargetElement as InputModel;
            if (inputModel == null)
            {
                return;
            }

            ExecuteInputModelRule(inputModel, item.PropertyName);
        }

    }
}
