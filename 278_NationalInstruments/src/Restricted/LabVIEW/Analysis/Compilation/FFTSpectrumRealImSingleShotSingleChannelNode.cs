/*
 * Represents one overload as a node in the compiler's graph. It is created from a source-model
 * call's Target, duplicated as the same class through CopyNodeInto, and validated by name-based
 * terminal checks after base type propagation. Like the other channel-named classes in this
 * document it skips B0. It joins the common overload group through the shared literal and is
 * identified by its type name.
 */
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System;
using System.Threading.Tasks;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class FFTSpectrumRealImSingleShotSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only the Target of the source-model call reaches the base constructor.
        /// </summary>
        public FFTSpectrumRealImSingleShotSingleChannelNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShotSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
        : base(viMethodCall.Target, parentNode, terminalInfo)
        {
            return;
        }

        protected FFTSpectrumRealImSingleShotSingleChannelNode(Node parentNode, FFTSpectrumRealImSingleShotSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            return;
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returns this exact class, preserving the sub-id across copies.
            return new FFTSpectrumRealImSingleShotSingleChannelNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks start only after the awaited base call finishes, and are skipped on a
            // throw or cancellation. L0 is required, and L4, T1, T2, R0, R1 and R4 are
            // recommended.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(base.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(base.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(base.GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(base.GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(base.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(base.GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(base.GetTerminalByName("R4"));
        }

        public string OverloadGroup
        {
            get
            {
                return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot");
            }
        }

        public string OverloadGroupSubId
        {
            get
            {
                // Gives
                // "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImSingleShotSingleChannelNode",
                // so the id tracks the class's name and namespace.
                return typeof(FFTSpectrumRealImSingleShotSingleChannelNode).ToString();
            }
        }

        /// <summary>
        /// Stored as set, with no logic; this class itself never reads it.
        /// </summary>
        public Node OriginalNode
        {
            get;
            set;
        }
    }
}
