/*
 * Wraps a source-model element as a compiler dataflow node. It is created from the element's
 * Target and cloned during graph copies through CopyNodeInto and the protected copy constructor.
 * Type propagation awaits the base pass, then runs connection checks on twelve named terminals,
 * four required and eight recommended. IOverloadGroup is answered with a constant group key and a
 * sub-id built from the type name.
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
    internal class PIContinuousParallelMultipleGainMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only the Target of viMethodCall is passed on to the base, along with the parent and
        /// terminal info.
        /// </summary>
        public PIContinuousParallelMultipleGainMultipleChannelNode(NationalInstruments.Analysis.SourceModel.PIContinuousParallelMultipleGainMultipleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected PIContinuousParallelMultipleGainMultipleChannelNode (NationalInstruments.Dfir.Node parentNode, PIContinuousParallelMultipleGainMultipleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
                base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Returns this same class, so a copied node keeps its terminal checks and overload
        /// identity.
        /// </summary>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            return new PIContinuousParallelMultipleGainMultipleChannelNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The connection checks follow the awaited base call, so they run only once base
            // propagation is done.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The required check covers L0, L1, L2 and B0; the recommended check covers L3, T0,
            // T1, R0, R1, R2, B1 and T2.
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
            // This constant is shared with the single-channel and single-gain multiple-channel PI
            // parallel nodes, so all three fall in one group.
            get { return "NI:Control:PID:PI:Parallel".NotLocalized(); }
        }
        public string OverloadGroupSubId
        {
            // Gives the qualified name
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIContinuousParallelMultipleGainMultipleChannelNode,
            // which is what tells this class apart within the shared group.
            get { return typeof(PIContinuousParallelMultipleGainMultipleChannelNode).ToString(); }
        }

        public NationalInstruments.Dfir.Node OriginalNode { get; set; }

    }
}
