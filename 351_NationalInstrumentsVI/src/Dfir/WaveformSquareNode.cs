/*
 * Defines the waveform version of squaring. Terminals come from CreateTerminalData on the
 * WaveformUnaryNode base. The ScriptPrimitiveCode override places a SquarePrimitive on the given
 * diagram, wires the supplied input into it and returns the primitive's output terminal. Create
 * builds fresh nodes, and CopyNodeInto clones them with the same concrete type.
 */
using System.Collections.Generic;

using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Waveform Square node.
    /// </summary>
    public sealed class WaveformSquareNode : WaveformUnaryNode, IOverloadGroup
    {
        private WaveformSquareNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private WaveformSquareNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Create a Waveform Square node.
        /// </summary>
        /// <param name="diagram">The Diagram where the node will be placed.</param>
        public static WaveformSquareNode Create(Diagram diagram)
        {
            // The input and output labels passed to CreateTerminalData.
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData = CreateTerminalData("x", "x^2");

            return new WaveformSquareNode(diagram, terminalData);
        }

        /// <summary>
        /// Explicit IOverloadGroup member forwarding to the inherited GetSideIndexFromTerminal.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
        {
            return GetSideIndexFromTerminal(terminal);
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The private copy constructor keeps the clone a WaveformSquareNode.
            return new WaveformSquareNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            var square = SquarePrimitive.Create(diagram);

            // The wire carries SourceModelIdSource.CurrentNode, linking it to this node.
            WiringHelpers.WireTogether(inputTerminal, square.InputTerminal, SourceModelIdSource.CurrentNode);

            // Assigning the out parameter hands the primitive's result terminal back to the
            // caller.
            outputTerminal = square.OutputTerminal;
        }

        /// <summary>
        /// Overload group key; the sub-id is the full type name of this class.
        /// </summary>
        public string OverloadGroup => "NI:Square";
        public string OverloadGroupSubId => typeof(WaveformSquareNode).ToString();
        public Node OriginalNode { get; set;  }
    }
}
