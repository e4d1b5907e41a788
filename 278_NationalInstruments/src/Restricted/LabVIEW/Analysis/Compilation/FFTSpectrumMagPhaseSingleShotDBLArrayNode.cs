/*
 * Presents one overload of an analysis node to the compiler and validates its connections during
 * type propagation. The public constructor takes a source-model method call and forwards its
 * Target to BaseAnalysisNode. CopyNodeInto uses the protected copy constructor, so a copy under a
 * new parent keeps this concrete type. Its OverloadGroup string is shared with the other Mag-Phase
 * Single-Shot overloads, and its OverloadGroupSubId is its own type name. DoTypePropagationAsync
 * awaits the base implementation and then tests terminals by name.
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
    /// Two instances of this class share an OverloadGroupSubId, because it depends only on the type
    /// and not on the instance.
    /// </summary>
    internal class FFTSpectrumMagPhaseSingleShotDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>Constructor for creating the node.</summary>
        /// <param name="viMethodCall">The underlying method call.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">Information on how to create the terminals.</param>
        public FFTSpectrumMagPhaseSingleShotDBLArrayNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <inheritdoc/>
        protected FFTSpectrumMagPhaseSingleShotDBLArrayNode(Node parentNode, FFTSpectrumMagPhaseSingleShotDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The protected copy constructor receives this together with copyInfo, which is passed
            // on unchanged to the base.
            return new FFTSpectrumMagPhaseSingleShotDBLArrayNode(newParentNode, this, copyInfo);
        }

        #region IOverloadGroup

        /// <inheritdoc/>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot");

        /// <inheritdoc/>
        public string OverloadGroupSubId => typeof(FFTSpectrumMagPhaseSingleShotDBLArrayNode).ToString();

        #endregion

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Runs to completion before the checks that follow, and an exception here means no
            // terminal is tested.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is required; L2 and L4, T1 and T2, R0, R1 and R4, and B0 are tested as
            // recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));

            // The R group uses R0, R1 and R4, and tests nothing for R2 or R3.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }

        /// <inheritdoc />
        public Node OriginalNode { get; set; }
    }
}
