/*
 * Compiler node for the 2D variant of Map Table Arrays. It passes the source-model call's Target
 * to BaseAnalysisNode, supports duplication through CopyNodeInto, and reports unwired terminals
 * after base type propagation. As an IOverloadGroup it returns the Map Table Arrays group string
 * plus its own type name, so it can be told apart from the sibling Arrays nodes.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class MapTableArrays2DDBLNode : BaseAnalysisNode, IOverloadGroup
    {

        /// <summary>
        /// The base receives viMethodCall.Target, not viMethodCall, and this constructor adds no
        /// state of its own.
        /// </summary>
        public MapTableArrays2DDBLNode(NationalInstruments.Analysis.SourceModel.MapTableArrays2DDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
           : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected MapTableArrays2DDBLNode(Node parentNode, MapTableArrays2DDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returns a fresh instance through the copy constructor so the copy keeps the 2D
            // node's type instead of a base type.
            return new MapTableArrays2DDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass is awaited before any terminal check, so the wiring tests run only
            // after it completes.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The first three checks mark L0, L1 and L2 as required. R0, L4 and R4 are checked
            // only as recommended.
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
            // This is the one value that distinguishes this node within the shared Map Table
            // Arrays group.
            get { return typeof(MapTableArrays2DDBLNode).ToString(); }
        }

        public Node OriginalNode
        {
            // An automatic property that this class never sets.
            get; set;
        }

        #endregion
    }
}
