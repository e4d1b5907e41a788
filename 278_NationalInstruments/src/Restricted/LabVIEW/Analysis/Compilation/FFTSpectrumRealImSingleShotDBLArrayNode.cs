/*
 * Adapts a source-model call into a compiler graph node for one overload. The call's Target feeds
 * the base, CopyNodeInto rebuilds the same concrete class through the protected copy constructor,
 * and DoTypePropagationAsync adds name-based terminal checks after awaiting the base. This class
 * shares its OverloadGroup string with the other six classes in this document and is distinguished
 * by its type-name sub-id.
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
    internal class FFTSpectrumRealImSingleShotDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        public FFTSpectrumRealImSingleShotDBLArrayNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShotDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
        : base(viMethodCall.Target, parentNode, terminalInfo)
        {
            return;
        }

        /// <summary>
        /// Used only by CopyNodeInto; the base constructor copies whatever state nodeToCopy
        /// carries.
        /// </summary>
        protected FFTSpectrumRealImSingleShotDBLArrayNode(Node parentNode, FFTSpectrumRealImSingleShotDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            return;
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FFTSpectrumRealImSingleShotDBLArrayNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The tests follow the awaited base propagation, so a failure or cancellation there skips
        /// them all. Eight terminals are tested: L0 as required, and L4, T1, T2, R0, R1, R4 and B0
        /// as recommended. The names must match the terminals' names exactly.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(base.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(base.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(base.GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(base.GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(base.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(base.GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(base.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(base.GetTerminalByName("B0"));
        }

        public string OverloadGroup
        {
            get
            {
                // Same literal as the sibling classes in this document; changing it here alone
                // would split this class from their group.
                return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot");
            }
        }

        public string OverloadGroupSubId
        {
            get
            {
                // Evaluates to
                // "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImSingleShotDBLArrayNode",
                // so it follows any rename or namespace move.
                return typeof(FFTSpectrumRealImSingleShotDBLArrayNode).ToString();
            }
        }

        /// <summary>
        /// Stored as given, with no validation and no use inside this class.
        /// </summary>
        public Node OriginalNode
        {
            get;
            set;
        }
    }
}
