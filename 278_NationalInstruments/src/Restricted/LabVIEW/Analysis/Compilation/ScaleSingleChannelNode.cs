/*
 * Graph node for the source-model ScaleSingleChannelNode call, built on BaseAnalysisNode. It is
 * created from that source-model node and copied through CopyNodeInto. Type propagation awaits the
 * base pass and then checks the wiring. Every checked terminal is only recommended: L0, R0, R1,
 * R2, L4 and R4. Through IOverloadGroup it joins the Scale group and uses its full type name as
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
    internal class ScaleSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target goes to the base, along with the parent and the terminal info;
        /// the rest of the call is not kept.
        /// </summary>
        public ScaleSingleChannelNode(
            NationalInstruments.Analysis.SourceModel.ScaleSingleChannelNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// Used by CopyNodeInto, this constructor relies on the base for copying, since the class
        /// adds no copied state.
        /// </summary>
        protected ScaleSingleChannelNode(Node parentNode, ScaleSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returning this exact type keeps the copy's checks and Scale identity the same as the
            // original's.
            return new ScaleSingleChannelNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // As in ScaleMultipleChannelNode, even L0 is only recommended here. The checks run
            // after the base pass and do not run if it throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // recommended connection tests
            (GetTerminalByName("L0")).TestRecommendedTerminalConnected();
            (GetTerminalByName("R0")).TestRecommendedTerminalConnected();
            (GetTerminalByName("R1")).TestRecommendedTerminalConnected();
            (GetTerminalByName("R2")).TestRecommendedTerminalConnected();
            (GetTerminalByName("L4")).TestRecommendedTerminalConnected();
            (GetTerminalByName("R4")).TestRecommendedTerminalConnected();
        }
        #region Overrides of IOverloadGroup
        /// <summary>
        /// This group string is shared with ScaleMultipleChannelNode. The sub id,
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ScaleSingleChannelNode,
        /// distinguishes this node within the group.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Scale");
        /// <inheritdoc cref="IOverloadGroup.OverloadGroupSubId"/>
        public string OverloadGroupSubId => typeof(ScaleSingleChannelNode).ToString();
        /// <inheritdoc cref="IOverloadGroup.OriginalNode"/>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
