/*
 * Asks the host's processing element to refresh its inputs and outputs when an
 * OwnerComponentTransactionItem targets a ChannelAdapter or an OutputChannelModel. Every other
 * item is ignored, and the factory exports the rule for Definition.
 */
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class InputsAndOutputsChangedBatchRuleFactory : BatchRuleFactory<InputsAndOutputsChangedBatchRule>
    {
    }

    internal sealed class InputsAndOutputsChangedBatchRule : BatchRule
    {
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.DuringDo;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // This rule only responds to OwnerComponentTransactionItems
            if (!(item is OwnerComponentTransactionItem))
            {
                return;
            }

            // Determine the model associated with the item and if it's one that we care about, notify the ProcessingElement
            if (!(item.TargetElement is ChannelAdapter) && !(item.TargetElement is OutputChannelModel))
            {
                return;
            }
            // The processing element is reached through the target's Host, so the request goes to
            // the element that owns the changed channel.
            var processingElement = item.TargetElement.Host.GetProcessingElementModel();
            processingElement.RequestUpdateInputsOutputs();
        }
    }
}
