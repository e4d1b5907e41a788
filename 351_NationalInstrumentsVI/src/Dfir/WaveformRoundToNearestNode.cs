/*
 * Defines the waveform version of round to nearest. Terminals come from CreateTerminalData on the
 * WaveformUnaryNode base. The ScriptPrimitiveCode override places a RoundToNearestPrimitive on the
 * given diagram, wires the supplied input into it and returns the primitive's output terminal.
 * Create builds fresh nodes, and CopyNodeInto clones them while keeping this concrete type.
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
    /// Waveform Round To Nearest node.
    /// </summary>
    public sealed class WaveformRoundToNearestNode : WaveformUnaryNode, IOverloadGroup
    {
        private WaveformRoundToNearestNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private WaveformRoundToNearestNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Create a Waveform Round To Nearest node.
        /// </summary>
        /// <param name="diagram">The Diagram where the node will be placed.</param>
        public static WaveformRoundToNearestNode Create(Diagram diagram)
        {
            // The two strings are the input and output labels handed to CreateTerminalData.
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData = CreateTerminalData("number", "nearest integer value");

            return new WaveformRoundToNearestNode(diagram, terminalData);
        }

        /// <summary>
        /// Explicit IOverloadGroup member forwarding to the inherited GetSideIndexFromTerminal, so
        /// overload handling sees the node's own side layout.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
        {
            return GetSideIndexFromTerminal(terminal);
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The private copy constructor keeps the clone a WaveformRoundToNearestNode.
            return new WaveformRoundToNearestNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            var roundToNearest = RoundToNearestPrimitive.Create(diagram);

            // The wire carries SourceModelIdSource.CurrentNode, linking it to this node.
            WiringHelpers.WireTogether(inputTerminal, roundToNearest.InputTerminal, SourceModelIdSource.CurrentNode);

            // The out parameter must be set before returning; it hands the primitive's result
            // terminal back to the caller.
            outputTerminal = roundToNearest.OutputTerminal;
        }

        public string OverloadGroup => "NI:RoundToNearest";
        public string OverloadGroupSubId => typeof(WaveformRoundToNearestNode).ToString();
        public Node OriginalNode { get; set; }
    }
}
