/*
 * Defines the waveform version of rounding toward negative infinity (floor). Terminals come from
 * CreateTerminalData on the WaveformUnaryNode base. The ScriptPrimitiveCode override places a
 * RoundTowardNegativeInfinityPrimitive on the given diagram, wires the supplied input into it and
 * returns the primitive's output terminal. Create builds fresh nodes, and CopyNodeInto clones them
 * with the same concrete type.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Waveform Round Toward Negative Infinity node.
    /// </summary>
    public sealed class WaveformRoundTowardNegativeInfinityNode : WaveformUnaryNode, IOverloadGroup
    {
        private WaveformRoundTowardNegativeInfinityNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private WaveformRoundTowardNegativeInfinityNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Create a Waveform Round Toward Negative Infinity Node.
        /// </summary>
        /// <param name="diagram">The diagram where the node will be placed.</param>
        public static WaveformRoundTowardNegativeInfinityNode Create(Diagram diagram)
        {
            // The input and output labels passed to CreateTerminalData; the output label states
            // the floor rule, for example x = -2.5 gives -3.
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData = CreateTerminalData("x", "floor(x): largest int <= x");

            return new WaveformRoundTowardNegativeInfinityNode(diagram, terminalData);
        }

        /// <summary>
        /// Explicit IOverloadGroup member forwarding to the inherited GetSideIndexFromTerminal, so
        /// overload handling uses the node's own layout.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
        {
            return GetSideIndexFromTerminal(terminal);
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The private copy constructor keeps the clone a
            // WaveformRoundTowardNegativeInfinityNode.
            return new WaveformRoundTowardNegativeInfinityNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            var roundTowardNegativeInfinity = RoundTowardNegativeInfinityPrimitive.Create(diagram);

            // The wire carries SourceModelIdSource.CurrentNode, linking it to this node.
            WiringHelpers.WireTogether(inputTerminal, roundTowardNegativeInfinity.InputTerminal, SourceModelIdSource.CurrentNode);

            // Assigning the out parameter hands the primitive's result terminal back to the
            // caller.
            outputTerminal = roundTowardNegativeInfinity.OutputTerminal;
        }

        public string OverloadGroup => "NI:RoundTowardNegativeInfinity";
        public string OverloadGroupSubId => typeof(WaveformRoundTowardNegativeInfinityNode).ToString();
        public Node OriginalNode { get; set;  }
    }
}
