/*
 * Compiler node for the multiple-channel form of Map Table Cluster. It is built from the Target of
 * a source-model call and recreated under a new parent through CopyNodeInto. Type propagation
 * awaits the base implementation and then checks wiring: L0 and L1 are required, while R0, L4 and
 * R4 are recommended. IOverloadGroup reports the Cluster group string and this type's name.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class MapTableClusterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {

        /// <summary>
        /// The base constructor receives the call's Target; this node holds no extra fields.
        /// </summary>
        public MapTableClusterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.MapTableClusterMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
           : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected MapTableClusterMultipleChannelNode(Node parentNode, MapTableClusterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Building the copy through the copy constructor keeps its concrete type.
            return new MapTableClusterMultipleChannelNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The base step runs first. Only L0 and L1 are required for the Cluster forms.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            // The remaining checks use the recommended test for R0, L4 and R4.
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
            // This type name distinguishes the node from the other three Map Table Cluster types
            // sharing the group string.
            get { return typeof(MapTableClusterMultipleChannelNode).ToString(); }
        }

        public Node OriginalNode
        {
            // No code in this class assigns it.
            get; set;
        }

        #endregion
    }
}
