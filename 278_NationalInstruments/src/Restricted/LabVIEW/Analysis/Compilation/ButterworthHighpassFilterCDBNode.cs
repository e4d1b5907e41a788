/*
 * Compiler-side node for a Butterworth highpass filter call, built from the Target of its
 * source-model node. CopyNodeInto keeps the concrete type when a graph is copied. Type propagation
 * awaits the base pass and then tests terminal connections. Unlike the bandpass and bandstop
 * nodes, it does not test L2. The IOverloadGroup members give its group string and type name.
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
    internal class ButterworthHighpassFilterCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The base gets only viMethodCall.Target; the source-model node is not stored.
        /// </summary>
        public ButterworthHighpassFilterCDBNode(NationalInstruments.Analysis.SourceModel.ButterworthHighpassFilterCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ButterworthHighpassFilterCDBNode(Node parentNode, ButterworthHighpassFilterCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy constructor is used so the copy keeps this type.
            return new ButterworthHighpassFilterCDBNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass completes before any terminal is checked.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is the only required terminal; L2 is absent from the recommended list that
            // follows.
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
        /// This string is shared with ButterworthHighpassFilterDBLNode, which puts both nodes in
        /// one overload group.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Highpass Filter");

        /// <summary>
        /// The full type name distinguishes this node from the other highpass node in that group.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthHighpassFilterCDBNode).ToString();

        public Node OriginalNode { get; set; }
    }
}
