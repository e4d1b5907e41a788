/*
 * Builds a compiler dataflow node for another FIR windowed bandpass filter variant, taking its
 * target from the source-model method call it is created for. The protected constructor, reached
 * only through CopyNodeInto, lets graph copies stay this type. After base type propagation
 * completes, the node tests L0 as required and L1 to L4, T0 to T2, R0, R4 and B0 as recommended.
 * Its overload group matches the other bandpass nodes, and its sub-id is its own type name.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class FIRWindowedBandpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {

        /// <summary>
        /// Because the cast uses as, a call object that is not a MethodCall becomes null and the
        /// Target read throws a NullReferenceException.
        /// </summary>
        public FIRWindowedBandpassFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.FIRWindowedBandpassFilterCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base((viMethodCall as NationalInstruments.SourceModel.MethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// <see cref="NationalInstruments.Dfir.Node(Node, Node, NodeCopyInfo)"/>
        /// </summary>
        protected FIRWindowedBandpassFilterCDBArrayNode(Node parentNode, FIRWindowedBandpassFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// <see cref="NationalInstruments.Dfir.Node.CopyNodeInto(Node, NodeCopyInfo)"/>
        /// </summary>
        /// <param name="newParentNode">The new node into which we are copying ourselves.</param>
        /// <param name="copyInfo">Information about the current copy operation.
        /// This object may be modified.</param>
        /// <returns>A copy of ourselves.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // A copy built through the base Node copy path alone would lose this type's overrides,
            // so the copy is made through this class's protected constructor.
            return new FIRWindowedBandpassFilterCDBArrayNode(newParentNode, this, copyInfo);
        }


        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The base propagation is awaited first so these terminal tests run after it; only L0
            // goes through the required check.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
 
        }

        public string OverloadGroup
        {
            // Each FIR windowed bandpass node class alongside this one returns this same string,
            // so they share one OverloadGroup value and differ only in OverloadGroupSubId.
            get { return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter"); }
        }

        public string OverloadGroupSubId
        {
            get { return typeof(FIRWindowedBandpassFilterCDBArrayNode).ToString(); }
        }

        /// <summary>
        /// Neither constructor here sets this property, so new nodes and copies both start with
        /// null.
        /// </summary>
        public Node OriginalNode
        {
            get;
            set;
        }


    } //FIRWindowedBandpassFilterCDBArrayNode
} //NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
