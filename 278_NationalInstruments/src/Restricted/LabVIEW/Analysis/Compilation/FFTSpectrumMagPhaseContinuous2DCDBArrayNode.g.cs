using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class FFTSpectrumMagPhaseContinuous2DCDBArrayNode
                    : BaseAnalysisNode, IOverloadGroup
    {
        public FFTSpectrumMagPhaseContinuous2DCDBArrayNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuous2DCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected FFTSpectrumMagPhaseContinuous2DCDBArrayNode(Node parentNode, FFTSpectrumMagPhaseContinuous2DCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FFTSpectrumMagPhaseContinuous2DCDBArrayNode(newParentNode, this, copyInfo);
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
                GetTerminalByName("B0"));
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
                return typeof(FFTSpectrumMagPhaseContinuous2DCDBArrayNode).ToString();
                /* End User Code */
            }
        }

        public Node OriginalNode { get; set; }
    }
}
