/*
 * Compiler-side node for the multiple-channel form of FFT Spectrum Real-Im Continuous. Its
 * constructor takes the source-model call's Target, and its copy path rebuilds the same type under
 * a new parent. Type propagation first awaits the base work and then tests terminal connections.
 * The node reports the shared Continuous overload group, and its own full type name serves as the
 * sub-id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using NationalInstruments;
using NationalInstruments.Core;

using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using static NationalInstruments.Core.LocalizationHelpers;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class FFTSpectrumRealImContinuousMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Because the short name inside this class means the compilation node, the source-model
        /// type is spelled out in full. The base receives that call's Target, not the call object.
        /// </summary>
        public FFTSpectrumRealImContinuousMultipleChannelNode(
            NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuousMultipleChannelNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo
            )
            : base( viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected FFTSpectrumRealImContinuousMultipleChannelNode(Node parentNode, FFTSpectrumRealImContinuousMultipleChannelNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(parentNode, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Building the copy with the protected copy constructor keeps the concrete type, so copies
        /// still carry these terminal checks and the overload identity.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
            => new FFTSpectrumRealImContinuousMultipleChannelNode(newParentNode, this, copyInfo);

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The terminal checks start only once base propagation has completed. L0 is the single
            // required terminal; L3 through R4, ten in all in this order, are only recommended,
            // and B0 is not checked.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous");
        /// <summary>
        /// Type.ToString returns the full name,
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImContinuousMultipleChannelNode,
        /// so this sub-id differs from those of the other Continuous nodes sharing the group.
        /// </summary>
        public string OverloadGroupSubId => typeof(FFTSpectrumRealImContinuousMultipleChannelNode).ToString();
        public Node OriginalNode { get; set; }
    }
}
