using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.SourceModel;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    /// <summary>
    /// Factory that does the registration via the MEF export attribute.
    /// </summary>
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class SampleTimingUnitsBatchRuleFactory : BatchRuleFactory<SampleTimingUnitsBatchRule>
    {
    }

    /// <summary>
    /// Rule to automatically update SampleRateDisplayUnits in ChannelSubsystems, 
    /// whenever the top level SampleTimingModel Units change or when the the channels SampleRateLevel property is modified.
    /// </summary>
    internal class SampleTimingUnitsBatchRule : BatchRule
    {
        /// <summary>
        /// Ensures rule only executes after property changes.
        /// </summary>
        /// <param name="context">A <see cref="IRuleInitializeContext"/> used to initialize the batch rule.</param>
        /// <returns>A <see cref="ModelBatchRuleExecuteLevels"/>.</returns>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.ModelValidation;
        }

        /// <summary>
        /// Executes the batch rule for a given transaction item.
        /// </summary>
        /// <param name="item">The <see cref="TransactionItem"/> being processed by the rule.</param>
        /// <param name="context">A <see cref="IRuleExecuteContext"/> that provides information on the levels that are being validated and the stage in which the stage was initialized.</param>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            ExecuteSampleTimingBatchRule(item, context);
            ExecuteChannelSubsystemBatchRule(item, context);
        }

        /// <summary>
        /// Two triggers keep display units in step: a change of the timing units, and a subsystem
        /// moving to a different level.
        /// </summary>
        private static void ExecuteSampleTimingBatchRule(TransactionItem item, IRuleExecuteContext context)
        {
            var timingModel = item.TargetElement as TopLevelSampleTimingModel;
            if (timingModel == null)
            {
                return;
            }

            if (item.PropertyName != nameof(TopLevelSampleTimingModel.Units))
            {
                return;
            }

            // Matching is by level, so every subsystem on any module that shares this timing level
            // picks up the new units.
            item.TargetElement.GetFirstAncestorOfType<DAQmxProcessingElementModel>().Modules
                .SelectMany(m => m.ChannelSubsystems)
                .Where(channelSubsystem => channelSubsystem.SampleRateLevel == timingModel.Level)
                .ForEach(m => m.SampleRateDisplayUnits = timingModel.Units);
        }

        private static void ExecuteChannelSubsystemBatchRule(TransactionItem item, IRuleExecuteContext context)
        {
            var channelSubsystemModel = item.TargetElement as ChannelSubsystemModel;
            if (channelSubsystemModel == null)
            {
                return;
            }

            if (item.PropertyName != nameof(ChannelSubsystemModel.SampleRateLevel))
            {
                return;
            }

            // A missing timing owner or a non-sample timing at the new level leaves the display
            // units unchanged.
            if (!(channelSubsystemModel.TimingOwner?.GetTimingForLevel(channelSubsystemModel.SampleRateLevel) is BaseSampleTimingModel timingModel))
            {
                return;
            }

            channelSubsystemModel.SampleRateDisplayUnits = timingModel.Units;
        }
    }
}
