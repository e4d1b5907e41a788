/*
 * Compiler-side node for the 2D CDB array form of FFT Spectrum Real-Im Single-Shot. It is made
 * from a source-model call's Target, copies itself as the same type, and after base type
 * propagation tests which of a smaller set of terminals is connected. Unlike the Continuous nodes
 * in this document, it reports the Single-Shot overload group.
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
    internal class FFTSpectrumRealImSingleShot2DCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The source-model type is fully qualified because the short name inside this class means
        /// the compilation node. Only its Target is passed to the base.
        /// </summary>
        public FFTSpectrumRealImSingleShot2DCDBArrayNode(
            NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShot2DCDBArrayNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo
            )
            : base( viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected FFTSpectrumRealImSingleShot2DCDBArrayNode(Node parentNode, FFTSpectrumRealImSingleShot2DCDBArrayNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(parentNode, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Copies go through the protected constructor so they stay this concrete type.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
            => new FFTSpectrumRealImSingleShot2DCDBArrayNode(newParentNode, this, copyInfo);

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The checks begin once the awaited base propagation has ended. L0 is required; only
            // seven terminals are recommended: L4, T1, T2, R0, R1, R4 and B0.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }

        /// <summary>
        /// This group string differs from the Continuous one, so this node is grouped apart from
        /// the five Continuous nodes.
        /// </summary>
        public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot");
        public string OverloadGroupSubId => typeof(FFTSpectrumRealImSingleShot2DCDBArrayNode).ToString();
        public Node OriginalNode { get; set; }
    }
}
