/*
 * Builds a compiler dataflow node for one variant of the FIR windowed bandpass filter analysis
 * call, seeded from the Target of the source-model call. CopyNodeInto and the protected
 * constructor keep this concrete type when the graph is copied. Type propagation lets the base
 * class finish first, then checks L0 as required and ten other terminals as recommended. The
 * overload properties share one group string with the sibling variants and tell this one apart by
 * its full type name.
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
    internal class FIRWindowedBandpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {

        /// <summary>
        /// The call is cast with as, so if it is not a MethodCall the cast yields null and reading
        /// Target throws a NullReferenceException before the base constructor runs.
        /// </summary>
        public FIRWindowedBandpassFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.FIRWindowedBandpassFilter2DDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base((viMethodCall as NationalInstruments.SourceModel.MethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// <see cref="NationalInstruments.Dfir.Node(Node, Node, NodeCopyInfo)"/>
        /// </summary>
        protected FIRWindowedBandpassFilter2DDBLArrayNode(Node parentNode, FIRWindowedBandpassFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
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
            // Going through this class's own constructor keeps the concrete type, so the copy
            // still runs these terminal checks and reports the same overload identity.
            return new FIRWindowedBandpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
        }


        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // These checks start only after the base propagation has been awaited; L0 alone uses
            // the required test, and each later terminal uses the recommended test.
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
            // Type.ToString gives the full name, here
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandpassFilter2DDBLArrayNode,
            // so renaming or moving the class changes this id.
            get { return typeof(FIRWindowedBandpassFilter2DDBLArrayNode).ToString(); }
        }

        /// <summary>
        /// No code in this class assigns this auto-property, so it stays null unless set from
        /// outside, and copies made by CopyNodeInto start with null too.
        /// </summary>
        public Node OriginalNode
        {
            get;
            set;
        }


    } //FIRWindowedBandpassFilter2DDBLArrayNode
} //NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
