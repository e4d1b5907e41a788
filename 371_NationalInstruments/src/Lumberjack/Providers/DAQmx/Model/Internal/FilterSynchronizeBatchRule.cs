using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Base of the rules that spread a filter change of one analog input to the other configured analog inputs
    /// of its module.
    /// </summary>
    internal abstract class FilterSynchronizeBatchRule : BatchRule
    {
        /// <summary>
        /// Gets whether the change was made by a filter initialize rule while a channel was being added.
        /// </summary>
        protected static bool IsPartOfChannelInitialization(TransactionItem item) => item.InitiatingRule is FilterInitializeBatchRule;

        /// <summary>
        /// Gets the configured analog inputs of the module of the given one, the given one left out.
        /// </summary>
        protected static bool TryGetConfiguredAnalogInputModelsExcludingGiven(
            AnalogInputModel analogInput,
            out IEnumerable<AnalogInputModel> models)
        {
            var module = analogInput?.GetFirstAncestorOfType<DAQmxModuleModel>();
            models = module == null
                ? Enumerable.Empty<AnalogInputModel>()
                : module.InputChannelAdapters
                    .Where(ca => ca.Configured)
                    .Select(ca => ca.InputChannelModel.InputModel)
                    .OfType<AnalogInputModel>()
                    .Where(a => a != analogInput)
                    .ToList();
            return models.Any();
        }
    }

    /// <summary>
    /// Base of the rules that update the lowpass filters of a channel subsystem.
    /// </summary>
    internal abstract class LowpassFilterUpdateBatchRule : BatchRule
    {
        protected static List<LowpassFilterModel> GetLowPassFilterModelsInChannelSubsystem(ChannelSubsystemModel channelSubsystem)
        {
            return channelSubsystem.InputChannelAdapters
                .Select(ca => ca.InputChannelModel.InputModel)
                .OfType<AnalogFilteredInputModel>()
                .Select(a => a.FilterModel)
                .OfType<LowpassFilterModel>()
                .ToList();
        }
    }
}
