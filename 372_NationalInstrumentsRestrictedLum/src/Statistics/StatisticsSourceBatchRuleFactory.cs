using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    // Written new (no file registers the source rule; its rename rule's factory beside it is the form): the source rule
    // runs in the channel specification's transactions.
    [ExportBatchRuleFactory(typeof(NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationDefinition))]
    public sealed class StatisticsSourceBatchRuleFactory : BatchRuleFactory<StatisticsSourceBatchRule>
    {
    }
}
