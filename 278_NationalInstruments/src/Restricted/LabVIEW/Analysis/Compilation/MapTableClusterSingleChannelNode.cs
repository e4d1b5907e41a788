/*
 * Compiler node for the single-channel form of Map Table Cluster. It hands the source-model call's
 * Target to BaseAnalysisNode and uses a protected constructor for copies made by CopyNodeInto.
 * Once base type propagation completes, it requires L0 and L1 to be connected and recommends R0,
 * L4 and R4. IOverloadGroup places it in the Map Table Cluster group, keyed by type name.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class MapTableClusterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {

        /// <summary>
        /// Only viMethodCall.Target is passed on; the call object is not kept.
        /// </summary>
        public MapTableClusterSingleChannelNode(NationalInstruments.Analysis.SourceModel.MapTableClusterSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
           : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected MapTableClusterSingleChannelNode(Node parentNode, MapTableClusterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returns a copy of this exact type under newParentNode.
            return new MapTableClusterSingleChannelNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The terminal checks follow the awaited base pass. L0 and L1 must be wired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            // R0, L4 and R4 are recommended rather than required.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }


        #region IOverloadGroup Members
        public string OverloadGroup
        {
            get { return "NI:Analysis:Signal Processing:Map Table Cluster".NotLocalized(); }
        }

        public string OverloadGroupSubId
        {
            // The sub-id is the full type name, unique among the Cluster nodes that share the
            // group string.
            get { return typeof(MapTableClusterSingleChannelNode).ToString(); }
        }

        public Node OriginalNode
        {
            // This property is left unassigned by this class.
            get; set;
        }

        #endregion
    }
}
