/*
 * Compiler node for the multiple-channel form of Map Table Arrays. It forwards the source-model
 * call's Target to BaseAnalysisNode and recreates itself through CopyNodeInto when the graph is
 * copied. After the base type propagation completes, it checks the wiring of six named terminals.
 * IOverloadGroup puts it in the same group as the other Arrays nodes, distinguished by its type
 * name.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class MapTableArraysMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {

        /// <summary>
        /// Only Target is taken from viMethodCall; the node keeps no reference to the call object.
        /// </summary>
        public MapTableArraysMultipleChannelNode(NationalInstruments.Analysis.SourceModel.MapTableArraysMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
           : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected MapTableArraysMultipleChannelNode(Node parentNode, MapTableArraysMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returns a node of this exact type under the new parent, built by the copy
            // constructor.
            return new MapTableArraysMultipleChannelNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base step finishes before any terminal is tested.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0, L1 and L2 use the required test. The three checks that follow use the
            // recommended one.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L2"));
            // Unlike the required checks above, these three terminals, R0, L4 and R4, are only
            // recommended.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }


        #region IOverloadGroup Members
        public string OverloadGroup
        {
            get { return "NI:Analysis:Signal Processing:Map Table Arrays".NotLocalized(); }
        }

        public string OverloadGroupSubId
        {
            // Since four Arrays node types return one group string, this sub-id is what tells them
            // apart.
            get { return typeof(MapTableArraysMultipleChannelNode).ToString(); }
        }

        public Node OriginalNode
        {
            // This class never assigns the property.
            get; set;
        }

        #endregion
    }
}
