/*
 * Wraps the multi-channel equi-ripple highpass source-model call as a DFIR analysis node that can
 * be copied under another parent and that checks its terminals by name during type propagation.
 * The public constructor passes the call's Target to BaseAnalysisNode, and the protected
 * constructor exists for CopyNodeInto. DoTypePropagationAsync runs the base propagation before the
 * terminal checks. Through IOverloadGroup it reports a fixed group key plus a sub-id taken from
 * its own type.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class EquiRippleHighpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// viMethodCall is dereferenced for its Target inside the base-call argument, so a null
        /// call throws NullReferenceException here; the call object itself is not kept by this
        /// class.
        /// </summary>
        public EquiRippleHighpassFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.EquiRippleHighpassFilterMultipleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        
        protected EquiRippleHighpassFilterMultipleChannelNode(NationalInstruments.Dfir.Node parentNode, EquiRippleHighpassFilterMultipleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            return new EquiRippleHighpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }
        
        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Only L0 goes through the required check; the seven terminals after it, from L1 to
            // R4, are only recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        }

        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Equi-Ripple Highpass Filter");

        /// <summary>
        /// Type.ToString yields the namespace-qualified class name, so this sub-id tells this class
        /// apart from any other node that reports the same OverloadGroup.
        /// </summary>
        public string OverloadGroupSubId => typeof(EquiRippleHighpassFilterMultipleChannelNode).ToString();
        
        /// <summary>
        /// Neither constructor shown here assigns this property, so it stays at its default until
        /// something outside sets it.
        /// </summary>
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
    }
}
