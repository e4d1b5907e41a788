/*
 * Represents one Map Table Arrays call as a compiler node. It is built from a source-model call's
 * Target, copied through CopyNodeInto, and checks terminal wiring during type propagation once the
 * base class has finished. Through IOverloadGroup it reports a group string shared with the other
 * Map Table Arrays nodes, plus a sub-id unique to this type.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class MapTableArrays1DDBLNode : BaseAnalysisNode, IOverloadGroup
    {

        /// <summary>
        /// Only the call's Target is handed to the base constructor; the source-model object itself
        /// is not stored.
        /// </summary>
        public MapTableArrays1DDBLNode(NationalInstruments.Analysis.SourceModel.MapTableArrays1DDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
           : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected MapTableArrays1DDBLNode(Node parentNode, MapTableArrays1DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Going through the protected copy constructor keeps this concrete type in the copy
            // and lets the base copy logic run with copyInfo.
            return new MapTableArrays1DDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0, L1 and L2 must be wired. R0, L4 and R4 further down are only recommended, so
            // they go through the weaker test.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L2"));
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
            // The full type name is what separates this node from the other Map Table Arrays
            // nodes, which return the same OverloadGroup string.
            get { return typeof(MapTableArrays1DDBLNode).ToString(); }
        }

        public Node OriginalNode
        {
            // Nothing in this class assigns it, so its value depends entirely on whoever sets it.
            get; set;
        }

        #endregion
    }
}
