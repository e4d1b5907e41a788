/*
 * Represents one overload of a shared operation as a compiler graph node. The node comes from a
 * source-model call of the same class name, is copied as its own concrete type, and validates
 * terminal connections after the base type propagation finishes. Grouping with the other six
 * classes in this document rests on the identical OverloadGroup literal, and the type-name sub-id
 * separates them.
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
    internal class FFTSpectrumRealImSingleShotCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target is handed to the base; nothing else from the call is kept here.
        /// </summary>
        public FFTSpectrumRealImSingleShotCDBArrayNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumRealImSingleShotCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
        : base(viMethodCall.Target, parentNode, terminalInfo)
        {
            return;
        }

        protected FFTSpectrumRealImSingleShotCDBArrayNode(Node parentNode, FFTSpectrumRealImSingleShotCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            return;
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Constructing this subclass rather than a base node keeps the copy in the same
            // overload slot.
            return new FFTSpectrumRealImSingleShotCDBArrayNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation is awaited first; the connection checks below never run if it
            // throws or is cancelled. L0 uses the required check, and the seven others, including
            // B0, use the recommended check.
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
                // Identical to the literal in every other class here, which is what places them in
                // one overload group.
                return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Single-Shot");
            }
        }

        public string OverloadGroupSubId
        {
            get
            {
                // typeof(...).ToString() yields the full name, e.g.
                // "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumRealImSingleShotCDBArrayNode".
                return typeof(FFTSpectrumRealImSingleShotCDBArrayNode).ToString();
            }
        }

        public Node OriginalNode
        {
            get;
            set;
        }
    }
}
