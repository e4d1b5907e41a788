/*
 * Builds a compile-time dataflow node from a source-model call and places it in an overload group
 * that it shares with three other classes here. The public constructor uses only the call's
 * Target, and CopyNodeInto produces clones of this exact type through the protected copy
 * constructor. DoTypePropagationAsync awaits base propagation, then checks ten named terminals,
 * treating one of them as required. The sub-id comes from this type's name, which keeps it apart
 * from the other members of the group.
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
    internal class ResampleVariableToConstantNArraysOfPairsNode : BaseAnalysisNode, ClrDfir.IOverloadGroup
    {
        /// <summary>
        /// Passes just viMethodCall.Target, the parent and the terminal info to the base; nothing
        /// else is stored, and OriginalNode starts null.
        /// </summary>
        public ResampleVariableToConstantNArraysOfPairsNode(NationalInstruments.Analysis.SourceModel.ResampleVariableToConstantNArraysOfPairsNode viMethodCall, ClrDfir.Node parentNode, ClrPlugin.PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }


        /// <summary>
        /// Used only by CopyNodeInto; any state copied comes from the base copy constructor, since
        /// this class adds none.
        /// </summary>
        protected ResampleVariableToConstantNArraysOfPairsNode(ClrDfir.Node parentNode, ResampleVariableToConstantNArraysOfPairsNode nodeToCopy, ClrDfir.NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }


        protected override ClrDfir.Node CopyNodeInto(ClrDfir.Node newParentNode, ClrDfir.NodeCopyInfo copyInfo)
        {
            // Returning this concrete type preserves the clone's checks and its sub-id; the
            // clone's OriginalNode does not inherit the source's value.
            return new ResampleVariableToConstantNArraysOfPairsNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(ClrDfir.Node node, ClrSemantics.ITypePropagationAccessor typePropagationAccessor, ClrCompilerProject.CompileCancellationToken cancellationToken)
        {
            // The checks below wait until base propagation finishes and are skipped if it throws;
            // the cancellation token reaches only the base call.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // This check list matches the one used by the other three members of the same group: a
            // required check on L0, then nine recommended ones.
            ClrSemantics.SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R1"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T2"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            ClrSemantics.SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
        }

        /// <summary>The name of the overload group this node belongs to.</summary>
        public string OverloadGroup
        {
            // Same string as three sibling classes, so these nodes share one group; only
            // OverloadGroupSubId tells them apart.
            get { return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Resample Variable to Constant"); }
        }

        /// <summary>The identifier of this node within its overload group.</summary>
        public string OverloadGroupSubId
        {
            // Built with typeof, so it is this class's namespace-qualified name even when called
            // on a subclass, and it changes if the class is renamed or moved.
            get { return typeof(ResampleVariableToConstantNArraysOfPairsNode).ToString(); }
        }

        /// <summary>
        /// Neither constructor sets this, so it is null on new and copied nodes until assigned.
        /// </summary>
        public ClrDfir.Node OriginalNode { get; set; }
    }
}
