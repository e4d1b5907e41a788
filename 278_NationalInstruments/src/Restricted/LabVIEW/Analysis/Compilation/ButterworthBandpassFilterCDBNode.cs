/*
 * Compiler-side node for a Butterworth bandpass filter call, built from the Target of its
 * source-model node. Copies go through CopyNodeInto so they keep this type. Type propagation runs
 * the base pass and then checks terminal connections. The IOverloadGroup members give its group
 * string and type name.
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
    internal class ButterworthBandpassFilterCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target reaches the base constructor; the source-model object itself is
        /// not stored here.
        /// </summary>
        public ButterworthBandpassFilterCDBNode(NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ButterworthBandpassFilterCDBNode(Node parentNode, ButterworthBandpassFilterCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Builds the copy with the protected copy constructor, so a copied graph still holds this
        /// concrete type and not a plain base node.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ButterworthBandpassFilterCDBNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 alone goes through the required-connection check; every terminal after it uses
            // the recommended check.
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
        /// Marked as not localized, so this group key is the same string in every language.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Bandpass Filter");

        /// <summary>
        /// Type.ToString yields the full type name, which tells this node apart from other members
        /// of the same group.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthBandpassFilterCDBNode).ToString();

        public Node OriginalNode { get; set; }
    }
}
