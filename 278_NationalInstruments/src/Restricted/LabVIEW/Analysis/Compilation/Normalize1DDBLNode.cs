/*
 * Graph node for the source-model Normalize1DDBLNode call, built on BaseAnalysisNode. It is
 * created from that source-model node and copied through CopyNodeInto. Type propagation runs the
 * base pass first and then checks the wiring: L0 is required, while R0, R1, R2, L4 and R4 are only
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
    internal class Normalize1DDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target is passed to the base, together with the parent and the
        /// terminal info; the rest of viMethodCall is not stored.
        /// </summary>
        public Normalize1DDBLNode(
            NationalInstruments.Analysis.SourceModel.Normalize1DDBLNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// Used by CopyNodeInto, this constructor defers entirely to the base, since this class
        /// declares no copied state.
        /// </summary>
        protected Normalize1DDBLNode(Node parentNode, Normalize1DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // A new instance of this exact class is returned so that the copy keeps these terminal
            // checks and this overload identity.
            return new Normalize1DDBLNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaiting the base first means the checks run on the result of base propagation; if
            // that pass throws, no terminal is checked.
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
        /// Normalize2DDBLNode, NormalizeDBLNode, NormalizeMultipleChannelNode and
        /// NormalizeSingleChannelNode return this same group string. Only the sub id tells them
        /// apart; here it is
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.Normalize1DDBLNode.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Normalize");
        /// <inheritdoc cref="IOverloadGroup.OverloadGroupSubId"/>
        public string OverloadGroupSubId => typeof(Normalize1DDBLNode).ToString();
        /// <inheritdoc cref="IOverloadGroup.OriginalNode"/>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
