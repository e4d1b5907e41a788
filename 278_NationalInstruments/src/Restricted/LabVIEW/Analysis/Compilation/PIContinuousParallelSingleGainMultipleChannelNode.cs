/*
 * Wraps a source-model element as a compiler dataflow node. It is built from the element's Target,
 * and CopyNodeInto clones it through the protected copy constructor. Type propagation awaits the
 * base pass before checking twelve named terminals, four as required and eight as recommended. Its
 * IOverloadGroup members return a constant group key and its own full type name as sub-id.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Analysis;
using NationalInstruments.Compiler;
using NationalInstruments.VI.Dfir;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class PIContinuousParallelSingleGainMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// From viMethodCall only its Target is used, passed to the base with parentNode and
        /// terminalInfo.
        /// </summary>
        public PIContinuousParallelSingleGainMultipleChannelNode(NationalInstruments.Analysis.SourceModel.PIContinuousParallelSingleGainMultipleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected PIContinuousParallelSingleGainMultipleChannelNode (NationalInstruments.Dfir.Node parentNode, PIContinuousParallelSingleGainMultipleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
                base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Cloning with the copy constructor keeps this concrete type in the copied graph.
        /// </summary>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            return new PIContinuousParallelSingleGainMultipleChannelNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited, so no terminal check runs before it completes.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0, L1, L2 and B0 are checked as required; L3, T0, T1, R0, R1, R2, B1 and T2 only as
            // recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));   
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
        }

        public string OverloadGroup
        {
            // The same key is returned by the single-channel and multiple-gain PI parallel nodes,
            // so all three share one group.
            get { return "NI:Control:PID:PI:Parallel".NotLocalized(); }
        }
        public string OverloadGroupSubId
        {
            // For example
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIContinuousParallelSingleGainMultipleChannelNode,
            // which separates this class within the group and changes if the class is renamed or
            // moved.
            get { return typeof(PIContinuousParallelSingleGainMultipleChannelNode).ToString(); }
        }

        public NationalInstruments.Dfir.Node OriginalNode { get; set; }

    }
}
