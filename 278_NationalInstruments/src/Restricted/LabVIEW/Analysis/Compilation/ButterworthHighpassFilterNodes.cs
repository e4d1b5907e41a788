using System;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.LabVIEW.Analysis;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Analysis;
using NationalInstruments.Core;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    #region Nodes

    /// <summary>
    /// Compiler-side node for the single-channel highpass variant; it shares its overload group
    /// string with the multiple-channel highpass node, so both appear as one menu entry and are
    /// told apart only by OverloadGroupSubId.
    /// </summary>
    internal class ButterworthHighpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Construction & Copy
        /// <summary>
        /// Builds the node from the source-model call, binding to its Target; the source-model type
        /// is a different class with the same simple name in another namespace.
        /// </summary>
        public ButterworthHighpassFilterSingleChannelNode
        (
            NationalInstruments.Analysis.SourceModel.ButterworthHighpassFilterSingleChannelNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo
        )
            : base((viMethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto; all copied state lives in the base class
        /// because this class adds only OriginalNode, which is not copied here.
        /// </summary>
        protected ButterworthHighpassFilterSingleChannelNode(Node parentNode, ButterworthHighpassFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Each subclass must return its own type here, otherwise a copied node would lose its
            // terminal checks and its overload identity.
            return new ButterworthHighpassFilterSingleChannelNode(newParentNode, this, copyInfo);
        }
        #endregion
        #region Code

        /// <summary>
        /// Performs type propagation for primitive instance calls.
        /// </summary>
        /// <param name="node">Node being visited.</param>
        /// <param name="typePropagationAccessor">Accessor containing the type propagation functions.</param>
        /// <param name="cancellationToken">Allows for cooperative cancellation</param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs first so terminal types are settled before the wiring checks
            // below look at the terminals; the checks themselves change no types.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Only L0 is tested as required, so leaving it unwired is reported as an error-level
            // problem, while every other terminal listed here only draws a recommendation warning.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // The set of recommended terminals is L1, L3, L4, T0, R0 and R4; unlike the bandpass
            // and bandstop array nodes, this node checks neither L2 nor B0.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
        #endregion

        #region Overload Group

        /// <summary>
        /// OverloadGroup is used to group IOverloadGroup nodes into a single dropdown item when right clicking in the code panel.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Highpass Filter");

        /// <summary>
        /// Used to create distinction between members of an <see cref="IOverloadGroup.OverloadGroup"/>.
        /// A unique class name that maps to a unique <see cref="NationalInstruments.Restricted.LabVIEW.Analysis.TerminalProperties"/> should be used.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthHighpassFilterSingleChannelNode).ToString();

        /// <summary>
        /// The source version of the <see cref="Node"/> that created this <see cref="Node"/>.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }

    /// <summary>
    /// Compiler-side node for the multiple-channel highpass variant; it runs exactly the same
    /// terminal checks as the single-channel node and differs only in its source-model type and
    /// OverloadGroupSubId.
    /// </summary>
    internal class ButterworthHighpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Construction & Copy
        /// <summary>
        /// Binds to the Target of the multiple-channel source-model call; passing a single-channel
        /// call here does not compile because the parameter type differs.
        /// </summary>
        public ButterworthHighpassFilterMultipleChannelNode
        (
            NationalInstruments.Analysis.SourceModel.ButterworthHighpassFilterMultipleChannelNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo
        )
            : base((viMethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor reached only through CopyNodeInto; OriginalNode is left unset on the
        /// copy.
        /// </summary>
        protected ButterworthHighpassFilterMultipleChannelNode(Node parentNode, ButterworthHighpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copying must yield this same type so the overload grouping and wiring checks carry over
        /// to the copy.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ButterworthHighpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }
        #endregion
        #region Code
        /// <summary>
        /// Performs type propagation for primitive instance calls.
        /// </summary>
        /// <param name="node">Node being visited.</param>
        /// <param name="typePropagationAccessor">Accessor containing the type propagation functions.</param>
        /// <param name="cancellationToken">Allows for cooperative cancellation</param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base type propagation completes before the wiring checks so they see settled
            // terminals.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is the only required terminal; the remaining six checks only recommend wiring and
            // match the single-channel highpass set.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
        #endregion
        
        #region Overload Group

        /// <summary>
        /// OverloadGroup is used to group IOverloadGroup nodes into a single dropdown item when right clicking in the code panel.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Highpass Filter");

        /// <summary>
        /// Used to create distinction between members of an <see cref="IOverloadGroup.OverloadGroup"/>.
        /// A unique class name that maps to a unique <see cref="NationalInstruments.Restricted.LabVIEW.Analysis.TerminalProperties"/> should be used.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthHighpassFilterMultipleChannelNode).ToString();

        /// <summary>
        /// The source version of the <see cref="Node"/> that created this <see cref="Node"/>.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }

    /// <summary>
    /// Compiler-side node for the one-dimensional double-array bandpass variant; it joins the
    /// bandpass overload group with the 2D array, single-channel and multiple-channel variants.
    /// </summary>
    internal class ButterworthBandpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Construction & Copy
        /// <summary>
        /// Binds to the Target of the matching bandpass array source-model call.
        /// </summary>
        public ButterworthBandpassFilterDBLArrayNode
        (
            NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterDBLArrayNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo
        )
            : base((viMethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto; OriginalNode is not carried over.
        /// </summary>
        protected ButterworthBandpassFilterDBLArrayNode(Node parentNode, ButterworthBandpassFilterDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Returning this exact type keeps the copy in the bandpass overload group with the same
        /// sub-id.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ButterworthBandpassFilterDBLArrayNode(newParentNode, this, copyInfo);
        }
        #endregion
        #region Code
        /// <summary>
        /// Performs type propagation for primitive instance calls.
        /// </summary>
        /// <param name="node">Node being visited.</param>
        /// <param name="typePropagationAccessor">Accessor containing the type propagation functions.</param>
        /// <param name="cancellationToken">Allows for cooperative cancellation</param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation comes first so the checks below run against terminals whose types
            // are already worked out.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is required; L1 through L4, T0, R0, R4 and B0 are only recommended. The array
            // bandpass variants add L2 and B0 to the highpass set.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            // B0 is checked only on the array variants; the single-channel and multiple-channel
            // bandpass nodes do not test it.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }
        #endregion
        #region Overload Group

        /// <summary>
        /// OverloadGroup is used to group IOverloadGroup nodes into a single dropdown item when right clicking in the code panel.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Bandpass Filter");

        /// <summary>
        /// Used to create distinction between members of an <see cref="IOverloadGroup.OverloadGroup"/>.
        /// A unique class name that maps to a unique <see cref="NationalInstruments.Restricted.LabVIEW.Analysis.TerminalProperties"/> should be used.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthBandpassFilterDBLArrayNode).ToString();

        /// <summary>
        /// The source version of the <see cref="Node"/> that created this <see cref="Node"/>.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }

    /// <summary>
    /// Compiler-side node for the two-dimensional double-array bandpass variant; its checks match
    /// the one-dimensional array node exactly, so the two stay apart in the menu only through
    /// OverloadGroupSubId.
    /// </summary>
    internal class ButterworthBandpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Construction & Copy
        /// <summary>
        /// Binds to the Target of the 2D array bandpass source-model call.
        /// </summary>
        public ButterworthBandpassFilter2DDBLArrayNode
        (
            NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilter2DDBLArrayNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo
        )
            : base((viMethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor reached only through CopyNodeInto.
        /// </summary>
        protected ButterworthBandpassFilter2DDBLArrayNode(Node parentNode, ButterworthBandpassFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// The copy must keep this type so its sub-id stays distinct from the one-dimensional array
        /// node.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ButterworthBandpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
        }
        #endregion
        #region Code
        /// <summary>
        /// Performs type propagation for primitive instance calls.
        /// </summary>
        /// <param name="node">Node being visited.</param>
        /// <param name="typePropagationAccessor">Accessor containing the type propagation functions.</param>
        /// <param name="cancellationToken">Allows for cooperative cancellation</param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base type propagation runs before the wiring checks.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Same required and recommended set as the one-dimensional array bandpass node,
            // including L2 and B0.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }
        #endregion
        #region Overload Group

        /// <summary>
        /// OverloadGroup is used to group IOverloadGroup nodes into a single dropdown item when right clicking in the code panel.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Bandpass Filter");

        /// <summary>
        /// Used to create distinction between members of an <see cref="IOverloadGroup.OverloadGroup"/>.
        /// A unique class name that maps to a unique <see cref="NationalInstruments.Restricted.LabVIEW.Analysis.TerminalProperties"/> should be used.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthBandpassFilter2DDBLArrayNode).ToString();

        /// <summary>
        /// The source version of the <see cref="Node"/> that created this <see cref="Node"/>.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }

    /// <summary>
    /// Compiler-side node for the single-channel bandpass variant, in the same bandpass overload
    /// group as the array variants.
    /// </summary>
    internal class ButterworthBandpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Construction & Copy
        /// <summary>
        /// Binds to the Target of the single-channel bandpass source-model call.
        /// </summary>
        public ButterworthBandpassFilterSingleChannelNode
        (
            NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterSingleChannelNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo
        )
            : base((viMethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto.
        /// </summary>
        protected ButterworthBandpassFilterSingleChannelNode(Node parentNode, ButterworthBandpassFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Returning this type keeps the copy's overload sub-id and checks.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ButterworthBandpassFilterSingleChannelNode(newParentNode, this, copyInfo);
        }
        #endregion
        #region Code
        /// <summary>
        /// Performs type propagation for primitive instance calls.
        /// </summary>
        /// <param name="node">Node being visited.</param>
        /// <param name="typePropagationAccessor">Accessor containing the type propagation functions.</param>
        /// <param name="cancellationToken">Allows for cooperative cancellation</param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation runs before the wiring checks.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is required; L1 through L4, T0, R0 and R4 are recommended. Unlike the array
            // bandpass nodes, B0 is not checked here.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
        #endregion
        #region Overload Group

        /// <summary>
        /// OverloadGroup is used to group IOverloadGroup nodes into a single dropdown item when right clicking in the code panel.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Bandpass Filter");

        /// <summary>
        /// Used to create distinction between members of an <see cref="IOverloadGroup.OverloadGroup"/>.
        /// A unique class name that maps to a unique <see cref="NationalInstruments.Restricted.LabVIEW.Analysis.TerminalProperties"/> should be used.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthBandpassFilterSingleChannelNode).ToString();

        /// <summary>
        /// The source version of the <see cref="Node"/> that created this <see cref="Node"/>.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }

    /// <summary>
    /// Compiler-side node for the multiple-channel bandpass variant; its checks are identical to
    /// the single-channel bandpass node.
    /// </summary>
    internal class ButterworthBandpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Construction & Copy
        /// <summary>
        /// Binds to the Target of the multiple-channel bandpass source-model call.
        /// </summary>
        public ButterworthBandpassFilterMultipleChannelNode
        (
            NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterMultipleChannelNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo
        )
            : base((viMethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor reached only through CopyNodeInto.
        /// </summary>
        protected ButterworthBandpassFilterMultipleChannelNode(Node parentNode, ButterworthBandpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// The copy keeps this type so it remains a separate member of the bandpass overload group.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ButterworthBandpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }
        #endregion
        #region Code
        /// <summary>
        /// Performs type propagation for primitive instance calls.
        /// </summary>
        /// <param name="node">Node being visited.</param>
        /// <param name="typePropagationAccessor">Accessor containing the type propagation functions.</param>
        /// <param name="cancellationToken">Allows for cooperative cancellation</param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation runs before the wiring checks.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Same check set as the single-channel bandpass node: L0 required, B0 not tested.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
        #endregion
        #region Overload Group
        /// <summary>
        /// OverloadGroup is used to group IOverloadGroup nodes into a single dropdown item when right clicking in the code panel.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Bandpass Filter");

        /// <summary>
        /// Used to create distinction between members of an <see cref="IOverloadGroup.OverloadGroup"/>.
        /// A unique class name that maps to a unique <see cref="NationalInstruments.Restricted.LabVIEW.Analysis.TerminalProperties"/> should be used.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthBandpassFilterMultipleChannelNode).ToString();

        /// <summary>
        /// The source version of the <see cref="Node"/> that created this <see cref="Node"/>.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }

    /// <summary>
    /// Compiler-side node for the double-array bandstop variant; it is the only node shown in the
    /// bandstop overload group.
    /// </summary>
    internal class ButterworthBandstopFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Construction & Copy
        /// <summary>
        /// Binds to the Target of the bandstop array source-model call.
        /// </summary>
        public ButterworthBandstopFilterDBLArrayNode
        (
            NationalInstruments.Analysis.SourceModel.ButterworthBandstopFilterDBLArrayNode viMethodCall,
            Node parentNode,
            PluginNodeTerminalInfo terminalInfo
        )
            : base((viMethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto.
        /// </summary>
        protected ButterworthBandstopFilterDBLArrayNode(Node parentNode, ButterworthBandstopFilterDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Returning this exact type keeps the copy in the bandstop overload group.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ButterworthBandstopFilterDBLArrayNode(newParentNode, this, copyInfo);
        }
        #endregion
        #region Code
        /// <summary>
        /// Performs type propagation for primitive instance calls.
        /// </summary>
        /// <param name="node">Node being visited.</param>
        /// <param name="typePropagationAccessor">Accessor containing the type propagation functions.</param>
        /// <param name="cancellationToken">Allows for cooperative cancellation</param>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation runs before the wiring checks.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is required; L1 through L4, T0, R0, R4 and B0 are recommended, matching the
            // bandpass array nodes.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
        }
        #endregion
        #region Overload Group

        /// <summary>
        /// OverloadGroup is used to group IOverloadGroup nodes into a single dropdown item when right clicking in the code panel.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Butterworth Bandstop Filter");

        /// <summary>
        /// Used to create distinction between members of an <see cref="IOverloadGroup.OverloadGroup"/>.
        /// A unique class name that maps to a unique <see cref="NationalInstruments.Restricted.LabVIEW.Analysis.TerminalProperties"/> should be used.
        /// </summary>
        public string OverloadGroupSubId => typeof(ButterworthBandstopFilterDBLArrayNode).ToString();

        /// <summary>
        /// The source version of the <see cref="Node"/> that created this <see cref="Node"/>.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }
    #endregion
}
