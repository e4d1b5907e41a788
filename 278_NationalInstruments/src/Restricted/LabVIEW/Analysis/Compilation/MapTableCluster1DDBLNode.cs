/*
 * Compiler node for the 1D DBL form of Map Table Cluster. It is constructed from a source-model
 * call's Target and copied through a protected constructor. In type propagation it runs the base
 * step and then tests terminal wiring. Unlike the Arrays nodes, only L0 and L1 are required and
 * there is no L2 check. Its overload group is Map Table Cluster, and its type name serves as
 * sub-id.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class MapTableCluster1DDBLNode : BaseAnalysisNode, IOverloadGroup
    {

        /// <summary>
        /// The base gets viMethodCall.Target; the call object is not stored.
        /// </summary>
        public MapTableCluster1DDBLNode(NationalInstruments.Analysis.SourceModel.MapTableCluster1DDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
           : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected MapTableCluster1DDBLNode(Node parentNode, MapTableCluster1DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Keeps the concrete Cluster 1D type when the node is duplicated.
            return new MapTableCluster1DDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Only two terminals are required here. R0, L4 and R4 below are recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }


        #region IOverloadGroup Members
        public string OverloadGroup
        {
            // This string is shared by the Map Table Cluster nodes and differs from the Arrays
            // group string.
            get { return "NI:Analysis:Signal Processing:Map Table Cluster".NotLocalized(); }
        }

        public string OverloadGroupSubId
        {
            // The full type name separates this node from the other Cluster nodes in the same
            // group.
            get { return typeof(MapTableCluster1DDBLNode).ToString(); }
        }

        public Node OriginalNode
        {
            // This class does not set the property.
            get; set;
        }

        #endregion
    }
}
