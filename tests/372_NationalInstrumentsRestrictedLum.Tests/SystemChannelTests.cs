/*
 * Builds a composition host with the system manager, creates a mean-block statistics model and
 * registers it as a channel provider. It then checks a formula against the manager's visible
 * producers. It also checks the mean producer's error code against a second statistics channel
 * used as its source. The formula resolves names through the same host, so the producer must be
 * registered before the analysis to be found.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.DataTypes;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics;
using Xunit;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Tests
{
    /// <summary>
    /// Calculated channels over the system's channels as the host joins them: a statistics model added to the system
    /// manager, a formula checked against the system's visible producers, a block calculation checked against its source.
    /// </summary>
    public class SystemChannelTests
    {
        [Fact]
        public void FormulaChannelsAndBlockSizesAreCheckedAgainstTheSystem()
        {
            var host = CompositionHost.InitializeNew(new System.ComponentModel.Composition.Hosting.TypeCatalog(typeof(CompositionHost), typeof(PefSystemManager)));
            var statistics = (StatisticsModel)new StatisticsModelType { Host = host }.CreateProcessingElementModel(nameof(StatisticsType.MeanBlock));
            host.ActivePefSystemManager().AddChannelProvider(statistics);
            // The model exposes exactly one producer, a MeanBlockProducerModel.
            var mean = Assert.IsType<MeanBlockProducerModel>(Assert.Single(statistics.Producers));
            Assert.Equal("Mean", mean.FullName);

            var messages = new FormulaAnalysisService(
                "'Mean' * 2 + 'Speed'",
                alias => host.ActivePefSystemManager().GetDataTypeForVisibleProducerWithPublicName(alias),
                alias => FormulaModel.ChannelExistenceChecker(host, alias)).DoAnalysis().Item1;
            // Only 'Speed' is unknown. 'Mean' resolves through the system manager, so there is a
            // single UnknownConsumerSource.
            Assert.Equal(new[] { CustomErrorCodes.UnknownConsumerSource }, messages.Select(m => m.ErrorCode));

            var source = StatisticsModelType.CreateChannel(new global::NationalInstruments.SourceModel.ElementCreateInfo(host), StatisticsType.RmsBlock);
            // The code follows the source's rate: a rate of 4 gives None.
            source.SampleRate = SampleRate.WithSameRate(4);
            Assert.Equal(StatisticsErrorCode.None, mean.DetermineProducerErrorCode(source));
            // With the rate lowered to 0.5, the same producer reports SampleRateBlockSizeMismatch.
            source.SampleRate = SampleRate.WithSameRate(0.5);
            Assert.Equal(StatisticsErrorCode.SampleRateBlockSizeMismatch, mean.DetermineProducerErrorCode(source));
            // 2 * 24 * 60 * 60 is 172,800 seconds. With the rate still at 0.5, the code becomes
            // BlockSizeTooLarge rather than the mismatch.
            mean.ActualBlockSizeInSeconds = 2 * 24 * 60 * 60;
            Assert.Equal(StatisticsErrorCode.BlockSizeTooLarge, mean.DetermineProducerErrorCode(source));
        }
    }
}
