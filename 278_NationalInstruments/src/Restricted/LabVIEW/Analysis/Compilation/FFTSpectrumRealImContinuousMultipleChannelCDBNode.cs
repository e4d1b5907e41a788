/*
 * Compiler-side node for the multiple-channel CDB form of FFT Spectrum Real-Im Continuous. It is
 * constructed from the Target of the matching source-model call and copied by CopyNodeInto. Its
 * type propagation defers to the base and then checks terminal wiring. The group string it reports
 * is the same one the other Continuous nodes report, and its type name serves as the sub-id within
 * that group.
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
    internal class FFTSpectrumRealImContinuousMultipleChannelCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The parameter type is fully qualified because inside this class the short name refers to
        /// the compilation node itself. Only viMethodCall.Target is handed to the base.
        /// </summary>
        public FFTSpectrumRealImContinuousMultipleChannelCDBNode(
            NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImContinuousMultipleChannelCDBNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo
            )
            : base( viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected FFTSpectrumRealImContinuousMultipleChannelCDBNode(Node parentNode, FFTSpectrumRealImContinuousMultipleChannelCDBNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(parentNode, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates the copy through the protected constructor so the duplicate stays this type
        /// rather than a plain base node.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
            => new FFTSpectrumRealImContinuousMultipleChannelCDBNode(newParentNode, this, copyInfo);

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // These checks run after the awaited base call. L0 alone is tested as required; the
            // ten terminals that follow are only recommended, and unlike the DBL array form, no B0
            // check is made here.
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
        /// Gives the namespace-qualified class name, for example
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImContinuousMultipleChannelCDBNode,
        /// to distinguish this member of the group.
        /// </summary>
        public string OverloadGroupSubId => typeof(FFTSpectrumRealImContinuousMultipleChannelCDBNode).ToString();
        public Node OriginalNode { get; set; }
    }
}
