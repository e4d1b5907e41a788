using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted;
using NationalInstruments.Analysis.SourceModel;
using TerminalInfo = NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Represents the n-Periodic sinc Array instance node.
    /// </summary>
    internal class PatternGeneratorPeriodicSincArrayNode : BaseAnalysisNode
    {
        /// <summary>
        /// Creates a new node.
        /// </summary>
        /// <param name="viMethodCall">The node in source model corresponding to this node.</param>
        /// <param name="parentNode">The parent node in which this node resides.</param>
        /// <param name="terminalInfo">Contains information about the terminals of this node.</param>
        public PatternGeneratorPeriodicSincArrayNode(
            NationalInstruments.Analysis.SourceModel.PatternGeneratorPeriodicSincArrayNode viMethodCall,
            Node parentNode,
            TerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// A copy constructor used only as part of the node copy process.
        /// </summary>
        /// <param name="parentNode">The parent node in which the copy of this node should reside.</param>
        /// <param name="nodeToCopy">The node to be copied.</param>
        /// <param name="nodeCopyInfo">Contains information about which elements of the diagram are to be copied.</param>
        protected PatternGeneratorPeriodicSincArrayNode(Node parentNode, PatternGeneratorPeriodicSincArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a copy of the current node.
        /// </summary>
        /// <param name="newParentNode">The parent node in which the copy of this node should reside.</param>
        /// <param name="copyInfo">Contains information about which elements of the diagram are to be copied.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returning this concrete type keeps the copied node's terminal checks identical to
            // the original's.
            return new PatternGeneratorPeriodicSincArrayNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base type propagation must finish before the connection tests, because they read
            // terminals that the base pass sets up.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // All checks are recommended only: an unwired terminal warns but does not stop
            // compilation. The order of the calls decides only the order of the warnings, not
            // their result.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
            // This node has no B2 check, unlike the sinc waveform node; adding one would raise a
            // new warning on existing diagrams that leave it unwired.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        }
    }
}
