/*
 * Compiles the 2D DBL variant of the constant-to-constant continuous resample call into a
 * BaseAnalysisNode. It is built from the source-model call's Target, parent node and terminal
 * info. A protected copy constructor lets CopyNodeInto reproduce it under another parent. Type
 * propagation first awaits the base pass and then tests wiring on eleven named terminals. Through
 * IOverloadGroup it reports a group string that other resample nodes in this document also use,
 * and its own class name as the sub-id.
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
    internal class ResampleConstantToConstantContinuous2DDBLNode : BaseAnalysisNode,IOverloadGroup
    {
        //Constructor
        public ResampleConstantToConstantContinuous2DDBLNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuous2DDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(((NationalInstruments.SourceModel.MethodCall)viMethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor, all nodes need one of these
        /// </summary>
        protected ResampleConstantToConstantContinuous2DDBLNode(Node parentNode, ResampleConstantToConstantContinuous2DDBLNode
            nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copying must return this concrete class so that the copied node still runs the same
        /// DoTypePropagationAsync override and reports the same overload identifiers.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ResampleConstantToConstantContinuous2DDBLNode(newParentNode, this, copyInfo);
        }
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The node and accessor arguments are used only by the base call. The checks below
            // work from this node's own terminals, looked up by name once the base pass has
            // finished.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Input Validation:
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // After the single required check on L0, each of the ten remaining terminals, from L1
            // through B1, is only recommended. This is the same set that the DBL variant checks.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
        }
        /// <summary>
        /// The same NotLocalized group string appears on the DBL and SingleChannelNew nodes, so the
        /// group string alone cannot tell them apart.
        /// </summary>
        public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Resample Constant to Constant Continuous");
        /// <summary>
        /// The full type name separates this node from the others that share the group string.
        /// </summary>
        public string OverloadGroupSubId => typeof(ResampleConstantToConstantContinuous2DDBLNode).ToString();
        public Node OriginalNode { get; set; }
    }
}
