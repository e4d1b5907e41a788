using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Keeps each chassis's sample timing of a level at the value and units of the top-level sample timing
    /// of that level: a change of the top-level rate is copied to the chassis timing owners.
    /// </summary>
    internal sealed class SampleTimingModelSynchronizationBatchRule : BatchRule
    {
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            var topLevelTiming = item.TargetElement as TopLevelSampleTimingModel;
            if (topLevelTiming == null
                || (item.PropertyName != BaseSampleTimingModel.ValueName && item.PropertyName != BaseSampleTimingModel.UnitsName))
            {
                return;
            }

            var processingElementModel = topLevelTiming.GetFirstAncestorOfType<DAQmxProcessingElementModel>();
            if (processingElementModel == null)
            {
                return;
            }

            foreach (var chassis in processingElementModel.ChassisModelProxyCollection)
            {
                var chassisTiming = chassis.ChassisTimingOwner?.GetTimingForLevel(topLevelTiming.Level) as BaseSampleTimingModel;
                chassisTiming?.CopyValueAndUnitsFrom(topLevelTiming);
            }
        }
    }
}
