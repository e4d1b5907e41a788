/*
 * Represents waveform decrement as a node built on the unary waveform base. Create labels the
 * terminals "x" and "x-1", and CopyNodeInto clones the node under a new parent.
 * ScriptPrimitiveCode places a DecrementPrimitive, wires the given input terminal to it, and hands
 * its output terminal back to the caller. The node registers under the "NI:Decrement" overload
 * group, with its full type name as the sub-id.
 */
namespace NationalInstruments.VI.Dfir
{
    using System.Collections.Generic;
    using NationalInstruments.CommonModel;
    using Dfir = NationalInstruments.Dfir;
    using SourceModelIdSource = NationalInstruments.Dfir.SourceModelIdSource;

    /// <summary>
    /// A node that performs wf-1.
    /// </summary>
    public sealed class WaveformDecrementNode : WaveformUnaryNode, Dfir.IOverloadGroup
    {
        private WaveformDecrementNode(Dfir.Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) : base(parentNode, terminalInfo) { }

        private WaveformDecrementNode(Dfir.Node parentNode, Dfir.Plugin.PluginNode nodeToCopy, Dfir.NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }
        /// <summary>
        /// Creates a <see cref="WaveformDecrementNode"/> in the specified diagram.
        /// </summary>
        /// <param name="diagram"><see cref="Dfir.Diagram"/> in which to create the node.</param>
        public static WaveformDecrementNode Create(Dfir.Diagram diagram)
        {
            // The interpolated string has no placeholders, so the output label is just x-1.
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo = CreateTerminalData("x", $"x-1");
            return new WaveformDecrementNode(diagram, terminalInfo);
        }
        /// <inheritdoc/>
        protected override Dfir.Node CopyNodeInto(Dfir.Node newParentNode, Dfir.NodeCopyInfo copyInfo)
        {
            // The copy constructor passes this node and the copy info to the base class, which
            // produces the clone under newParentNode.
            return new WaveformDecrementNode(newParentNode, this, copyInfo);
        }
        /// <inheritdoc/>
        protected override void ScriptPrimitiveCode(Dfir.Diagram diagram, Dfir.Terminal inputTerminal, out Dfir.Terminal outputTerminal)
        {
            var op = Dfir.DecrementPrimitive.Create(diagram);
            // The wire is tagged with GraphicSource as its source-model id, as in the
            // complex-conjugate node.
            Dfir.WiringHelpers.WireTogether(inputTerminal, op.InputTerminal, SourceModelIdSource.GraphicSource);
            outputTerminal = op.OutputTerminal;
        }

        /// <inheritdoc/>
        public string OverloadGroup { get { return "NI:Decrement"; } }

        /// <inheritdoc/>
        public string OverloadGroupSubId { get { return typeof(WaveformDecrementNode).ToString(); } }

        /// <inheritdoc/>
        public Dfir.Node OriginalNode { get; set; }

        /// <inheritdoc/>
        NationalInstruments.CommonModel.SideIndex Dfir.IOverloadGroup.GetSideIndexFromTerminal(Dfir.Terminal terminal)
        {
            // Explicit interface implementation that only forwards to the base class's
            // GetSideIndexFromTerminal.
            return base.GetSideIndexFromTerminal(terminal);
        }
    }
}
