/*
 * Graph node for the source-model NormalizeDBLNode call, built on BaseAnalysisNode. It is created
 * from that source-model node and copied through CopyNodeInto. Type propagation awaits the base
 * pass and then checks the wiring. L0 is required, while L1, T0, R0, R1, R2, L4 and R4 are
 * recommended, which is the widest set among the Normalize nodes here. Through IOverloadGroup it
 * joins the Normalize group, with its full type name as the sub id.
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
    internal class NormalizeDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target goes to the base, together with the parent and the terminal
        /// info; the call object itself is not retained.
        /// </summary>
        public NormalizeDBLNode(
            NationalInstruments.Analysis.SourceModel.NormalizeDBLNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// Used by CopyNodeInto, this constructor relies on the base for all copying, since the
        /// class declares no copied state.
        /// </summary>
        protected NormalizeDBLNode(Node parentNode, NormalizeDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Constructing this exact type keeps the larger set of recommended checks on the copy.
            return new NormalizeDBLNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Unlike the other Normalize nodes, this node also checks L1 and T0, but only as
            // recommended. The base pass must finish first, and if it throws, none of the checks
            // run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // required connection tests
            (GetTerminalByName("L0")).TestRequiredTerminalConnected();
            // recommended connection tests
            (GetTerminalByName("L1")).TestRecommendedTerminalConnected();
            (GetTerminalByName("T0")).TestRecommendedTerminalConnected();
            (GetTerminalByName("R0")).TestRecommendedTerminalConnected();
            (GetTerminalByName("R1")).TestRecommendedTerminalConnected();
            (GetTerminalByName("R2")).TestRecommendedTerminalConnected();
            (GetTerminalByName("L4")).TestRecommendedTerminalConnected();
            (GetTerminalByName("R4")).TestRecommendedTerminalConnected();
        }
        #region Overrides of IOverloadGroup
        /// <summary>
        /// This node shares the group string with the other four Normalize nodes. Its sub id,
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NormalizeDBLNode, separates
        /// it from them.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Normalize");
        /// <inheritdoc cref="IOverloadGroup.OverloadGroupSubId"/>
        public string OverloadGroupSubId => typeof(NormalizeDBLNode).ToString();
        /// <inheritdoc cref="IOverloadGroup.OriginalNode"/>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
