/*
 * Defines a compiler-side analysis node overload that is created from a source-model method call
 * and validates its wiring during type propagation. Only the call's Target reaches
 * BaseAnalysisNode. Copies are made by CopyNodeInto through the protected copy constructor, so a
 * clone stays the same concrete type. The node shares its OverloadGroup string with the other
 * Mag-Phase Single-Shot overloads and is told apart from them by its type-name sub-identifier.
 * Type propagation runs the base logic first and then tests named terminals.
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
    /// The public constructor keeps no reference to viMethodCall itself; everything it passes to
    /// the base comes from viMethodCall.Target.
    /// </summary>
    internal class FFTSpectrumMagPhaseSingleShot2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>Constructor for creating the node.</summary>
        /// <param name="viMethodCall">The underlying method call.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">Information on how to create the terminals.</param>
        public FFTSpectrumMagPhaseSingleShot2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShot2DDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <inheritdoc/>
        protected FFTSpectrumMagPhaseSingleShot2DDBLArrayNode(Node parentNode, FFTSpectrumMagPhaseSingleShot2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new node is placed under newParentNode, and this instance is supplied as the
            // source for the copy.
            return new FFTSpectrumMagPhaseSingleShot2DDBLArrayNode(newParentNode, this, copyInfo);
        }

        #region IOverloadGroup

        /// <inheritdoc/>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot");

        /// <inheritdoc/>
        public string OverloadGroupSubId => typeof(FFTSpectrumMagPhaseSingleShot2DDBLArrayNode).ToString();

        #endregion

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Must complete before the connection tests, because they follow it in sequence; an
            // exception here skips all of them.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is tested as required, while L2, L4, T1, T2, R0, R1, R4 and B0 are only
            // recommended.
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
