/*
 * Graph node for the source-model ScaleMultipleChannelNode call, built on BaseAnalysisNode. It is
 * created from that source-model node and copied through CopyNodeInto. Type propagation awaits the
 * base pass and then checks the wiring. No terminal is required here: L0, R0, R1, R2, L4 and R4
 * are all only recommended. Through IOverloadGroup it joins the Scale group and uses its full type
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
    internal class ScaleMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The base receives viMethodCall.Target, the parent and the terminal info; viMethodCall
        /// itself is not kept.
        /// </summary>
        public ScaleMultipleChannelNode(
            NationalInstruments.Analysis.SourceModel.ScaleMultipleChannelNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// CopyNodeInto uses this constructor, which hands everything to the base because the class
        /// declares no copied state.
        /// </summary>
        protected ScaleMultipleChannelNode(Node parentNode, ScaleMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Building this concrete type keeps the recommended-only checks and the Scale identity
            // on the copy.
            return new ScaleMultipleChannelNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Unlike the Normalize nodes, L0 is only recommended here, so an unwired L0 goes
            // through the recommended test. All checks wait for the base pass and are skipped if
            // it throws.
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
        /// ScaleSingleChannelNode returns this same group string. The sub id,
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ScaleMultipleChannelNode,
        /// separates the two.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Scale");
        /// <inheritdoc cref="IOverloadGroup.OverloadGroupSubId"/>
        public string OverloadGroupSubId => typeof(ScaleMultipleChannelNode).ToString();
        /// <inheritdoc cref="IOverloadGroup.OriginalNode"/>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
