/*
 * Represents one overload of an analysis node in the compiler's node graph and checks how it is
 * wired. The public constructor builds the node from a source-model method call by passing only
 * that call's Target to BaseAnalysisNode. CopyNodeInto clones the node under a new parent through
 * the protected copy constructor. OverloadGroup returns the same string as the other Mag-Phase
 * Single-Shot classes here, while OverloadGroupSubId comes from this class's own type.
 * DoTypePropagationAsync lets the base class finish before it tests terminals by name.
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
    /// OverloadGroupSubId is typeof(...).ToString(), which is the namespace-qualified name, here
    /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseSingleShot2DCDBArrayNode,
    /// so renaming or moving the class changes that identifier.
    /// </summary>
    internal class FFTSpectrumMagPhaseSingleShot2DCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>Constructor for creating the node.</summary>
        /// <param name="viMethodCall">The underlying method call.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">Information on how to create the terminals.</param>
        public FFTSpectrumMagPhaseSingleShot2DCDBArrayNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShot2DCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <inheritdoc/>
        protected FFTSpectrumMagPhaseSingleShot2DCDBArrayNode(Node parentNode, FFTSpectrumMagPhaseSingleShot2DCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Goes through the protected copy constructor, so the copy is this same class and
            // keeps its sub-identifier and terminal checks; copyInfo is passed along unchanged.
            return new FFTSpectrumMagPhaseSingleShot2DCDBArrayNode(newParentNode, this, copyInfo);
        }

        #region IOverloadGroup

        /// <inheritdoc/>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot");

        /// <inheritdoc/>
        public string OverloadGroupSubId => typeof(FFTSpectrumMagPhaseSingleShot2DCDBArrayNode).ToString();

        #endregion

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaited first, so the checks below run only after base propagation has finished, and
            // none of them run if it throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is the one required terminal; the other eight checks only recommend a connection.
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
