/*
 * Keeps an output channel model's AppliedValueFullName equal to the full name of the channel
 * adapter's written-value output whenever that output's FullName changes.
 */
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class OutputChannelAppliedValueNameBatchRuleFactory : BatchRuleFactory<OutputChannelAppliedValueNameBatchRule>
    {
    }

    internal class OutputChannelAppliedValueNameBatchRule : BatchRule
    {
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.Inner | ModelBatchRuleExecuteLevels.Outer;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            UnscaledOutputProcessingElementOutputInfo unscaledOutputProcessingElementOutputInfo;
            // Only FullName changes on an unscaled output info element go on; the property name is
            // tested first.
            if (item.PropertyName != "FullName" || (unscaledOutputProcessingElementOutputInfo = item.TargetElement as UnscaledOutputProcessingElementOutputInfo) == null)
            {
                return;
            }
            // The nearest ChannelAdapter ancestor counts only when it is an OutputChannelAdapter.
            // The update applies only when the changed element is that adapter's written-value
            // output, so FullName changes on its other outputs are ignored.
            OutputChannelAdapter outputChannelAdapter = unscaledOutputProcessingElementOutputInfo.GetFirstAncestorOfType<ChannelAdapter>() as OutputChannelAdapter;
            if (outputChannelAdapter != null && outputChannelAdapter.WrittenValueOutput == unscaledOutputProcessingElementOutputInfo)
            {
                ProducerSubsystemChannel writtenValueOutput = outputChannelAdapter.WrittenValueOutput;
                // The name is read through WrittenValueOutput, which at this point is the changed
                // element itself.
                outputChannelAdapter.OutputChannelModel.AppliedValueFullName = writtenValueOutput.FullName;
            }
        }
    }
}
