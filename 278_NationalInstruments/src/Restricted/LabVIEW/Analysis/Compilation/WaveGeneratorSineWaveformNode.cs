/*
 * Represents a source-model call as a compile-time dataflow node with no overload-group
 * membership. The public constructor passes the call's Target to the base, and CopyNodeInto clones
 * the node as this type through the protected copy constructor. DoTypePropagationAsync awaits the
 * base propagation and then checks twelve named terminals, all of them recommended. The list
 * matches the array variant in this document, with B2 added.
 */
using ClrDfir = NationalInstruments.Dfir;
using ClrSemantics = NationalInstruments.Compiler.SemanticAnalysis;
using ClrPlugin = NationalInstruments.Dfir.Plugin;
using ClrCompilerProject = NationalInstruments.Compiler;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    
    ///<summary>
    /// Internal compile time only node emitted by the vi compilation system.
    ///</summary>
    internal class WaveGeneratorSineWaveformNode : BaseAnalysisNode
    {
        /// <summary>
        /// Forwards the call's Target, the parent and the terminal info to the base; nothing else
        /// from viMethodCall is stored.
        /// </summary>
        public WaveGeneratorSineWaveformNode(NationalInstruments.Analysis.SourceModel.WaveGeneratorSineWaveformNode viMethodCall, ClrDfir.Node parentNode, ClrPlugin.PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }


        /// <summary>
        /// Reached only through CopyNodeInto; any copied state comes from the base copy
        /// constructor, since this class holds none of its own.
        /// </summary>
        protected WaveGeneratorSineWaveformNode(ClrDfir.Node parentNode, WaveGeneratorSineWaveformNode nodeToCopy, ClrDfir.NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }


        protected override ClrDfir.Node CopyNodeInto(ClrDfir.Node newParentNode, ClrDfir.NodeCopyInfo copyInfo)
        {
            // A clone of this concrete type runs this class's twelve terminal checks rather than a
            // base version of them.
            return new WaveGeneratorSineWaveformNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(ClrDfir.Node node, ClrSemantics.ITypePropagationAccessor typePropagationAccessor, ClrCompilerProject.CompileCancellationToken cancellationToken)
        {
            // The checks below follow base propagation and do not run if it throws; the
            // cancellation token is observed only by the base call.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Every terminal here gets only the recommended check, including L0, so an unwired
            // terminal never triggers the required check on this node.
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L0"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T1"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R2"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
            // B2 is the one terminal checked here but not on the array variant, which brings this
            // list to twelve terminals against that node's eleven.
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
        }

    }
}
