/*
 * Models one overload as a compiler graph node built from a source-model call's Target. Copies are
 * rebuilt as this same class, and after base type propagation seven named terminals are checked.
 * There is no B0 check here. The OverloadGroup literal matches the other six classes in this
 * document, and the type-name sub-id keeps this overload distinct.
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
    internal class FFTSpectrumRealImSingleShotMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The base receives only viMethodCall.Target; nothing else from the call is retained.
        /// </summary>
        public FFTSpectrumRealImSingleShotMultipleChannelNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShotMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
        : base(viMethodCall.Target, parentNode, terminalInfo)
        {
            return;
        }

        protected FFTSpectrumRealImSingleShotMultipleChannelNode(Node parentNode, FFTSpectrumRealImSingleShotMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            return;
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Produces this exact subclass, so the copy's OverloadGroupSubId matches the
            // original's.
            return new FFTSpectrumRealImSingleShotMultipleChannelNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks wait for the base propagation; a throw or cancellation there skips them.
            // L0 gets the required test, and L4, T1, T2, R0, R1 and R4 get the recommended one.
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
                // Yields
                // "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImSingleShotMultipleChannelNode",
                // so the id changes if the class is renamed or moved.
                return typeof(FFTSpectrumRealImSingleShotMultipleChannelNode).ToString();
            }
        }

        /// <summary>
        /// Plain auto-property, not touched elsewhere in this class.
        /// </summary>
        public Node OriginalNode
        {
            get;
            set;
        }
    }
}
