/*
 * Turns a source-model call into a compiler graph node for one overload. It passes the call's
 * Target to the base and copies itself as the same class. After base type propagation it checks
 * seven terminals by name. It has no B0 check, unlike the three array-named classes in this
 * document, and it shares their OverloadGroup string while differing by type-name sub-id.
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
    internal class FFTSpectrumRealImSingleShotMultipleChannelCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        public FFTSpectrumRealImSingleShotMultipleChannelCDBNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShotMultipleChannelCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
        : base(viMethodCall.Target, parentNode, terminalInfo)
        {
            return;
        }

        /// <summary>
        /// Copy constructor for CopyNodeInto; all state transfer happens in the base constructor.
        /// </summary>
        protected FFTSpectrumRealImSingleShotMultipleChannelCDBNode(Node parentNode, FFTSpectrumRealImSingleShotMultipleChannelCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            return;
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Keeps the concrete type on copy, so the copy reports the same sub-id.
            return new FFTSpectrumRealImSingleShotMultipleChannelCDBNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Checks run only after base propagation succeeds. L0 is required, and L4, T1, T2, R0,
            // R1 and R4 are recommended. B0 is not tested here.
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
                // Shared with all classes in this document, which groups them as one overload set.
                return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot");
            }
        }

        public string OverloadGroupSubId
        {
            get
            {
                // The full type name, e.g.
                // "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImSingleShotMultipleChannelCDBNode".
                return typeof(FFTSpectrumRealImSingleShotMultipleChannelCDBNode).ToString();
            }
        }

        /// <summary>
        /// Auto-property with no logic; this class neither sets nor reads it.
        /// </summary>
        public Node OriginalNode
        {
            get;
            set;
        }
    }
}
