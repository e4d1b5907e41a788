/*
 * Wraps one overload as a compiler graph node. Its state comes from the base, which receives the
 * source-model call's Target, and copies are built as this concrete class. After awaiting base
 * type propagation, it runs connection checks on seven terminals, without B0. Every class in this
 * document returns the same OverloadGroup, and the type-name sub-id tells this one apart.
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
    internal class FFTSpectrumRealImSingleShotSingleChannelCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        public FFTSpectrumRealImSingleShotSingleChannelCDBNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShotSingleChannelCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
        : base(viMethodCall.Target, parentNode, terminalInfo)
        {
            return;
        }

        /// <summary>
        /// Reached through CopyNodeInto; copying is done by the base constructor.
        /// </summary>
        protected FFTSpectrumRealImSingleShotSingleChannelCDBNode(Node parentNode, FFTSpectrumRealImSingleShotSingleChannelCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            return;
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Building this subclass keeps the copy in the same overload slot.
            return new FFTSpectrumRealImSingleShotSingleChannelCDBNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Ordering matters: the checks run only after base propagation completes. L0 is
            // checked as required, and L4, T1, T2, R0, R1 and R4 as recommended. Names are matched
            // as exact strings.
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
                // Must stay identical to the siblings' literal for this class to remain in their
                // group.
                return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot");
            }
        }

        public string OverloadGroupSubId
        {
            get
            {
                // Namespace-qualified type name, e.g.
                // "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImSingleShotSingleChannelCDBNode".
                return typeof(FFTSpectrumRealImSingleShotSingleChannelCDBNode).ToString();
            }
        }

        /// <summary>
        /// Auto-property with no checks; unused by this class's own members.
        /// </summary>
        public Node OriginalNode
        {
            get;
            set;
        }
    }
}
