/*
 * Compiles the multiple-channel constant-to-constant continuous resample call into a
 * BaseAnalysisNode. The public constructor reads the Target of the source-model call and forwards
 * it, with the parent node and terminal info, to the base class. CopyNodeInto rebuilds the node
 * under a new parent through the protected copy constructor. Type propagation awaits the base pass
 * and then checks twelve named terminals. The class does not implement IOverloadGroup, so it has
 * no group string or sub-id.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class ResampleConstantToConstantContinuousMultipleChannelNode : BaseAnalysisNode
    {
        //Constructor
        public ResampleConstantToConstantContinuousMultipleChannelNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuousMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(((NationalInstruments.SourceModel.MethodCall)viMethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor, all nodes need one of these
        /// </summary>
        protected ResampleConstantToConstantContinuousMultipleChannelNode(Node parentNode, ResampleConstantToConstantContinuousMultipleChannelNode
            nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// The copy must be this class so that its twelve-terminal check survives graph copies. A
        /// base-typed copy would lose this override.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ResampleConstantToConstantContinuousMultipleChannelNode(newParentNode, this, copyInfo);
        }
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The terminal checks run only after the awaited base propagation returns. The node
            // and accessor arguments are handed to the base call and not used again.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Input Validation:
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // Only L0 above is required; the eleven checks from L1 to B2 are recommended. Unlike
            // the overload-grouped resample nodes, this list includes R2 and B2 and leaves out B1.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
    }
}
