/*
 * Wraps a source-model call as a compile-time dataflow node that also belongs to an overload
 * group. The public constructor builds the node from the call's Target, and CopyNodeInto clones it
 * through the protected copy constructor. DoTypePropagationAsync runs the base propagation first
 * and then checks which terminals are connected. The node also reports a fixed group name and a
 * sub-id unique to its type, which tells it apart from other members of the same group.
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
    internal class ResampleRationalMultipleChannelCDBNode : BaseAnalysisNode, ClrDfir.IOverloadGroup
    {
        /// <summary>
        /// Only the call's Target reaches the base constructor; nothing else from viMethodCall is
        /// kept, and OriginalNode is left null.
        /// </summary>
        public ResampleRationalMultipleChannelCDBNode(NationalInstruments.Analysis.SourceModel.ResampleRationalMultipleChannelCDBNode viMethodCall, ClrDfir.Node parentNode, ClrPlugin.PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }


        /// <summary>
        /// Called only from CopyNodeInto; this class copies no state of its own beyond what the
        /// base copy constructor handles.
        /// </summary>
        protected ResampleRationalMultipleChannelCDBNode(ClrDfir.Node parentNode, ResampleRationalMultipleChannelCDBNode nodeToCopy, ClrDfir.NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }


        protected override ClrDfir.Node CopyNodeInto(ClrDfir.Node newParentNode, ClrDfir.NodeCopyInfo copyInfo)
        {
            // Building this concrete type keeps the copy's own terminal checks and overload
            // identity, but the copy's OriginalNode starts null again.
            return new ResampleRationalMultipleChannelCDBNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(ClrDfir.Node node, ClrSemantics.ITypePropagationAccessor typePropagationAccessor, ClrCompilerProject.CompileCancellationToken cancellationToken)
        {
            // The connection checks run only after base propagation completes, and none of them
            // run if the base call throws; the cancellation token is observed only by the base
            // call.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is the only terminal here given the required check; the eight terminals below all
            // get the recommended check.
            ClrSemantics.SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
        }

        /// <summary>The name of the overload group this node belongs to.</summary>
        public string OverloadGroup
        {
            // Every instance returns the same fixed string, and no other class in this document
            // uses this group name.
            get { return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Resample Rational"); }
        }

        /// <summary>The identifier of this node within its overload group.</summary>
        public string OverloadGroupSubId
        {
            // typeof(...).ToString() gives the namespace-qualified type name, so renaming or
            // moving the class changes the id; because typeof is used rather than GetType(), a
            // subclass would still report this class's name.
            get { return typeof(ResampleRationalMultipleChannelCDBNode).ToString(); }
        }

        /// <summary>
        /// Neither constructor assigns it, so it stays null, on originals and copies alike, until a
        /// caller sets it.
        /// </summary>
        public ClrDfir.Node OriginalNode { get; set; }
    }
}
