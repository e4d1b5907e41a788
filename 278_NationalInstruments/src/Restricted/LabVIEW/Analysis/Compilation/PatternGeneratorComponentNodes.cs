/*
 * Four compiler-side node types for the ramp pattern generator source nodes, split by samples or
 * by increment and by array or waveform output. Each is built from its source node's Target,
 * parent and terminal info, and each is copied through CopyNodeInto into a new instance of the
 * same class. After awaiting the base type-propagation pass, each passes named terminals to
 * SemanticAnalysisTools.TestRecommendedTerminalConnected. All four check L0, L1, L2, L4, R0 and
 * R4. The by-samples types add T1 and the by-increment types add R1. The by-samples array type
 * adds B1, its waveform type adds B0, B1 and B2, and the by-increment waveform type adds B0 and
 * B2. This gives check counts of 8, 10, 7 and 9.
 */
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Compile-time node for the ramp-by-samples array source node.
    /// </summary>
    internal class PatternGeneratorRampBySamplesArrayNode : BaseAnalysisNode
    {
        /// <summary>
        /// Forwards only viMethodCall.Target to the base. The class keeps nothing else from the
        /// source node.
        /// </summary>
        public PatternGeneratorRampBySamplesArrayNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorRampBySamplesArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor behind CopyNodeInto. With no fields of its own, the class leaves all
        /// copied state to the base constructor.
        /// </summary>
        protected PatternGeneratorRampBySamplesArrayNode(Node parentNode, PatternGeneratorRampBySamplesArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Creating this same type keeps the eight-terminal check list on the copy.
            return new PatternGeneratorRampBySamplesArrayNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs to completion first, and only then are the terminals checked.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The list is the six shared names, plus T1, plus B1, giving eight checks.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"B1"));
        }
    }

    /// <summary>
    /// Compile-time node for the ramp-by-samples waveform source node. It checks the array
    /// variant's names plus B0 and B2.
    /// </summary>
    internal class PatternGeneratorRampBySamplesWaveformNode : BaseAnalysisNode
    {
        public PatternGeneratorRampBySamplesWaveformNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorRampBySamplesWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected PatternGeneratorRampBySamplesWaveformNode(Node parentNode, PatternGeneratorRampBySamplesWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returns this waveform type so that the copy runs the ten-name list and not the array
            // variant's eight.
            return new PatternGeneratorRampBySamplesWaveformNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The list has ten entries: the six shared names, T1, and B0, B1 and B2. Each literal
            // must match a terminal name exactly for the lookup to find it.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"B2"));
        }
    }

    /// <summary>
    /// Compile-time node for the ramp-by-increment array source node. It has the shortest check
    /// list in this group.
    /// </summary>
    internal class PatternGeneratorRampByIncrementArrayNode : BaseAnalysisNode
    {
        public PatternGeneratorRampByIncrementArrayNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorRampByIncrementArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected PatternGeneratorRampByIncrementArrayNode(Node parentNode, PatternGeneratorRampByIncrementArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Keeping the concrete type here keeps the seven-name list on the copied node.
            return new PatternGeneratorRampByIncrementArrayNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // There are seven checks, made up of the six shared names plus R1. This list has no T1
            // and no B-prefixed terminal.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R4"));
        }
    }

    /// <summary>
    /// Compile-time node for the ramp-by-increment waveform source node. It checks the array
    /// variant's names plus B0 and B2, but not B1.
    /// </summary>
    internal class PatternGeneratorRampByIncrementWaveformNode : BaseAnalysisNode
    {
        public PatternGeneratorRampByIncrementWaveformNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorRampByIncrementWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected PatternGeneratorRampByIncrementWaveformNode(Node parentNode, PatternGeneratorRampByIncrementWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returns this type so that a copy keeps the nine-name check list below.
            return new PatternGeneratorRampByIncrementWaveformNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaited first, so a failure or cancellation in the base pass stops the method before
            // any terminal is checked.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Nine checks: the six shared names, R1, B0 and B2. B1 is checked by both by-samples
            // types but not here.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"B2"));
        }
    }
}
