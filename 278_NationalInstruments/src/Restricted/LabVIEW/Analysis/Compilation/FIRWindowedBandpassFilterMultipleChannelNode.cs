/*
 * Builds a compiler dataflow node for the multiple-channel variant of the FIR windowed bandpass
 * filter analysis call, seeded from the source-model call's Target. Graph copies are made through
 * CopyNodeInto and the protected constructor, so they remain this type. After the awaited base
 * type propagation, it requires L0 and recommends nine other terminals; B0, which several sibling
 * variants test, is not checked here. The shared group string and the type-name sub-id place it
 * among the bandpass overloads.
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
    internal class FIRWindowedBandpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {

        /// <summary>
        /// Casting with as means a call that is not a MethodCall turns into null, and the Target
        /// read then throws a NullReferenceException.
        /// </summary>
        public FIRWindowedBandpassFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.FIRWindowedBandpassFilterMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base((viMethodCall as NationalInstruments.SourceModel.MethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// <see cref="NationalInstruments.Dfir.Node(Node, Node, NodeCopyInfo)"/>
        /// </summary>
        protected FIRWindowedBandpassFilterMultipleChannelNode(Node parentNode, FIRWindowedBandpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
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
            // The copy goes through this class's constructor so it keeps the ten-terminal check
            // list and the same overload identity.
            return new FIRWindowedBandpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }


        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The terminal list here ends at R4, so this variant tests ten terminals rather than
            // the eleven tested by the variants that also check B0.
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
            // For example this returns
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedBandpassFilterMultipleChannelNode,
            // which is unique among the bandpass nodes.
            get { return typeof(FIRWindowedBandpassFilterMultipleChannelNode).ToString(); }
        }

        public Node OriginalNode
        {
            get;
            set;
        }


    } //FIRWindowedBandpassFilterMultipleChannelNode
} //NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
