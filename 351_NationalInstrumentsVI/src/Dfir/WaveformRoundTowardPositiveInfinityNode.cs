/*
 * Defines the waveform version of rounding toward positive infinity (ceiling). Terminals come from
 * CreateTerminalData on the WaveformUnaryNode base. The ScriptPrimitiveCode override places a
 * RoundTowardPositiveInfinityPrimitive on the given diagram, wires the supplied input into it and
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
    /// Waveform Round Toward Positive Infinity node.
    /// </summary>
    public sealed class WaveformRoundTowardPositiveInfinityNode : WaveformUnaryNode, IOverloadGroup
    {
        private WaveformRoundTowardPositiveInfinityNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private WaveformRoundTowardPositiveInfinityNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Create a Waveform Round Toward Positive Infinity node.
        /// </summary>
        /// <param name="diagram">The Diagram where the node will be placed.</param>
        public static WaveformRoundTowardPositiveInfinityNode Create(Diagram diagram)
        {
            // The input and output labels passed to CreateTerminalData; the output label states
            // the ceiling rule, for example x = -2.5 gives -2.
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData = CreateTerminalData("x", "ceil(x): smallest int >= x");

            return new WaveformRoundTowardPositiveInfinityNode(diagram, terminalData);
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
            // WaveformRoundTowardPositiveInfinityNode.
            return new WaveformRoundTowardPositiveInfinityNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            var RoundTowardPositiveInfinity = RoundTowardPositiveInfinityPrimitive.Create(diagram);

            // The wire carries SourceModelIdSource.CurrentNode, linking it to this node.
            WiringHelpers.WireTogether(inputTerminal, RoundTowardPositiveInfinity.InputTerminal, SourceModelIdSource.CurrentNode);

            // Assigning the out parameter hands the primitive's result terminal back to the
            // caller.
            outputTerminal = RoundTowardPositiveInfinity.OutputTerminal;
        }

        public string OverloadGroup => "NI:RoundTowardPositiveInfinity";
        public string OverloadGroupSubId => typeof(WaveformRoundTowardPositiveInfinityNode).ToString();
        public Node OriginalNode { get; set;  }
    }
}
