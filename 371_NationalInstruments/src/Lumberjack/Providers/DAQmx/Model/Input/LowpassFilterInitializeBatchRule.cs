using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Code;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// This factory is used to tie up a LowpassFilterModel with a ChannelSpecificationDefinition.
    /// </summary>
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class LowpassFilterInitializeBatchRuleFactory : BatchRuleFactory<LowpassFilterInitializeBatchRule>
    {
    }

    /// <summary>
    /// This rule is used to synchronize updated lowpass filter configuration to all configured analog inputs.
    /// It can be seen as the "target <= source" part of FilterSynchronizeBatchRule.
    /// </summary>
    internal class LowpassFilterInitializeBatchRule : FilterInitializeBatchRule
    {
        /// <summary>
        /// Copies the filter from the source input to the target input; the step is skipped when
        /// the target does not require synchronization or the source filter is not a lowpass
        /// filter.
        /// </summary>
        protected override void InitializeFilterForTargetFromSourceAnalogInputModel(
            AnalogInputModel targetAnalogInputModel, AnalogInputModel sourceAnalogInputModel)
        {
            if (!targetAnalogInputModel.RequiresFilterSynchronization ||
                !(sourceAnalogInputModel.FilterModel is LowpassFilterModel))
            {
                return;
            }

            var sourceFilter = sourceAnalogInputModel.Filter;
            // The filter is replaced first so that the target's FilterModel becomes a
            // LowpassFilterModel before the cast below.
            targetAnalogInputModel.UpdateFilter(sourceFilter, null);

            var sourceFilterModel = (LowpassFilterModel)sourceAnalogInputModel.FilterModel;
            var targetFilterModel = (LowpassFilterModel)targetAnalogInputModel.FilterModel;

            // Cannot perform database query directly on these two objects since they both are in
            // streaming mode state and cannot skip actions. The source model works fine but the
            // target model is not yet configured with an HMI client.
            targetFilterModel.UpdateFilterPropertiesFromAnother(sourceFilterModel);
            // Pending receive-configuration actions are cleared after the copy so that the values
            // just written stay in place.
            targetFilterModel.InvalidatePendingActionsForReceiveConfiguration();
        }
    }
}
