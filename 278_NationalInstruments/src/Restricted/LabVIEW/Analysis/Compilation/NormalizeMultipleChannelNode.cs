/*
 * Graph node for the source-model NormalizeMultipleChannelNode call, built on BaseAnalysisNode. It
 * is created from that source-model node and copied through CopyNodeInto. Type propagation awaits
 * the base pass and then checks the wiring: L0 is required, while R0, R1, R2, L4 and R4 are only
 * recommended. Through IOverloadGroup it joins the Normalize group, with its full type name as the
 * sub id.
 */
using NationalInstruments;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class NormalizeMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The base receives only viMethodCall.Target, plus the parent and the terminal info; the
        /// rest of viMethodCall is dropped.
        /// </summary>
        public NormalizeMultipleChannelNode(
            NationalInstruments.Analysis.SourceModel.NormalizeMultipleChannelNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// CopyNodeInto calls this constructor, and it defers to the base because this class adds
        /// no copied state.
        /// </summary>
        protected NormalizeMultipleChannelNode(Node parentNode, NormalizeMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returning this concrete type preserves the terminal checks and the overload identity
            // on the copy.
            return new NormalizeMultipleChannelNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The wiring checks run after base propagation completes and are skipped if that pass
            // throws. Their terminal set matches Normalize1DDBLNode and Normalize2DDBLNode.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // required connection tests
            (GetTerminalByName("L0")).TestRequiredTerminalConnected();
            // recommended connection tests
            (GetTerminalByName("R0")).TestRecommendedTerminalConnected();
            (GetTerminalByName("R1")).TestRecommendedTerminalConnected();
            (GetTerminalByName("R2")).TestRecommendedTerminalConnected();
            (GetTerminalByName("L4")).TestRecommendedTerminalConnected();
            (GetTerminalByName("R4")).TestRecommendedTerminalConnected();
        }
        #region Overrides of IOverloadGroup
        /// <summary>
        /// This group string is shared by all five Normalize nodes. The sub id,
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NormalizeMultipleChannelNode,
        /// is what picks this one out.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Normalize");
        /// <inheritdoc cref="IOverloadGroup.OverloadGroupSubId"/>
        public string OverloadGroupSubId => typeof(NormalizeMultipleChannelNode).ToString();
        /// <inheritdoc cref="IOverloadGroup.OriginalNode"/>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
