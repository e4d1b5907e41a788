/*
 * Compiler-side node for the array form of a Butterworth bandstop filter call, built from the
 * Target of its source-model node. CopyNodeInto and the protected copy constructor make copies
 * that keep this type. Type propagation awaits the base pass and then tests the same terminal set
 * as the bandpass node. The IOverloadGroup members give its group string and type name.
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
    internal class ButterworthBandstopFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The base receives only viMethodCall.Target; nothing else from the source-model node is
        /// kept.
        /// </summary>
        public ButterworthBandstopFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.ButterworthBandstopFilterCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ButterworthBandstopFilterCDBArrayNode(Node parentNode, ButterworthBandstopFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Goes through the copy constructor so the copy under newParentNode is still this
            // concrete type.
            return new ButterworthBandstopFilterCDBArrayNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass finishes before any terminal is tested; the cancellation token is
            // passed only to that call.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is the only terminal checked as required; the rest are only recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }

        /// <summary>
        /// This group string is the same as the one used by ButterworthBandstopFilterCDBNode, so
        /// both nodes share one overload group.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Bandstop Filter");

        /// <summary>
        /// The full type name is what separates this array node from the other bandstop node in
        /// that shared group.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthBandstopFilterCDBArrayNode).ToString();

        public Node OriginalNode { get; set; }
    }
}
