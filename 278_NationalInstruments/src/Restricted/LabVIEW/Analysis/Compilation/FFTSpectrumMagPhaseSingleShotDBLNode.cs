/*
 * Builds a compiler-graph analysis node overload from a source-model method call and checks its
 * wiring during type propagation. Only the call's Target is handed to BaseAnalysisNode.
 * CopyNodeInto clones the node under a new parent via the protected copy constructor, which keeps
 * the concrete type. The node shares its OverloadGroup with the array overloads here and has its
 * own type name as OverloadGroupSubId. Its terminal checks differ from those array overloads: it
 * also recommends L1, and it tests T0 and T1 where they test T1 and T2.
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
    /// The sub-identifier is typeof(FFTSpectrumMagPhaseSingleShotDBLNode).ToString(), which keeps
    /// this overload distinct from the array classes in the same group.
    /// </summary>
    internal class FFTSpectrumMagPhaseSingleShotDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>Constructor for creating the node.</summary>
        /// <param name="viMethodCall">The underlying method call.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">Information on how to create the terminals.</param>
        public FFTSpectrumMagPhaseSingleShotDBLNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <inheritdoc/>
        protected FFTSpectrumMagPhaseSingleShotDBLNode(Node parentNode, FFTSpectrumMagPhaseSingleShotDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The clone is created through the protected copy constructor with this as its source
            // and copyInfo passed through.
            return new FFTSpectrumMagPhaseSingleShotDBLNode(newParentNode, this, copyInfo);
        }

        #region IOverloadGroup

        /// <inheritdoc/>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot");

        /// <inheritdoc/>
        public string OverloadGroupSubId => typeof(FFTSpectrumMagPhaseSingleShotDBLNode).ToString();

        #endregion

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaited before the connection tests, so those tests see the node only after base
            // propagation has finished.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is the one required terminal; the other nine are recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));

            // T0 and T1 are tested here, whereas the array overloads test T1 and T2.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }

        /// <inheritdoc />
        public Node OriginalNode { get; set; }
    }
}
