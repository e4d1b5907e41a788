/*
 * Wraps a source-model method call as an analysis node in the compiler graph and checks its
 * terminals when types propagate. Construction hands the call's Target to BaseAnalysisNode.
 * CopyNodeInto produces a clone of the same class under a new parent via the protected copy
 * constructor. OverloadGroup places the node in the same group as the other Mag-Phase Single-Shot
 * classes in this document, and OverloadGroupSubId, the class's type name, distinguishes it within
 * that group. After base propagation, one terminal is tested as required and the rest as
 * recommended.
 */
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using System;
using System.Threading.Tasks;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Adds no fields of its own apart from the settable OriginalNode property; the rest of its
    /// behaviour comes from BaseAnalysisNode.
    /// </summary>
    internal class FFTSpectrumMagPhaseSingleShotCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>Constructor for creating the node.</summary>
        /// <param name="viMethodCall">The underlying method call.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">Information on how to create the terminals.</param>
        public FFTSpectrumMagPhaseSingleShotCDBArrayNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <inheritdoc/>
        protected FFTSpectrumMagPhaseSingleShotCDBArrayNode(Node parentNode, FFTSpectrumMagPhaseSingleShotCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returning this class, not a base type, keeps the clone's OverloadGroupSubId equal to
            // the original's.
            return new FFTSpectrumMagPhaseSingleShotCDBArrayNode(newParentNode, this, copyInfo);
        }

        #region IOverloadGroup

        /// <inheritdoc/>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot");

        /// <inheritdoc/>
        public string OverloadGroupSubId => typeof(FFTSpectrumMagPhaseSingleShotCDBArrayNode).ToString();

        #endregion

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base step is awaited in full before any terminal is looked up by name.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Only L0 goes through the required test; the remaining checks in this method use the
            // recommended test.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }

        /// <inheritdoc />
        public Node OriginalNode { get; set; }
    }
}
