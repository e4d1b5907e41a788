/*
 * Builds a compiler dataflow node for the single-channel variant of the FIR windowed bandpass
 * filter analysis call, seeded from the Target of the source-model call. CopyNodeInto uses the
 * protected constructor so copied graphs keep this concrete type. Type propagation awaits the base
 * step, then requires L0 and recommends L1 to L4, T0 to T2, R0 and R4, without a B0 check. The
 * overload properties share the bandpass group string and use the full type name as the sub-id.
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
    internal class FIRWindowedBandpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {

        /// <summary>
        /// When the object is not a MethodCall, the as cast yields null and accessing Target throws
        /// a NullReferenceException.
        /// </summary>
        public FIRWindowedBandpassFilterSingleChannelNode(NationalInstruments.Analysis.SourceModel.FIRWindowedBandpassFilterSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base((viMethodCall as NationalInstruments.SourceModel.MethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// <see cref="NationalInstruments.Dfir.Node(Node, Node, NodeCopyInfo)"/>
        /// </summary>
        protected FIRWindowedBandpassFilterSingleChannelNode(Node parentNode, FIRWindowedBandpassFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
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
            // Building the copy with this class's constructor preserves the concrete type, so the
            // copy keeps this terminal list and overload sub-id.
            return new FIRWindowedBandpassFilterSingleChannelNode(newParentNode, this, copyInfo);
        }


        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Only after the awaited base propagation are these tests run; L0 is the single
            // required terminal among the ten checked.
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
 
        }

        public string OverloadGroup
        {
            get { return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter"); }
        }

        public string OverloadGroupSubId
        {
            // Type.ToString returns the full name including the namespace, so moving or renaming
            // this class changes the id.
            get { return typeof(FIRWindowedBandpassFilterSingleChannelNode).ToString(); }
        }

        /// <summary>
        /// No code in this class sets this auto-property, so both new nodes and copies start with
        /// null.
        /// </summary>
        public Node OriginalNode
        {
            get;
            set;
        }


    } //FIRWindowedBandpassFilterSingleChannelNode
} //NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
