using System;
using System.Collections.Generic;
using Antlr.Runtime.Tree;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    // Written new (no file holds this piece of the partial class; the formula model's callers use it): the formula's
    // channels, held as its components, and the analysis of a new formula text.
    public partial class FormulaModel
    {
        private OwnerComponentCollection _components;
        private LockingSourceModelCollection<ProducerSubsystemChannel> _producers;
        private LockingSourceModelCollection<ConsumerSubsystemChannel> _consumers;

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>The formula's producer channel (one, created on the first update).</summary>
        public override IList<ProducerSubsystemChannel> Producers => _producers ?? (_producers =
            new LockingSourceModelCollection<ProducerSubsystemChannel>(new OwnerComponentSubsetCollection<ProducerSubsystemChannel>(this), AcquireModelReadLock));

        /// <summary>The formula's consumer channels: one for each channel its text names.</summary>
        public override IList<ConsumerSubsystemChannel> Consumers => _consumers ?? (_consumers =
            new LockingSourceModelCollection<ConsumerSubsystemChannel>(new OwnerComponentSubsetCollection<ConsumerSubsystemChannel>(this), AcquireModelReadLock));

        /// <summary>
        /// Analyzes <paramref name="formulaText"/> against the system's visible channels: its messages and tree (a message
        /// when a non-empty formula's result is not of the producer's type), with the analysis; the channels the text uses
        /// and the messages go to the error manager.
        /// </summary>
        private Tuple<Tuple<List<ISyntaxDiagnosticMessage>, CommonTree>, FormulaAnalysisService> ParseNewFormulaString(string formulaText, FormulaProducerType formulaProducerType)
        {
            var parser = new FormulaAnalysisService(
                formulaText,
                alias => Host.ActivePefSystemManager().GetDataTypeForVisibleProducerWithPublicName(alias),
                alias => ChannelExistenceChecker(Host, alias));
            var result = parser.DoAnalysis();
            if (result.Item1.Count == 0 && !string.IsNullOrEmpty(formulaText))
            {
                VerifyOutputType(formulaProducerType, parser, result.Item1);
            }
            _usedPublicNamesToIndices = parser.UsedChannels;
            ErrorManager.SetUsedPublicNamesToIndices(_usedPublicNamesToIndices);
            ErrorManager.UpdateFormulaSemanticErrors(result.Item1);
            return Tuple.Create(result, parser);
        }
    }
}
