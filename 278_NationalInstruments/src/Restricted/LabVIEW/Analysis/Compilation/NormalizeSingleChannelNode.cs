/*
 * Graph node for the source-model NormalizeSingleChannelNode call, built on BaseAnalysisNode. It
 * is created from that source-model node and copied through CopyNodeInto. Type propagation awaits
 * the base pass and then checks the wiring: L0 is required, while R0, R1, R2, L4 and R4 are only
 * recommended. Through IOverloadGroup it joins the Normalize group and uses its full type name as
 * the sub id.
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
    internal class NormalizeSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target is handed to the base, together with the parent and the
        /// terminal info; nothing else from the call is stored.
        /// </summary>
        public NormalizeSingleChannelNode(
            NationalInstruments.Analysis.SourceModel.NormalizeSingleChannelNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// Used by CopyNodeInto, this constructor leaves all copying to the base, since the class
        /// declares no copied state.
        /// </summary>
        protected NormalizeSingleChannelNode(Node parentNode, NormalizeSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // A copy of this exact class keeps the same terminal checks and overload identity as
            // the original.
            return new NormalizeSingleChannelNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // These checks follow the base pass and do not run if it throws. The terminal set is
            // the same as in NormalizeMultipleChannelNode.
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
        /// This node shares the Normalize group string with the other four Normalize nodes. Its sub
        /// id,
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NormalizeSingleChannelNode,
        /// tells it apart from them.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Normalize");
        /// <inheritdoc cref="IOverloadGroup.OverloadGroupSubId"/>
        public string OverloadGroupSubId => typeof(NormalizeSingleChannelNode).ToString();
        /// <inheritdoc cref="IOverloadGroup.OriginalNode"/>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
