/*
 * Compiles the single-channel constant-to-constant continuous resample call into a
 * BaseAnalysisNode. The public constructor casts the source-model call to MethodCall and forwards
 * its Target, the parent and the terminal info to the base class. CopyNodeInto rebuilds the node
 * under a new parent through the protected copy constructor. Type propagation awaits the base step
 * and then checks the wiring of twelve terminals. Without IOverloadGroup, this node exposes no
 * group string or sub-id.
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
    internal class ResampleConstantToConstantContinuousSingleChannelNode : BaseAnalysisNode
    {
        //Constructor
        public ResampleConstantToConstantContinuousSingleChannelNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuousSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(((NationalInstruments.SourceModel.MethodCall)viMethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor, all nodes need one of these
        /// </summary>
        protected ResampleConstantToConstantContinuousSingleChannelNode(Node parentNode, ResampleConstantToConstantContinuousSingleChannelNode
            nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// The copy has to be this class, otherwise the duplicated node would not run this node's
        /// twelve-terminal check.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ResampleConstantToConstantContinuousSingleChannelNode(newParentNode, this, copyInfo);
        }
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Wiring is tested only after the awaited base propagation completes, and the check
            // list reads the node's own terminals by name.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Input Validation:
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // L0 is the only required terminal. The eleven recommended checks here are the same
            // set as the multiple-channel node's, including R2 and B2 but not B1.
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
