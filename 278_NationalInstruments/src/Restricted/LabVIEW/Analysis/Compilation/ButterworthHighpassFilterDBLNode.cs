/*
 * Compiler-side node for a Butterworth highpass filter call, built from the Target of its
 * source-model node. Copies made through CopyNodeInto keep this type. Type propagation awaits the
 * base pass and then checks the same terminals as the other highpass node: L0 as required, and
 * seven others as recommended. The IOverloadGroup members give its group string and type name.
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
    internal class ButterworthHighpassFilterDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Passes only viMethodCall.Target to the base constructor.
        /// </summary>
        public ButterworthHighpassFilterDBLNode(NationalInstruments.Analysis.SourceModel.ButterworthHighpassFilterDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ButterworthHighpassFilterDBLNode(Node parentNode, ButterworthHighpassFilterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Built with the copy constructor so a copied graph keeps this concrete type.
            return new ButterworthHighpassFilterDBLNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass finishes before the terminal checks; only that call receives the
            // cancellation token.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 goes through the required check, and the terminals after it go through the
            // recommended check, with L2 not among them.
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
        /// This is the same group string as in ButterworthHighpassFilterCDBNode.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Highpass Filter");

        /// <summary>
        /// The full type name tells this node apart from the other highpass node in that group.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthHighpassFilterDBLNode).ToString();

        public Node OriginalNode { get; set; }
    }
}
