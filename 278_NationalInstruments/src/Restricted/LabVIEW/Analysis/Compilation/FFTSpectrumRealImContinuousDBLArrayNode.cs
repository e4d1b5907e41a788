/*
 * Compiler-side node for the FFT Spectrum Real-Im Continuous DBL array form. It is built from a
 * source-model call's Target and can be copied under a new parent. During type propagation it runs
 * the base propagation first, then tests which of its terminals are wired. It shares its overload
 * group name with the other Continuous nodes, and its own type name keeps it distinct within that
 * group.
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
    internal class FFTSpectrumRealImContinuousDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The source-model parameter is written with its full namespace because, inside this
        /// class, the bare name binds to this compilation type. Only that call's Target reaches the
        /// base constructor, together with the parent and terminal info.
        /// </summary>
        public FFTSpectrumRealImContinuousDBLArrayNode(
            NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuousDBLArrayNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo
            )
            : base( viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected FFTSpectrumRealImContinuousDBLArrayNode(Node parentNode, FFTSpectrumRealImContinuousDBLArrayNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(parentNode, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Copying goes through the protected copy constructor, so the copy keeps this concrete
        /// type and with it the terminal tests and overload identity below.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
            => new FFTSpectrumRealImContinuousDBLArrayNode(newParentNode, this, copyInfo);

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // No test runs until the awaited base propagation has finished. Only L0 goes through
            // the required test; the eleven terminals after it, ending with B0, go through the
            // recommended one.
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
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }

        public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous");
        /// <summary>
        /// Type.ToString yields the full name, here
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImContinuousDBLArrayNode,
        /// which sets this node apart from the other members of the shared group.
        /// </summary>
        public string OverloadGroupSubId => typeof(FFTSpectrumRealImContinuousDBLArrayNode).ToString();
        public Node OriginalNode { get; set; }
    }
}
