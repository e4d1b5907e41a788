/*
 * Graph node for the source-model MapTableCluster2DDBLNode call, built on BaseAnalysisNode. It is
 * created from that source-model node and copied through CopyNodeInto. During type propagation the
 * base pass runs first, and then the node checks its wiring: L0 and L1 are required, while R0, L4
 * and R4 are only recommended. Through IOverloadGroup it reports a group string, and its own full
 * type name as the sub id.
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
    internal class MapTableCluster2DDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target reaches the base constructor, along with the parent and the
        /// terminal info; nothing else from viMethodCall is kept.
        /// </summary>
        public MapTableCluster2DDBLNode(
            NationalInstruments.Analysis.SourceModel.MapTableCluster2DDBLNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// Used by CopyNodeInto, this constructor hands everything to the base, because the class
        /// declares no copied state of its own.
        /// </summary>
        protected MapTableCluster2DDBLNode(Node parentNode, MapTableCluster2DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Building this concrete type rather than a base instance keeps the terminal checks
            // and the overload identity on the copy.
            return new MapTableCluster2DDBLNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass is awaited before any check, so the checks see the node as that pass
            // leaves it; an exception from the base pass skips them.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // required connection tests
            (GetTerminalByName("L0")).TestRequiredTerminalConnected();
            (GetTerminalByName("L1")).TestRequiredTerminalConnected();
            // recommended connection tests
            (GetTerminalByName("R0")).TestRecommendedTerminalConnected();
            (GetTerminalByName("L4")).TestRecommendedTerminalConnected();
            (GetTerminalByName("R4")).TestRecommendedTerminalConnected();
        }
        #region Overrides of IOverloadGroup
        /// <summary>
        /// The sub id is the full type name,
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapTableCluster2DDBLNode,
        /// which separates this node from any other node that reports the same group string.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Map Table Cluster");
        /// <inheritdoc cref="IOverloadGroup.OverloadGroupSubId"/>
        public string OverloadGroupSubId => typeof(MapTableCluster2DDBLNode).ToString();
        /// <inheritdoc cref="IOverloadGroup.OriginalNode"/>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
