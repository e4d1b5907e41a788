/*
 * Exports a batch rule factory for SampleTimingModelSynchronizationBatchRule against
 * ChannelSpecificationDefinition; the generic base class supplies all its behaviour.
 */
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class SampleTimingModelSynchronizationBatchRuleFactory : BatchRuleFactory<SampleTimingModelSynchronizationBatchRule>
    {
    }
}
