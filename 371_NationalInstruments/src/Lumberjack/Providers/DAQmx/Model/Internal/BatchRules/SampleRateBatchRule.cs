using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    /// <summary>
    /// A batch rule factory class that returns SampleRateBatchRule to create batch rules during the transactions.
    /// </summary>
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class SampleRateBatchRuleFactory : BatchRuleFactory<SampleRateBatchRule>
    {
    }

    /// <summary>
    /// A custom batch rule that propagates the changes from SampleRateLevel to ActualSampleRate without using bindings, 
    /// propagates the changes from Value and Units of top level sample timing models to DesiredRate of all channel subsystem models that use this timing,
    /// and propagates the changes from Disabled, Configured and Available properties of input channel models to DesiredRate of all channel subsystem models that use the timing of the input channel models.
    /// </summary>
    internal class SampleRateBatchRule : BatchRule
    {
        /// <summary>
        /// If the scaling batch rule is enabled, it will execute after the binding and property changed rules.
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
            // The three handlers each test their own target type, so at most one of them acts on a
            // given item; their order does not matter.
            ExecuteChannelSubsystemBatchRule(item, context);
            ExecuteSampleTimingBatchRule(item);
            ExecuteChannelBatchRule(item, context);
        }

        private static void ExecuteChannelSubsystemBatchRule(TransactionItem item, IRuleExecuteContext context)
        {
            var channelSubsytem = item.TargetElement as ChannelSubsystemModel;
            if (channelSubsytem == null)
            {
                return;
            }

            // ActualSampleRate is included so a new actual rate from hardware is pushed to the
            // channel adapters alongside the desired rate.
            if (item.PropertyName != nameof(ChannelSubsystemModel.SampleRateLevel)
                && item.PropertyName != nameof(ChannelSubsystemModel.ActualSampleRate))
            {
                return;
            }

            // Find the sample timing owner of the level, which could contain child timing model
            var owner = channelSubsytem.TimingOwner;
            if (owner == null)
            {
                return;
            }

            // we ensured there's at least one child timing. This rule only handles the sample rate propagation of child timing.
            if (!(owner.GetTimingForLevel(channelSubsytem.SampleRateLevel) is BaseSampleTimingModel))
            {
                return;
            }

            // If the Sample Rate Level changes we should reset the Actual Sample Rate as is done in the SCT Provider.
            if (item.PropertyName == nameof(ChannelSubsystemModel.SampleRateLevel))
            {
                // Regardless of whether or not the model are valid after the Sample Rate Level changes, the Actual Sample Rate contains an invalid value. 
                channelSubsytem.ActualSampleRate = SampleRate.Invalid;
            }

            // SampleTimingModel SampleRate is pushed to every channel subsystemmodel that points to it.
            UpdateChannelSampleRates(EnumerableHelper.ToEnumerable(channelSubsytem), owner.GetDesiredSampleRateForLevel(channelSubsytem.SampleRateLevel));
        }

        private static void ExecuteSampleTimingBatchRule(TransactionItem item)
        {
            var timingModel = item.TargetElement as TopLevelSampleTimingModel;
            if (timingModel == null)
            {
                return;
            }

            // Value and Units together define the desired rate, so a change to either one changes
            // the rate sent to the subsystems.
            if (item.PropertyName != nameof(TopLevelSampleTimingModel.Value)
                && item.PropertyName != nameof(TopLevelSampleTimingModel.Units))
            {
                return;
            }

            // For every channel subsystem model that points to this top level sample timing model, we have to propagate the new sample rate.
            UpdateChannelSampleRates(
                item.TargetElement
                    .GetFirstAncestorOfType<DAQmxProcessingElementModel>().Modules
                    .SelectMany(m => m.ChannelSubsystems)
                    .Where(channelSubsystem => channelSubsystem.SampleRateLevel == timingModel.Level),
                timingModel.DesiredRate);
        }

        private static void ExecuteChannelBatchRule(TransactionItem item, IRuleExecuteContext context)
        {
            var channelModel = item.TargetElement as InputChannelModel;
            // Unrooted channels are not yet in the tree, so querying services or ancestors on them
            // is skipped.
            if (channelModel == null || !channelModel.Rooted)
            {
                return;
            }

            if (item.PropertyName != nameof(IChannelModel.Disabled)
                && item.PropertyName != nameof(IChannelModel.Configured)
                && item.PropertyName != nameof(IChannelModel.Available))
            {
                return;
            }

            // Find the sample timing owner of the level, which could contain child timing model
            var channelService = channelModel.QueryService<IChannelService>().First();
            var channelSubsytem = channelService.ChannelSubsystemModel;
            var owner = channelSubsytem.TimingOwner;
            if (owner == null)
            {
                return;
            }

            var timingModel = owner.GetTimingForLevel(channelSubsytem.SampleRateLevel);
            // Only chassis and legacy counter timing depend on which channels are active, so other
            // timing kinds ignore enable and availability changes.
            var isRepeatedSample = timingModel is ChassisSampleTimingModel || timingModel is LegacyCounterTimingModel;
            if (!isRepeatedSample)
            {
                return;
            }

            // If module is not available or all the channels on the module are disabled, the actual sample rate should be invalid
            if (!channelSubsytem.ModuleModel.Available
                || !channelSubsytem.ChannelAdapters.Any(c => c.Configured && !c.Disabled))
            {
                channelSubsytem.ActualSampleRate = SampleRate.Invalid;
            }

            UpdateChannelSampleRates(EnumerableHelper.ToEnumerable(channelSubsytem), owner.GetDesiredSampleRateForLevel(channelSubsytem.SampleRateLevel));
        }

        /// <summary>
        /// Every input adapter gets both rates; the actual rate is read per subsystem at call time,
        /// so earlier invalidations are already visible.
        /// </summary>
        private static void UpdateChannelSampleRates(IEnumerable<ChannelSubsystemModel> channelSubsystemsToUpdate, double desiredRate)
        {
            foreach (var channelSubsystem in channelSubsystemsToUpdate)
            {
                channelSubsystem.InputChannelAdapters
                    .ForEach(channelAdapter => channelAdapter.UpdateSampleRate(desiredRate, channelSubsystem.ActualSampleRate));
            }
        }
    }
}
