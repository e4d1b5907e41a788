/*
 * Wraps a source-model element as a compiler dataflow node, built from the element's Target and
 * copied through CopyNodeInto and the protected copy constructor. Type propagation awaits the base
 * pass and then tests twelve terminals by name, four as required and eight as recommended.
 * IOverloadGroup is served by a fixed group key and a type-name sub-id.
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
    internal class PIContinuousParallelSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target is handed to the base constructor.
        /// </summary>
        public PIContinuousParallelSingleChannelNode(NationalInstruments.Analysis.SourceModel.PIContinuousParallelSingleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected PIContinuousParallelSingleChannelNode (NationalInstruments.Dfir.Node parentNode, PIContinuousParallelSingleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
                base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Produces a new instance of this exact class, so copies keep its propagation override.
        /// </summary>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            return new PIContinuousParallelSingleChannelNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Checks start only after the awaited base propagation returns.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Required: L0, L1, L2, B0. Recommended: L3, T0, T1, R0, R1, R2, B1, T2.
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
            // Returns the same key as the other two PI parallel nodes, so the three classes share
            // one overload group.
            get { return "NI:Control:PID:PI:Parallel".NotLocalized(); }
        }
        public string OverloadGroupSubId
        {
            // Evaluates to
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIContinuousParallelSingleChannelNode,
            // which distinguishes this class within the shared group; a rename changes it.
            get { return typeof(PIContinuousParallelSingleChannelNode).ToString(); }
        }

        public NationalInstruments.Dfir.Node OriginalNode { get; set; }

    }
}
