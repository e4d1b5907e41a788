/*
 * Compiler-side node for the single-channel form of FFT Spectrum Real-Im Continuous. It is
 * constructed from its source-model call's Target, and it rebuilds itself under a new parent when
 * copied. Type propagation waits for the base step and then tests which terminals are connected.
 * It belongs to the same Continuous overload group as its neighbours, with its full type name as
 * the distinguishing sub-id.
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
    internal class FFTSpectrumRealImContinuousSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The parameter's type is qualified with its namespace because inside this class the plain
        /// name would mean the compilation node. The base receives viMethodCall.Target.
        /// </summary>
        public FFTSpectrumRealImContinuousSingleChannelNode(
            NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuousSingleChannelNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo
            )
            : base( viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected FFTSpectrumRealImContinuousSingleChannelNode(Node parentNode, FFTSpectrumRealImContinuousSingleChannelNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(parentNode, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Goes through the protected copy constructor so the new node is this class and keeps its
        /// terminal checks and overload identity.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
            => new FFTSpectrumRealImContinuousSingleChannelNode(newParentNode, this, copyInfo);

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Only after base propagation completes is L0 put through the required test. The
            // remaining ten terminals, from L3 to R4, go through the recommended test, and there
            // is no B0 check.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous");
        /// <summary>
        /// The full type name,
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImContinuousSingleChannelNode,
        /// separates this overload from the other Continuous variants.
        /// </summary>
        public string OverloadGroupSubId => typeof(FFTSpectrumRealImContinuousSingleChannelNode).ToString();
        public Node OriginalNode { get; set; }
    }
}
