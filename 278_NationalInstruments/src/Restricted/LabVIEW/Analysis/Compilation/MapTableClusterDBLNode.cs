/*
 * Compiler node for the DBL form of Map Table Cluster. It passes the source-model call's Target to
 * the base and duplicates itself through CopyNodeInto. After the awaited base type propagation, it
 * requires L0 and L1 to be wired and recommends R0, L4 and R4. IOverloadGroup groups it with the
 * other Cluster nodes and uses its type name as the distinguishing sub-id.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class MapTableClusterDBLNode : BaseAnalysisNode, IOverloadGroup
    {

        /// <summary>
        /// Nothing from viMethodCall except Target is used.
        /// </summary>
        public MapTableClusterDBLNode(NationalInstruments.Analysis.SourceModel.MapTableClusterDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
           : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected MapTableClusterDBLNode(Node parentNode, MapTableClusterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy constructor keeps this node's type in the copied graph.
            return new MapTableClusterDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // These checks run only after the base propagation has returned.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            // An unwired R0, L4 or R4 goes through the recommended test, not the required one.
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
            // This is the per-type key inside the shared Map Table Cluster group.
            get { return typeof(MapTableClusterDBLNode).ToString(); }
        }

        public Node OriginalNode
        {
            // The property is never set within this class.
            get; set;
        }

        #endregion
    }
}
