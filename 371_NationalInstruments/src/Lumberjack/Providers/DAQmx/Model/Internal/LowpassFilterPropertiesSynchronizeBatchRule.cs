using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Code;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Services;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// This rule synchronizes the LowpassFilterModel properties on all analog inputs that require filter
    /// synchronization.
    /// </summary>
    internal sealed class LowpassFilterPropertiesSynchronizeBatchRule : FilterSynchronizeBatchRule
    {
        /// <summary>
        /// Runs for every transaction item but acts only on a change to CutoffFrequency or Order of
        /// a LowpassFilterModel, so edits to other properties never spread.
        /// </summary>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            var newFilterModel = item.TargetElement as LowpassFilterModel;
            if (newFilterModel == null ||
                item.PropertyName != nameof(LowpassFilterModel.CutoffFrequency) &&
                item.PropertyName != nameof(LowpassFilterModel.Order))
            {
                return;
            }

            // This is meant to be done when the user is performing a batch.
            // When a filter is updated during batch synchronization, the filter
            // is updated only when creating the mirror image profiles for each synchronized channel.
            // When updating a filter during channel initialization, the profile is pinned,
            // which means that there is not need to propagate the updates.
            if (IsPartOfChannelInitialization(item))
            {
                return;
            }

            var analogInput = newFilterModel.GetFirstAncestorOfType<AnalogInputModel>();
            // The rule stops when the channel does not require filter synchronization or when
            // there are no other configured analog inputs to update.
            if (!TryGetConfiguredAnalogInputModelsExcludingGiven(analogInput, out var synchronizationCandidates)
                || !analogInput.RequiresFilterSynchronization)
            {
                return;
            }

            // Siblings that already hold an equivalent filter are skipped, so an update made here
            // does not keep producing more updates.
            foreach (var filterSiblingModel in synchronizationCandidates.Select(c => c.FilterModel).OfType<LowpassFilterModel>()
                .Where(f => !newFilterModel.IsEquivalentFilter(f)))
            {
                // Each sibling copies the properties of the changed filter; sibling filters that
                // are not LowpassFilterModel are filtered out by OfType and stay as they are.
                filterSiblingModel.UpdateFilterPropertiesFromAnother(newFilterModel);
            }
        }
    }

    /// <summary>
    /// This factory is used to tie up a LowpassFilterModel with a ChannelSpecificationDefinition.
    /// </summary>
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class LowpassFilterUpdateOnActualSampleRateChangedBatchRuleFactory :
        BatchRuleFactory<LowpassFilterUpdateOnActualSampleRateChangedBatchRule>
    {
    }

    /// <summary>
    /// This batch rule triggers the actual computation to correct the cut-off frequency
    /// for LowpassFilterModel. Since a lowpass filter needs to know the device's final
    /// actual sample rate, it needs to be locked until the ActualSampleRate is updated.
    /// </summary>
    internal class LowpassFilterUpdateOnActualSampleRateChangedBatchRule : LowpassFilterUpdateBatchRule
    {
        /// <summary>
        /// Acts only when ActualSampleRate of a ChannelSubsystemModel changes, because the cutoff
        /// correction needs the rate the device actually acquires at.
        /// </summary>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            var channelSubsystem = item.TargetElement as ChannelSubsystemModel;
            if (channelSubsystem == null || item.PropertyName != nameof(ChannelSubsystemModel.ActualSampleRate))
            {
                return;
            }
            // Every lowpass filter in the subsystem gets the acquired rate, not the requested one.
            GetLowPassFilterModelsInChannelSubsystem(channelSubsystem)
                .ForEach(f => f.OnActualSampleRateChanged(channelSubsystem.ActualSampleRate.AcquiredRate));
        }
    }
}
