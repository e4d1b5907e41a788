/*
 * Represents a compiler-graph analysis node overload built from a source-model method call and
 * validates its terminals during type propagation. The public constructor forwards the call's
 * Target to BaseAnalysisNode, and CopyNodeInto clones the node under a new parent through the
 * protected copy constructor. Unlike the FFT classes here, its OverloadGroup is "Multiple Tone
 * Measurements", so it is grouped apart from them. Its type name serves as OverloadGroupSubId.
 * After the base propagation completes, L0 is tested as required and eleven other terminals as
 * recommended, and no B terminal is tested.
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
    /// OverloadGroupSubId resolves to
    /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode,
    /// the namespace-qualified type name, so moving or renaming the class changes it.
    /// </summary>
    internal class ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>Constructor for creating the node.</summary>
        /// <param name="viMethodCall">The underlying method call.</param>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">Information on how to create the terminals.</param>
        public ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode(NationalInstruments.Analysis.SourceModel.ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <inheritdoc/>
        protected ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode(Node parentNode, ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Uses the protected copy constructor, so the copy remains this class and keeps the
            // same group, sub-identifier and checks.
            return new ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode(newParentNode, this, copyInfo);
        }

        #region IOverloadGroup

        /// <inheritdoc/>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Multiple Tone Measurements");

        /// <inheritdoc/>
        public string OverloadGroupSubId => typeof(ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode).ToString();

        #endregion

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Must finish before the terminal tests below, and an exception here prevents all of
            // them from running.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is required; L1 through L3, T0, T1 and R0 through R2 are recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));

            // These three come after the R group but use the same recommended test as the checks
            // above them.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        /// <inheritdoc />
        public Node OriginalNode { get; set; }
    }
}
