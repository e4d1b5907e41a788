/*
 * Wraps a source-model element as a compiler dataflow node. The public constructor passes the
 * element's Target to the base, and CopyNodeInto clones the node through the protected copy
 * constructor. Type propagation awaits the base pass before checking twelve named terminals, four
 * as required and eight as recommended. IOverloadGroup is served by a constant group key and a
 * sub-id derived from the class's type name.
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
    internal class PDContinuousAcademicSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Of viMethodCall, only its Target reaches the base constructor.
        /// </summary>
        public PDContinuousAcademicSingleChannelNode(NationalInstruments.Analysis.SourceModel.PDContinuousAcademicSingleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected PDContinuousAcademicSingleChannelNode (NationalInstruments.Dfir.Node parentNode, PDContinuousAcademicSingleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
                base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Builds a new instance of this exact class, so copies keep the overridden propagation and
        /// overload members.
        /// </summary>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            return new PDContinuousAcademicSingleChannelNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaiting the base call first means the connection checks never run before base type
            // propagation completes.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Required here: L0, L1, L2 and B0. The remaining eight names, L3, T0, T1, R0, R1, R2,
            // B1 and T2, get only the recommended check.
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
            // The same constant is returned by the multiple-gain multiple-channel PD academic
            // node, which puts both classes in one group.
            get { return "NI:Control:PID:PD:Academic".NotLocalized(); }
        }
        public string OverloadGroupSubId
        {
            // Evaluates to the namespace-qualified name, e.g.
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PDContinuousAcademicSingleChannelNode;
            // a rename or namespace move alters it.
            get { return typeof(PDContinuousAcademicSingleChannelNode).ToString(); }
        }

        public NationalInstruments.Dfir.Node OriginalNode { get; set; }

    }
}
