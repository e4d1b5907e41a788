/*
 * The factory registers the batch rule for ChannelSpecificationDefinition. The rule copies a
 * source channel's filter onto a target analog input channel by calling UpdateFilter.
 */
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class AdcTimingModeBasedFilterInitializeBatchRuleFactory : BatchRuleFactory<AdcTimingModeBasedFilterInitializeBatchRule>
    { }

    internal class AdcTimingModeBasedFilterInitializeBatchRule : FilterInitializeBatchRule
    {
        protected override void InitializeFilterForTargetFromSourceAnalogInputModel(
            Input.AnalogInputModel targetAnalogInputModel,
            Input.AnalogInputModel sourceAnalogInputModel)
        {
            // Copying happens only when the target requires filter synchronization and the
            // source's filter model is an AdcTimingModeBasedFilterModel.
            if (!targetAnalogInputModel.RequiresFilterSynchronization ||
                !(sourceAnalogInputModel.FilterModel is Filtering.AdcTimingModeBasedFilterModel))
                return;
            
            var filter = sourceAnalogInputModel.Filter;
            targetAnalogInputModel.UpdateFilter(filter);
        }
    }
}
