using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Factory to create the <see cref="FilterTypeSynchronizeBatchRule"/> for a NI-DAQmx channel
    /// </summary>
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class FilterTypeSynchronizeBatchRuleFactory : BatchRuleFactory<FilterTypeSynchronizeBatchRule>
    {
    }
}
