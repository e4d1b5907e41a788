/*
 * Wraps one overload as a node in the compiler's graph. It is built from a source-model call's
 * Target, copies itself as the same concrete class, and checks its terminal connections after base
 * type propagation. All seven classes in this document return the same OverloadGroup string and
 * differ only by OverloadGroupSubId.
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
    internal class FFTSpectrumRealImSingleShot2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        public FFTSpectrumRealImSingleShot2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShot2DDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
        : base(viMethodCall.Target, parentNode, terminalInfo)
        {
            return;
        }

        /// <summary>
        /// Copy constructor reached through CopyNodeInto; copying nodeToCopy's state is left
        /// entirely to the base constructor.
        /// </summary>
        protected FFTSpectrumRealImSingleShot2DDBLArrayNode(Node parentNode, FFTSpectrumRealImSingleShot2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            return;
        }

        /// <summary>
        /// Builds this exact class, so a copied node keeps the same OverloadGroupSubId as its
        /// source.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FFTSpectrumRealImSingleShot2DDBLArrayNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The checks come after the awaited base call, so they run only once base propagation
        /// completes, and a throw or cancellation there skips them. L0 goes through the required
        /// test, and L4, T1, T2, R0, R1, R4 and B0 go through the recommended test. Each terminal
        /// is looked up by its exact name string.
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
                return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot");
            }
        }

        public string OverloadGroupSubId
        {
            get
            {
                // Gives the namespace-qualified type name, e.g.
                // "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImSingleShot2DDBLArrayNode",
                // so renaming or moving the class changes this id.
                return typeof(FFTSpectrumRealImSingleShot2DDBLArrayNode).ToString();
            }
        }

        /// <summary>
        /// Plain auto-property with no checks; nothing in this class sets or reads it.
        /// </summary>
        public Node OriginalNode
        {
            get;
            set;
        }
    }
}
