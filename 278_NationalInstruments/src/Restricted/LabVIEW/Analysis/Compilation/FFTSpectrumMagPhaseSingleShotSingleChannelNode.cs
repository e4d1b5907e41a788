/*
 * Six compiler nodes stand in for six FFT Spectrum Mag-Phase source-model calls, which differ by
 * single-shot or continuous, single or multiple channel, and plain or CDB. Each node is built from
 * its source-model call and can clone itself into a new parent through a protected copy
 * constructor. In type propagation it first awaits the base pass, then checks that its terminals
 * are wired. Through IOverloadGroup, the four single-shot nodes share one group string and the two
 * continuous nodes share another, and each node's own type name tells them apart within the group.
 */
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

using NationalInstruments.Analysis.SourceModel;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Compiler node for the single-shot, single-channel call; both its terminal checks and its
    /// overload group match the other three single-shot nodes.
    /// </summary>
    internal class FFTSpectrumMagPhaseSingleShotSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only the source call's Target reaches the base constructor, together with the parent and
        /// terminal info; no other part of the source call is kept by this node.
        /// </summary>
        public FFTSpectrumMagPhaseSingleShotSingleChannelNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// Used only by CopyNodeInto; the base copy constructor does all the copying, since this
        /// class adds no state of its own.
        /// </summary>
        protected FFTSpectrumMagPhaseSingleShotSingleChannelNode(Node parentNode, FFTSpectrumMagPhaseSingleShotSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        /// <summary>
        /// Each subclass must override this with its own type so that a copy made by the framework
        /// is the same concrete class, keeping its terminal checks and overload identity; a
        /// base-class clone would lose both.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FFTSpectrumMagPhaseSingleShotSingleChannelNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The node argument and the accessor are passed on to the base pass unchanged; the
        /// terminal checks after it look up terminals on this node by name, not on the node
        /// argument.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {

            // Awaited first, so the wiring checks run only after the base propagation has finished
            // with this node's terminals.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is the only terminal sent to the required-terminal test; the other seven below go
            // to the recommended test. The single-shot nodes check eight terminals in all, and
            // none of them checks L3, T0, R2 or R3.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        /// <summary>
        /// Not localized on purpose through the helper; all four single-shot nodes return this same
        /// string, so changing it here alone would split this node away from its siblings.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot");

        /// <summary>
        /// Type.ToString gives the namespace-qualified class name, so the id is unique within the
        /// group but changes if the class is renamed or moved to another namespace.
        /// </summary>
        public string OverloadGroupSubId => typeof(FFTSpectrumMagPhaseSingleShotSingleChannelNode).ToString();

        /// <summary>
        /// Settable by outside code; the constructors shown never assign it, so it stays null until
        /// something else sets it.
        /// </summary>
        public Node OriginalNode { get; set; }
    }
    /// <summary>
    /// Multiple-channel form of the single-shot node. Its terminal checks and overload group are
    /// identical to those of the single-channel node; only the source-model type and the sub-id
    /// differ.
    /// </summary>
    internal class FFTSpectrumMagPhaseSingleShotMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        public FFTSpectrumMagPhaseSingleShotMultipleChannelNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected FFTSpectrumMagPhaseSingleShotMultipleChannelNode(Node parentNode, FFTSpectrumMagPhaseSingleShotMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        /// <summary>
        /// Same copy path as the other nodes: the override names this exact class so that clones
        /// keep their type.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FFTSpectrumMagPhaseSingleShotMultipleChannelNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The same eight terminals as the single-channel single-shot node, in the same order,
            // with only L0 required.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot");

        /// <summary>
        /// Distinguishes this node from the single-channel version, which returns the same
        /// OverloadGroup string.
        /// </summary>
        public string OverloadGroupSubId => typeof(FFTSpectrumMagPhaseSingleShotMultipleChannelNode).ToString();

        public Node OriginalNode { get; set; }
    }
    /// <summary>
    /// CDB variant of the single-channel single-shot node; the shown code treats it exactly like
    /// the plain variant, with the same eight checks and the same group, so any difference lies in
    /// the source-model type it wraps.
    /// </summary>
    internal class FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        public FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode(Node parentNode, FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Base propagation first, then the same wiring checks as the plain single-shot nodes; a
        /// new terminal on this variant would need its own check added here.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        /// <summary>
        /// Shared with the plain single-shot nodes, so CDB and non-CDB forms are overloads of one
        /// group.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot");

        public string OverloadGroupSubId => typeof(FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode).ToString();

        public Node OriginalNode { get; set; }
    }
    /// <summary>
    /// Multiple-channel CDB single-shot node, the last of the four members of the single-shot
    /// overload group.
    /// </summary>
    internal class FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        public FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode(Node parentNode, FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Same check list as the other single-shot nodes: L0 required, and L2, L4, T1, T2, R0,
            // R1, R4 recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot");
        /// <summary>
        /// With four classes sharing one group string, this type-name id is the only value that
        /// tells them apart.
        /// </summary>
        public string OverloadGroupSubId => typeof(FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode).ToString();

        public Node OriginalNode { get; set; }
    }
    /// <summary>
    /// Continuous, single-channel node; it belongs to a separate overload group from the
    /// single-shot nodes and checks a larger set of terminals.
    /// </summary>
    internal class FFTSpectrumMagPhaseContinuousSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        public FFTSpectrumMagPhaseContinuousSingleChannelNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuousSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected FFTSpectrumMagPhaseContinuousSingleChannelNode(Node parentNode, FFTSpectrumMagPhaseContinuousSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FFTSpectrumMagPhaseContinuousSingleChannelNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // As in the single-shot nodes, the base pass must finish before any wiring check runs.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Twelve terminals are checked here. L0 is again the only required one, and compared
            // with the single-shot list the recommended ones also include L3, T0, R2 and R3.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        /// <summary>
        /// A different group string from the single-shot nodes, so continuous and single-shot forms
        /// are never overloads of each other.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous");

        public string OverloadGroupSubId => typeof(FFTSpectrumMagPhaseContinuousSingleChannelNode).ToString();

        public Node OriginalNode { get; set; }
    }
    /// <summary>
    /// Continuous, multiple-channel node, the second member of the continuous overload group.
    /// </summary>
    internal class FFTSpectrumMagPhaseContinuousMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        public FFTSpectrumMagPhaseContinuousMultipleChannelNode(NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuousMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected FFTSpectrumMagPhaseContinuousMultipleChannelNode(Node parentNode, FFTSpectrumMagPhaseContinuousMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FFTSpectrumMagPhaseContinuousMultipleChannelNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The same twelve terminals as the continuous single-channel node, but L4, T2 and R4
            // come last; when syncing the lists, compare them as sets rather than line by line.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        /// <summary>
        /// Must match the continuous single-channel node's string exactly for both to fall in one
        /// overload group.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous");

        /// <summary>
        /// Type-based id that separates this node from its single-channel sibling within the
        /// continuous group.
        /// </summary>
        public string OverloadGroupSubId => typeof(FFTSpectrumMagPhaseContinuousMultipleChannelNode).ToString();

        /// <summary>
        /// Same settable slot as on the other nodes; nothing in this class reads or writes it.
        /// </summary>
        public Node OriginalNode { get; set; }
    }
}
