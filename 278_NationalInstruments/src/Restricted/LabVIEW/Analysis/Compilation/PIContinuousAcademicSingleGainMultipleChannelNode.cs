/*
 * Wraps a source-model element as a compiler dataflow node. It is created from the element's
 * Target, and graph copies go through CopyNodeInto and the protected copy constructor. Type
 * propagation awaits the base implementation and then checks twelve terminals by name, four with
 * the required check and eight with the recommended one. Its overload group key is a fixed string,
 * and its sub-id is its own full type name.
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
    internal class PIContinuousAcademicSingleGainMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The base receives viMethodCall.Target, parentNode and terminalInfo; viMethodCall itself
        /// is not stored here.
        /// </summary>
        public PIContinuousAcademicSingleGainMultipleChannelNode(NationalInstruments.Analysis.SourceModel.PIContinuousAcademicSingleGainMultipleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected PIContinuousAcademicSingleGainMultipleChannelNode (NationalInstruments.Dfir.Node parentNode, PIContinuousAcademicSingleGainMultipleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : 
                base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Cloning via the copy constructor keeps the concrete type, so the copy still carries
        /// these checks and overload keys.
        /// </summary>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            return new PIContinuousAcademicSingleGainMultipleChannelNode(newParentNode, this, copyInfo);
        }

        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited before any terminal is checked.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0, L1, L2 and B0 use the required check; L3, T0, T1, R0, R1, R2, B1 and T2 use the
            // recommended check.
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
            // A constant key; any node returning this exact string joins the same overload group
            // as this one.
            get { return "NI:Control:PID:PI:Academic".NotLocalized(); }
        }
        public string OverloadGroupSubId
        {
            // For example
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIContinuousAcademicSingleGainMultipleChannelNode,
            // so renaming or re-namespacing the class changes the sub-id.
            get { return typeof(PIContinuousAcademicSingleGainMultipleChannelNode).ToString(); }
        }

        public NationalInstruments.Dfir.Node OriginalNode { get; set; }

    }
}
