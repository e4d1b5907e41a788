/*
 * Compiler-side node for a Butterworth lowpass filter call, built from the Target of its
 * source-model node. Copies through CopyNodeInto keep this type. Type propagation awaits the base
 * pass and then tests L0 as required and L1, L3, L4, T0, R0, R4 and B0 as recommended. The
 * IOverloadGroup members give its group string and type name.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class ButterworthLowpassFilterDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The base constructor receives viMethodCall.Target and nothing else from the source-model
        /// node.
        /// </summary>
        public ButterworthLowpassFilterDBLNode(NationalInstruments.Analysis.SourceModel.ButterworthLowpassFilterDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ButterworthLowpassFilterDBLNode(Node parentNode, ButterworthLowpassFilterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Uses the copy constructor so the copy under newParentNode keeps this type.
            return new ButterworthLowpassFilterDBLNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The terminal checks run only after the base type propagation has completed, and only
            // that call gets the cancellation token.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 alone is checked as required.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }

        /// <summary>
        /// This is the same group string as in ButterworthLowpassFilterCDBNode.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Lowpass Filter");

        /// <summary>
        /// The full type name tells this node apart from the other lowpass node in that group.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthLowpassFilterDBLNode).ToString();

        public Node OriginalNode { get; set; }
    }
}
