/*
 * Compiler node for the DBL form of Map Table Arrays. It is created from a source-model call,
 * whose Target goes to the base, and duplicated through its protected copy constructor. During
 * type propagation it defers to the base first and then tests that terminals are connected. Its
 * IOverloadGroup members place it in the Map Table Arrays group and identify it by type name.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class MapTableArraysDBLNode : BaseAnalysisNode, IOverloadGroup
    {

        /// <summary>
        /// The source-model call contributes only its Target; nothing else from it is kept here.
        /// </summary>
        public MapTableArraysDBLNode(NationalInstruments.Analysis.SourceModel.MapTableArraysDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
           : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected MapTableArraysDBLNode(Node parentNode, MapTableArraysDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copying through the protected constructor keeps the concrete type, and the base
            // handles copyInfo.
            return new MapTableArraysDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Awaiting the base first means these checks see the node after the base propagation
            // step. L0 to L2 are required here.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L2"));
            // A missing connection on R0, L4 or R4 goes through the recommended test rather than
            // the required one.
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
            // OverloadGroup is shared with the other Arrays nodes, so this type-name string is
            // what makes the entry unique.
            get { return typeof(MapTableArraysDBLNode).ToString(); }
        }

        public Node OriginalNode
        {
            // This property is left unset within this class.
            get; set;
        }

        #endregion
    }
}
