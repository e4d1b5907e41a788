/*
 * Seven compiler-side analysis node classes follow one pattern on top of BaseAnalysisNode. A
 * public constructor builds each node from the source-model node of the same name by passing that
 * node's Target to the base. A protected copy constructor and CopyNodeInto let the node be
 * duplicated under a new parent. DoTypePropagationAsync first awaits the base propagation and then
 * passes a fixed list of terminals, looked up by name, to
 * SemanticAnalysisTools.TestRecommendedTerminalConnected. The classes keep no fields of their own,
 * so they differ only in which names they list: each waveform class checks its array counterpart's
 * names plus "B2", the triangle and sawtooth classes leave out "L3", and the noise class checks
 * the shortest set.
 */
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Node = NationalInstruments.Dfir.Node;

#nullable enable

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Compilation-side node built from the source-model WaveGeneratorSquareArrayNode. It declares
    /// no fields, so any state it carries is held by BaseAnalysisNode.
    /// </summary>
    internal class WaveGeneratorSquareArrayNode : BaseAnalysisNode
    {
        /// <summary>
        /// Only viMethodCall.Target is handed to the base constructor, and this class does not keep
        /// the source-model node.
        /// </summary>
        public WaveGeneratorSquareArrayNode(NationalInstruments.Analysis.SourceModel.WaveGeneratorSquareArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Called by CopyNodeInto below. It adds nothing beyond the base copy constructor because
        /// the class has no fields of its own to duplicate.
        /// </summary>
        protected WaveGeneratorSquareArrayNode(Node parentNode, WaveGeneratorSquareArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Building the copy through this class's own constructor makes the duplicate a
        /// WaveGeneratorSquareArrayNode again, so the copy still runs this class's terminal checks
        /// during type propagation.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WaveGeneratorSquareArrayNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Runs the base type propagation to completion and then checks twelve terminals one after
        /// another. The node, accessor and cancellation token are used only by the base call.
        /// </summary>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaited first, so the checks below run only after the base propagation has finished.
            // If the base call throws or is cancelled, none of the checks run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);


            // Each string must match a terminal name exactly, so renaming a terminal means
            // updating these strings in every class here that lists it. This array variant checks
            // twelve names and, unlike its waveform counterpart, leaves out "B2".
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
        }
    }

    /// <summary>
    /// Waveform counterpart of the square array node. Its construction and copying are the same,
    /// and it differs only in checking one more terminal.
    /// </summary>
    internal class WaveGeneratorSquareWaveformNode : BaseAnalysisNode
    {
        /// <summary>
        /// As with the array node, only the Target of the source-model node reaches the base
        /// constructor.
        /// </summary>
        public WaveGeneratorSquareWaveformNode(NationalInstruments.Analysis.SourceModel.WaveGeneratorSquareWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected WaveGeneratorSquareWaveformNode(Node parentNode, WaveGeneratorSquareWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Returns a new instance of this exact type, so a copied node keeps the thirteen-terminal
        /// check list below.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WaveGeneratorSquareWaveformNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Checks thirteen terminals after the base propagation: the twelve of
        /// WaveGeneratorSquareArrayNode in the same order, followed by "B2".
        /// </summary>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation must complete before the terminal checks, as in the other
            // classes in this file.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);


            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            // "B2" is the only terminal checked here that the square array node does not check.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
    }

    /// <summary>
    /// Triangle array node, with the same construction, copy and propagation shape as the square
    /// nodes but eleven terminal checks.
    /// </summary>
    internal class WaveGeneratorTriangleArrayNode : BaseAnalysisNode
    {
        public WaveGeneratorTriangleArrayNode(NationalInstruments.Analysis.SourceModel.WaveGeneratorTriangleArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected WaveGeneratorTriangleArrayNode(Node parentNode, WaveGeneratorTriangleArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Constructing this type rather than a base type keeps the eleven-terminal check list on
        /// copies.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WaveGeneratorTriangleArrayNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// After the awaited base call, checks eleven terminals: the square array list without
        /// "L3".
        /// </summary>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);


            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            // "L3" would sit between "L2" and "L4" in the square array list. Leaving it out is the
            // only difference from that list.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
        }
    }

    /// <summary>
    /// Triangle waveform node; its checks are the triangle array node's names plus "B2".
    /// </summary>
    internal class WaveGeneratorTriangleWaveformNode : BaseAnalysisNode
    {
        public WaveGeneratorTriangleWaveformNode(NationalInstruments.Analysis.SourceModel.WaveGeneratorTriangleWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected WaveGeneratorTriangleWaveformNode(Node parentNode, WaveGeneratorTriangleWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copies keep this concrete type and therefore its twelve-terminal check list.
            return new WaveGeneratorTriangleWaveformNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Checks twelve terminals after the base propagation. The set equals the triangle array
        /// set plus "B2", but the order differs, with "L4" and "R4" placed after "B1".
        /// </summary>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);


            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            // The last three checks come after the B terminals here rather than following the L,
            // T, R, B grouping used by the array nodes. The calls run in the listed order.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
    }

    /// <summary>
    /// Sawtooth array node. Its eleven checks are the same names, in the same order, as the
    /// triangle array node's.
    /// </summary>
    internal class WaveGeneratorSawtoothArrayNode : BaseAnalysisNode
    {
        public WaveGeneratorSawtoothArrayNode(NationalInstruments.Analysis.SourceModel.WaveGeneratorSawtoothArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected WaveGeneratorSawtoothArrayNode(Node parentNode, WaveGeneratorSawtoothArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copying through this constructor keeps the sawtooth array check list on the
            // duplicate.
            return new WaveGeneratorSawtoothArrayNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Awaits the base propagation, then checks the eleven terminals below.
        /// </summary>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);


            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            // As in the triangle array node, "L3" is not checked, so "L4" follows "L2" directly.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
        }
    }

    /// <summary>
    /// Sawtooth waveform node. Its twelve checks match the triangle waveform node name for name and
    /// in the same order.
    /// </summary>
    internal class WaveGeneratorSawtoothWaveformNode : BaseAnalysisNode
    {
        public WaveGeneratorSawtoothWaveformNode(NationalInstruments.Analysis.SourceModel.WaveGeneratorSawtoothWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected WaveGeneratorSawtoothWaveformNode(Node parentNode, WaveGeneratorSawtoothWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returns this exact type so copies keep the twelve-terminal list.
            return new WaveGeneratorSawtoothWaveformNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Awaits the base propagation, then checks twelve terminals: the sawtooth array set plus
        /// "B2".
        /// </summary>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);


            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            // "L4", "R4" and "B2" are checked last, after the B group, matching the triangle
            // waveform order.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
    }

    /// <summary>
    /// Uniform noise array node. It uses the same construction and copy pattern as the wave
    /// generator nodes but has the smallest check list.
    /// </summary>
    internal class NoiseGeneratorUniformArrayNode : BaseAnalysisNode
    {
        public NoiseGeneratorUniformArrayNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorUniformArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorUniformArrayNode(Node parentNode, NoiseGeneratorUniformArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copies are built as this type so they keep the eight-terminal check list.
            return new NoiseGeneratorUniformArrayNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Checks eight terminals after the base propagation. Compared with the square array list,
        /// it leaves out "L1", "L2", "R2" and "B0".
        /// </summary>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);


            // Unlike the triangle and sawtooth nodes, this list keeps "L3" but drops "L1" and
            // "L2", so "L3" follows "L0" directly.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
        }
    }
}
