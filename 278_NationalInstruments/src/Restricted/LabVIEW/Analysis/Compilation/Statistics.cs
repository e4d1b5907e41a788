using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;

#region Histogram SingleShot

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Dataflow node for the single-shot histogram on a single channel of a DBL array. It shares
    /// the HistogramSingleShot overload group with the multiple-channel variant, and its type name
    /// is the sub-id that tells the two apart.
    /// </summary>
    internal class HistogramSingleShotDBLArraySingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Creates a new dataflow node from a <see cref="NationalInstruments.SourceModel.MethodCall"/>.
        /// </summary>
        /// <param name="viMethodCall">The <see cref="NationalInstruments.SourceModel.MethodCall"/> that represents the framework function call in the <see cref="VirtualInstrument"/>.</param>
        /// <param name="parentNode">The parent <see cref="Node"/> in the dataflow intermediate representation.</param>
        /// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo"/> containing terminals to add to the new node.</param>
        public HistogramSingleShotDBLArraySingleChannelNode(NationalInstruments.Analysis.SourceModel.HistogramSingleShotDBLArraySingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Creates a new dataflow node from a given node that is a member of
        /// the node copy set <paramref name="nodeCopyInfo"/>.
        /// </summary>
        /// <param name="parentNode">The location to put the newly cloned node in the dataflow IR.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">A <see cref="NodeCopyInfo"/> object containing information related to this instance of the copy.</param>
        protected HistogramSingleShotDBLArraySingleChannelNode(Node parentNode, HistogramSingleShotDBLArraySingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// This function is used to support copy operations on a dataflow node. When called, the dataflow node should copy itself
        /// into the ancestor <see cref="DfirRoot"/>. This function is called during user copy and cut operations, e.g. ctrl-c, ctrl-x.
        /// </summary>
        /// <param name="newParentNode">The location to put the newly cloned node in the dataflow IR.</param>
        /// <param name="copyInfo">A <see cref="NodeCopyInfo"/> object containing information related to this instance of the copy.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy must be this concrete type, not the base class. Otherwise the copy would
            // report a different OverloadGroupSubId and would lose the terminal checks this class
            // overrides.
            return new HistogramSingleShotDBLArraySingleChannelNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc cref="Node"/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base type propagation runs first so that the terminals looked up below already carry
            // their propagated types before any wiring checks report on them.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is the only required terminal on this node. Leaving it unwired is reported as a
            // required-terminal problem, while every terminal after it is only checked as
            // recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // The recommended checks cover the remaining inputs and outputs in a fixed order.
            // Unlike the continuous variants, the single-shot list has no T0 entry, so T0 is never
            // checked here.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            // T1 is checked here, but T0 is not checked for single-shot nodes.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }

        /// <inheritdoc cref="IOverloadGroup.OverloadGroup"/>
        public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Statistics:HistogramSingleShot");

        /// <inheritdoc cref="IOverloadGroup.OverloadGroupSubId"/>
        public string OverloadGroupSubId => typeof(HistogramSingleShotDBLArraySingleChannelNode).ToString();

        /// <inheritdoc cref="IOverloadGroup.OriginalNode"/>
        public Node OriginalNode { get; set; }
    }

    /// <summary>
    /// Dataflow node for the single-shot histogram on multiple channels of a DBL array. It is in
    /// the same overload group as the single-channel variant, so the two are interchangeable. Its
    /// own type name keeps its sub-id unique.
    /// </summary>
    internal class HistogramSingleShotDBLArrayMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Creates a new dataflow node from a <see cref="NationalInstruments.SourceModel.MethodCall"/>.
        /// </summary>
        /// <param name="viMethodCall">The <see cref="NationalInstruments.SourceModel.MethodCall"/> that represents the framework function call in the <see cref="VirtualInstrument"/>.</param>
        /// <param name="parentNode">The parent <see cref="Node"/> in the dataflow intermediate representation.</param>
        /// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo"/> containing terminals to add to the new node.</param>
        public HistogramSingleShotDBLArrayMultipleChannelNode(NationalInstruments.Analysis.SourceModel.HistogramSingleShotDBLArrayMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Creates a new dataflow node from a given node that is a member of
        /// the node copy set <paramref name="nodeCopyInfo"/>.
        /// </summary>
        /// <param name="parentNode">The location to put the newly cloned node in the dataflow IR.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">A <see cref="NodeCopyInfo"/> object containing information related to this instance of the copy.</param>
        protected HistogramSingleShotDBLArrayMultipleChannelNode(Node parentNode, HistogramSingleShotDBLArrayMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// This function is used to support copy operations on a dataflow node. When called, the dataflow node should copy itself
        /// into the ancestor <see cref="DfirRoot"/>. This function is called during user copy and cut operations, e.g. ctrl-c, ctrl-x.
        /// </summary>
        /// <param name="newParentNode">The location to put the newly cloned node in the dataflow IR.</param>
        /// <param name="copyInfo">A <see cref="NodeCopyInfo"/> object containing information related to this instance of the copy.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Builds a copy of this same concrete type so the overload sub-id and the terminal
            // checks carry over to the copy.
            return new HistogramSingleShotDBLArrayMultipleChannelNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc cref="Node"/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation must finish before the terminal checks, because the checks read the
            // terminals it has just typed.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is required. A missing wire here is raised with a required-terminal check, not a
            // recommendation.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // The remaining terminals are only recommended, and they follow the same list as the
            // single-channel single-shot node.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }

        /// <inheritdoc cref="IOverloadGroup.OverloadGroup"/>
        public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Statistics:HistogramSingleShot");

        /// <inheritdoc cref="IOverloadGroup.OverloadGroupSubId"/>
        public string OverloadGroupSubId => typeof(HistogramSingleShotDBLArrayMultipleChannelNode).ToString();

        /// <inheritdoc cref="IOverloadGroup.OriginalNode"/>
        public Node OriginalNode { get; set; }
    }
}

#endregion

#region Histogram Continuous

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Dataflow node for the continuous histogram on a single waveform channel. It belongs to the
    /// HistogramContinuous group, which is a separate group from the single-shot one, so a
    /// continuous node is never offered as an overload of a single-shot node.
    /// </summary>
    internal class HistogramContinuousWfmSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Creates a new dataflow node from a <see cref="NationalInstruments.SourceModel.MethodCall"/>.
        /// </summary>
        /// <param name="viMethodCall">The <see cref="NationalInstruments.SourceModel.MethodCall"/> that represents the framework function call in the <see cref="VirtualInstrument"/>.</param>
        /// <param name="parentNode">The parent <see cref="Node"/> in the dataflow intermediate representation.</param>
        /// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo"/> containing terminals to add to the new node.</param>
        public HistogramContinuousWfmSingleChannelNode(NationalInstruments.Analysis.SourceModel.HistogramContinuousWfmSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Creates a new dataflow node from a given node that is a member of
        /// the node copy set <paramref name="nodeCopyInfo"/>.
        /// </summary>
        /// <param name="parentNode">The location to put the newly cloned node in the dataflow IR.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">A <see cref="NodeCopyInfo"/> object containing information related to this instance of the copy.</param>
        protected HistogramContinuousWfmSingleChannelNode(Node parentNode, HistogramContinuousWfmSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// This function is used to support copy operations on a dataflow node. When called, the dataflow node should copy itself
        /// into the ancestor <see cref="DfirRoot"/>. This function is called during user copy and cut operations, e.g. ctrl-c, ctrl-x.
        /// </summary>
        /// <param name="newParentNode">The location to put the newly cloned node in the dataflow IR.</param>
        /// <param name="copyInfo">A <see cref="NodeCopyInfo"/> object containing information related to this instance of the copy.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returns a copy of the same concrete type so the copy keeps its group membership and
            // overridden checks.
            return new HistogramContinuousWfmSingleChannelNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc cref="Node"/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs before the wiring checks so the terminals are fully typed when
            // they are tested.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is the one required terminal. Every other terminal is recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            // Continuous variants also check T0, which the single-shot variants never check. Keep
            // this list matched across the three continuous classes so that swapping overloads
            // gives the same warnings.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }

        /// <inheritdoc cref="IOverloadGroup.OverloadGroup"/>
        public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Statistics:HistogramContinuous");

        /// <inheritdoc cref="IOverloadGroup.OverloadGroupSubId"/>
        public string OverloadGroupSubId => typeof(HistogramContinuousWfmSingleChannelNode).ToString();

        /// <inheritdoc cref="IOverloadGroup.OriginalNode"/>
        public Node OriginalNode { get; set; }
    }

    /// <summary>
    /// Dataflow node for the continuous histogram on multiple waveform channels. It shares the
    /// HistogramContinuous group with the single-channel waveform node and the single-channel DBL
    /// array node.
    /// </summary>
    internal class HistogramContinuousWfmMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Creates a new dataflow node from a <see cref="NationalInstruments.SourceModel.MethodCall"/>.
        /// </summary>
        /// <param name="viMethodCall">The <see cref="NationalInstruments.SourceModel.MethodCall"/> that represents the framework function call in the <see cref="VirtualInstrument"/>.</param>
        /// <param name="parentNode">The parent <see cref="Node"/> in the dataflow intermediate representation.</param>
        /// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo"/> containing terminals to add to the new node.</param>
        public HistogramContinuousWfmMultipleChannelNode(NationalInstruments.Analysis.SourceModel.HistogramContinuousWfmMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Creates a new dataflow node from a given node that is a member of
        /// the node copy set <paramref name="nodeCopyInfo"/>.
        /// </summary>
        /// <param name="parentNode">The location to put the newly cloned node in the dataflow IR.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">A <see cref="NodeCopyInfo"/> object containing information related to this instance of the copy.</param>
        protected HistogramContinuousWfmMultipleChannelNode(Node parentNode, HistogramContinuousWfmMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// This function is used to support copy operations on a dataflow node. When called, the dataflow node should copy itself
        /// into the ancestor <see cref="DfirRoot"/>. This function is called during user copy and cut operations, e.g. ctrl-c, ctrl-x.
        /// </summary>
        /// <param name="newParentNode">The location to put the newly cloned node in the dataflow IR.</param>
        /// <param name="copyInfo">A <see cref="NodeCopyInfo"/> object containing information related to this instance of the copy.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy is created as this exact type so that its sub-id, which comes from the type
            // name, stays the same.
            return new HistogramContinuousWfmMultipleChannelNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc cref="Node"/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base type propagation runs first so that the later terminal checks see typed
            // terminals.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 must be wired. Every other terminal only produces a recommendation when it is
            // unwired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            // T0 is recommended here, just as it is in every continuous variant.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }

        /// <inheritdoc cref="IOverloadGroup.OverloadGroup"/>
        public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Statistics:HistogramContinuous");

        /// <inheritdoc cref="IOverloadGroup.OverloadGroupSubId"/>
        public string OverloadGroupSubId => typeof(HistogramContinuousWfmMultipleChannelNode).ToString();

        /// <inheritdoc cref="IOverloadGroup.OriginalNode"/>
        public Node OriginalNode { get; set; }
    }

    /// <summary>
    /// Dataflow node for the continuous histogram on a single channel of a DBL array. It is in the
    /// HistogramContinuous group together with the two waveform variants, and its type name serves
    /// as the distinct sub-id.
    /// </summary>
    internal class HistogramContinuousDBLArraySingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Creates a new dataflow node from a <see cref="NationalInstruments.SourceModel.MethodCall"/>.
        /// </summary>
        /// <param name="viMethodCall">The <see cref="NationalInstruments.SourceModel.MethodCall"/> that represents the framework function call in the <see cref="VirtualInstrument"/>.</param>
        /// <param name="parentNode">The parent <see cref="Node"/> in the dataflow intermediate representation.</param>
        /// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo"/> containing terminals to add to the new node.</param>
        public HistogramContinuousDBLArraySingleChannelNode(NationalInstruments.Analysis.SourceModel.HistogramContinuousDBLArraySingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Creates a new dataflow node from a given node that is a member of
        /// the node copy set <paramref name="nodeCopyInfo"/>.
        /// </summary>
        /// <param name="parentNode">The location to put the newly cloned node in the dataflow IR.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">A <see cref="NodeCopyInfo"/> object containing information related to this instance of the copy.</param>
        protected HistogramContinuousDBLArraySingleChannelNode(Node parentNode, HistogramContinuousDBLArraySingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// This function is used to support copy operations on a dataflow node. When called, the dataflow node should copy itself
        /// into the ancestor <see cref="DfirRoot"/>. This function is called during user copy and cut operations, e.g. ctrl-c, ctrl-x.
        /// </summary>
        /// <param name="newParentNode">The location to put the newly cloned node in the dataflow IR.</param>
        /// <param name="copyInfo">A <see cref="NodeCopyInfo"/> object containing information related to this instance of the copy.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Constructs this concrete type so the copy remains a member of the same overload
            // group under the same sub-id.
            return new HistogramContinuousDBLArraySingleChannelNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc cref="Node"/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation has to run first so the terminals are typed before they are
            // checked.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Only L0 is required.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            // T0 is included as recommended, which matches the other continuous nodes and differs
            // from the single-shot ones.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }

        /// <inheritdoc cref="IOverloadGroup.OverloadGroup"/>
        public string OverloadGroup => NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Math:Statistics:HistogramContinuous");

        /// <inheritdoc cref="IOverloadGroup.OverloadGroupSubId"/>
        public string OverloadGroupSubId => typeof(HistogramContinuousDBLArraySingleChannelNode).ToString();

        /// <inheritdoc cref="IOverloadGroup.OriginalNode"/>
        public Node OriginalNode { get; set; }
    }
}

#endregion
