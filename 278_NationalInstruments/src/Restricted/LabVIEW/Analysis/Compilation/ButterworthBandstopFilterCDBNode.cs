/*
 * Compiler-side node for a Butterworth bandstop filter call, built from the Target of its
 * source-model node. Copies made through CopyNodeInto keep this type. Type propagation awaits the
 * base pass, then tests L0 as required and eight more terminals as recommended. The IOverloadGroup
 * members give its group string and type name.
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
    internal class ButterworthBandstopFilterCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target is handed to the base constructor; the source-model object is
        /// not kept.
        /// </summary>
        public ButterworthBandstopFilterCDBNode(NationalInstruments.Analysis.SourceModel.ButterworthBandstopFilterCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ButterworthBandstopFilterCDBNode(Node parentNode, ButterworthBandstopFilterCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Uses the copy constructor so a copied graph keeps this concrete type.
            return new ButterworthBandstopFilterCDBNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Terminal checks run only after the base type propagation has completed; the token is
            // passed to the base call alone.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 uses the required check, and every terminal after it uses the recommended check.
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
        /// This string matches the one in ButterworthBandstopFilterCDBArrayNode, so the two nodes
        /// belong to the same overload group.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Bandstop Filter");

        /// <summary>
        /// The full type name is what separates this node from the array variant within that group.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthBandstopFilterCDBNode).ToString();

        public Node OriginalNode { get; set; }
    }
}
