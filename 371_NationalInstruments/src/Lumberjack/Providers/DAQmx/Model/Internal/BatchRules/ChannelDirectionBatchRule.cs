/*
 * When a DirectionModel's Direction property changes, its Sources are handed to the nearest
 * DigitalIOChannelSubsystemModel ancestor, which applies the new direction through
 * UpdateChannelDirection. Direction models outside such a subsystem are ignored. The rule runs at
 * the DuringDo level.
 */
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    // Controls the channel sources based on the directions property.
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class ChannelDirectionBatchRuleFactory : BatchRuleFactory<ChannelDirectionBatchRule>
    {
    }

    internal sealed class ChannelDirectionBatchRule : BatchRule
    {
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.DuringDo;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            DirectionModel direction = item.TargetElement as DirectionModel;
            if (direction == null)
            {
                return;
            }

            if (item.PropertyName != nameof(direction.Direction))
            {
                return;
            }

            var subsystemModel = direction.GetFirstAncestorOfType<DigitalIOChannelSubsystemModel>();
            if (subsystemModel == null)
            {
                return;
            }

            // The Sources collection is passed as a whole, so the subsystem receives every source
            // tied to this direction in one call.
            subsystemModel.UpdateChannelDirection(direction.Sources);
        }
    }
}
