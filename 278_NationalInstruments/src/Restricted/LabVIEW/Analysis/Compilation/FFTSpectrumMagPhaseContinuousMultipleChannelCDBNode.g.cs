using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode
                    : BaseAnalysisNode, IOverloadGroup
    {
        public FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode(Node parentNode, FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode(newParentNode, this, copyInfo);
        }
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			/* Begin User Code */
			SemanticAnalysisTools.TestRequiredTerminalConnected(
                GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(
                GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(
                GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(
                GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(
                GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(
                GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(
                GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(
                GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(
                GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(
                GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(
                GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(
                GetTerminalByName("R4"));
            /* End User Code */

        }

        public string OverloadGroup
        {
            get
            {
                /* Begin User Code */
                return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous");
                /* End User Code */
            }
        }

        public string OverloadGroupSubId
        {
            get
            {
                /* Begin User Code */
                return typeof(FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode).ToString();
                /* End User Code */
            }
        }

        public Node OriginalNode { get; set; }
    }
}
