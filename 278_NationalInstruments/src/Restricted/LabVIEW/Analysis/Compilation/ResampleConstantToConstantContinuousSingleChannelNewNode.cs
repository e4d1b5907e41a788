/*
 * Compiles the newer single-channel constant-to-constant continuous resample call into a compiler
 * node derived from BaseAnalysisNode. The source-model call is cast to MethodCall, and its Target,
 * the parent node and the terminal info go to the base constructor. The protected copy constructor
 * serves CopyNodeInto when the graph is duplicated. Type propagation awaits the base pass before
 * checking ten named terminals. The IOverloadGroup members place this node in the same group
 * string as the DBL and 2D DBL resample nodes.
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
    internal class ResampleConstantToConstantContinuousSingleChannelNewNode : BaseAnalysisNode,IOverloadGroup
    {
        //Constructor
        public ResampleConstantToConstantContinuousSingleChannelNewNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuousSingleChannelNewNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(((NationalInstruments.SourceModel.MethodCall)viMethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor, all nodes need one of these
        /// </summary>
        protected ResampleConstantToConstantContinuousSingleChannelNewNode(Node parentNode, ResampleConstantToConstantContinuousSingleChannelNewNode
            nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Building the copy as this class keeps its own validation list and overload identifiers
        /// on the duplicated node.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ResampleConstantToConstantContinuousSingleChannelNewNode(newParentNode, this, copyInfo);
        }
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited first, so every wiring check below happens after it
            // has completed.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Input Validation:
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // After the required L0 check, nine terminals are only recommended. Compared with the
            // DBL node, this list leaves out R1 but keeps T0, R4, B0 and B1.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
        }
        /// <summary>
        /// This group string is shared with the other overload-grouped resample nodes. Only
        /// OverloadGroupSubId differs between them.
        /// </summary>
        public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Resample Constant to Constant Continuous");
        /// <summary>
        /// The namespace-qualified class name keeps this sub-id unique, since the group string is
        /// the same across those resample nodes.
        /// </summary>
        public string OverloadGroupSubId => typeof(ResampleConstantToConstantContinuousSingleChannelNewNode).ToString();
        public Node OriginalNode { get; set; }
    }
}
