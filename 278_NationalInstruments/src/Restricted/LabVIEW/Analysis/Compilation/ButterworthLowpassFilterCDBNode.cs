/*
 * Compiler-side node for a Butterworth lowpass filter call, built from the Target of its
 * source-model node. CopyNodeInto keeps the concrete type when a graph is copied. Type propagation
 * awaits the base pass and then tests terminal connections, leaving out L2 as the highpass nodes
 * do. The IOverloadGroup members give its group string and type name.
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
    internal class ButterworthLowpassFilterCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target reaches the base; the source-model node is not kept.
        /// </summary>
        public ButterworthLowpassFilterCDBNode(NationalInstruments.Analysis.SourceModel.ButterworthLowpassFilterCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ButterworthLowpassFilterCDBNode(Node parentNode, ButterworthLowpassFilterCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy constructor keeps this concrete type in the copied graph.
            return new ButterworthLowpassFilterCDBNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass is awaited before any terminal is checked.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is required, and the rest are only recommended; L2 is not checked here.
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
        /// This string is shared with ButterworthLowpassFilterDBLNode, so the two lowpass nodes
        /// form one overload group.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Lowpass Filter");

        /// <summary>
        /// The full type name separates this node from the other lowpass node in that group.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthLowpassFilterCDBNode).ToString();

        public Node OriginalNode { get; set; }
    }
}
