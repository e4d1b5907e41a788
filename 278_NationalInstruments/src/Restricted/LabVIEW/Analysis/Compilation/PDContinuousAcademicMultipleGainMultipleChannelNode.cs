/*
 * Wraps a source-model element as a compiler dataflow node. It is built from the element's Target,
 * and CopyNodeInto clones it through the protected copy constructor. Type propagation first awaits
 * the base pass and then checks twelve named terminals, four as required and eight as recommended.
 * Through IOverloadGroup it reports a fixed group key and a sub-id taken from its own type name.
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
    internal class PDContinuousAcademicMultipleGainMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target is forwarded to the base, together with the parent and terminal
        /// info; nothing else from viMethodCall is kept.
        /// </summary>
        public PDContinuousAcademicMultipleGainMultipleChannelNode(NationalInstruments.Analysis.SourceModel.PDContinuousAcademicMultipleGainMultipleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected PDContinuousAcademicMultipleGainMultipleChannelNode (NationalInstruments.Dfir.Node parentNode, PDContinuousAcademicMultipleGainMultipleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
                base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Returns this same concrete class, so a copied graph keeps these terminal checks and
        /// overload keys rather than a plain base node.
        /// </summary>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            return new PDContinuousAcademicMultipleGainMultipleChannelNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass is awaited first, so every terminal check below runs only after it has
            // finished.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0, L1, L2 and B0 go through the required check; L3, T0, T1, R0, R1, R2, B1 and T2
            // go through the recommended one.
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
            // The key is fixed, so this class and the single-channel PD academic node, which
            // returns the same string, share one overload group.
            get { return "NI:Control:PID:PD:Academic".NotLocalized(); }
        }
        public string OverloadGroupSubId
        {
            // The full type name with namespace, e.g.
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PDContinuousAcademicMultipleGainMultipleChannelNode,
            // so renaming or moving the class changes this sub-id.
            get { return typeof(PDContinuousAcademicMultipleGainMultipleChannelNode).ToString(); }
        }

        public NationalInstruments.Dfir.Node OriginalNode { get; set; }

    }
}
