/*
 * Three compiler-side node types, one per noise generator source-model node, each derived from
 * BaseAnalysisNode and built from that source node's Target, its parent node and the plugin
 * terminal info. Copies go through CopyNodeInto, which calls the protected copy constructor so
 * that the duplicate keeps its concrete class and its own terminal checks. During type propagation
 * each type first awaits the base pass. It then passes a fixed list of named terminals, one at a
 * time, to SemanticAnalysisTools.TestRecommendedTerminalConnected. Both waveform types check the
 * same ten names, and the Gaussian array type checks eight of them, leaving out B0 and B2.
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
    /// Compile-time node for the uniform-noise waveform source node, and the place where its
    /// terminal checks live.
    /// </summary>
    internal class NoiseGeneratorUniformWaveformNode : BaseAnalysisNode
    {
        /// <summary>
        /// Only the source node's Target reaches the base constructor. This constructor keeps no
        /// reference to the source node itself.
        /// </summary>
        public NoiseGeneratorUniformWaveformNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorUniformWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Used by CopyNodeInto. The class adds no fields, so everything carried into the copy is
        /// handled by the base constructor.
        /// </summary>
        protected NoiseGeneratorUniformWaveformNode(Node parentNode, NoiseGeneratorUniformWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Overridden so that a copied node is still this concrete type, which keeps the terminal
        /// checks in DoTypePropagationAsync working on the copy.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorUniformWaveformNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass is awaited before any check runs, so the checks see the terminals as
            // that pass leaves them.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Ten terminals are checked, with one call each in this order. GetTerminalByName
            // matches each literal exactly, so a renamed terminal must also be renamed here.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"B2"));
        }
    }

    /// <summary>
    /// Compile-time node for the Gaussian-noise array source node. It has the same construction and
    /// copy path as the waveform types but a shorter check list.
    /// </summary>
    internal class NoiseGeneratorGaussianArrayNode : BaseAnalysisNode
    {
        public NoiseGeneratorGaussianArrayNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorGaussianArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorGaussianArrayNode(Node parentNode, NoiseGeneratorGaussianArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returns this type so that a copied array node keeps its eight-terminal check list
            // and does not take on another class's list.
            return new NoiseGeneratorGaussianArrayNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Eight names are checked. They are the waveform types' names without B0 and B2.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"B1"));
        }
    }

    /// <summary>
    /// This class matches NoiseGeneratorUniformWaveformNode apart from the source-model type that
    /// its public constructor accepts.
    /// </summary>
    internal class NoiseGeneratorGaussianWaveformNode : BaseAnalysisNode
    {
        public NoiseGeneratorGaussianWaveformNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorGaussianWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorGaussianWaveformNode(Node parentNode, NoiseGeneratorGaussianWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorGaussianWaveformNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Same ten names in the same order as the uniform waveform node. Keep the two lists in
            // step if the terminal set changes.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(@"B2"));
        }
    }
}
