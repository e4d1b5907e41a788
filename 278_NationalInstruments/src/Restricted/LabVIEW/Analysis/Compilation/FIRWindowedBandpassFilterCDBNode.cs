/*
 * Builds a compiler dataflow node for the CDB variant of the FIR windowed bandpass filter analysis
 * call. The node is seeded from the source-model call's Target, and graph copies go through
 * CopyNodeInto so the copy keeps this class's behavior. Type propagation awaits the base step,
 * then tests eleven terminals: L0 with the required check and the rest with the recommended check.
 * The overload group string is shared with the sibling bandpass nodes, and the sub-id is this
 * class's full type name.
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
    internal class FIRWindowedBandpassFilterCDBNode : BaseAnalysisNode, IOverloadGroup
    {

        /// <summary>
        /// If the as cast does not produce a MethodCall, it yields null and reading Target throws a
        /// NullReferenceException, so no node is built.
        /// </summary>
        public FIRWindowedBandpassFilterCDBNode(NationalInstruments.Analysis.SourceModel.FIRWindowedBandpassFilterCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base((viMethodCall as NationalInstruments.SourceModel.MethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// <see cref="NationalInstruments.Dfir.Node(Node, Node, NodeCopyInfo)"/>
        /// </summary>
        protected FIRWindowedBandpassFilterCDBNode(Node parentNode, FIRWindowedBandpassFilterCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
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
            // Copying with this class's constructor keeps the copy's terminal checks and overload
            // identity the same as the original's.
            return new FIRWindowedBandpassFilterCDBNode(newParentNode, this, copyInfo);
        }


        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Runs after the awaited base propagation; the required check is applied to L0 only,
            // and all other terminals listed get the recommended check.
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
            get { return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FIR Windowed Bandpass Filter"); }
        }

        public string OverloadGroupSubId
        {
            // For example this yields
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandpassFilterCDBNode,
            // which differs from every sibling's id because each class passes its own type.
            get { return typeof(FIRWindowedBandpassFilterCDBNode).ToString(); }
        }

        /// <summary>
        /// This auto-property has no logic, and nothing in this class writes it, so it reads null
        /// until outside code assigns it.
        /// </summary>
        public Node OriginalNode
        {
            get;
            set;
        }


    } //FIRWindowedBandpassFilterCDBNode
} //NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
