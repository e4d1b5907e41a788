/*
 * Graph node for the source-model Normalize2DDBLNode call, built on BaseAnalysisNode. It is
 * created from that source-model node and duplicated through CopyNodeInto. Type propagation awaits
 * the base pass and then checks the wiring: L0 is required, while R0, R1, R2, L4 and R4 are only
 * recommended. Through IOverloadGroup it belongs to the Normalize group and uses its full type
 * name as the sub id.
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
    internal class Normalize2DDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The base receives viMethodCall.Target rather than viMethodCall itself, plus the parent
        /// and the terminal info; nothing else from the call is kept.
        /// </summary>
        public Normalize2DDBLNode(
            NationalInstruments.Analysis.SourceModel.Normalize2DDBLNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// CopyNodeInto uses this constructor, which passes everything to the base because the
        /// class adds no copied state.
        /// </summary>
        protected Normalize2DDBLNode(Node parentNode, Normalize2DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returning this concrete type keeps the copy's terminal checks and overload identity
            // the same as the original's.
            return new Normalize2DDBLNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks run only after the base pass completes, and they do not run at all if
            // that pass throws.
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
        /// This group string is shared with Normalize1DDBLNode, NormalizeDBLNode,
        /// NormalizeMultipleChannelNode and NormalizeSingleChannelNode. The sub id,
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.Normalize2DDBLNode, is what
        /// distinguishes this node within the group.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Normalize");
        /// <inheritdoc cref="IOverloadGroup.OverloadGroupSubId"/>
        public string OverloadGroupSubId => typeof(Normalize2DDBLNode).ToString();
        /// <inheritdoc cref="IOverloadGroup.OriginalNode"/>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
