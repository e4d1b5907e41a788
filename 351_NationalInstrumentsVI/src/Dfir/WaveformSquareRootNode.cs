/*
 * Defines the waveform version of square root. Terminals come from CreateTerminalData on the
 * WaveformUnaryNode base. The ScriptPrimitiveCode override places a SquareRootPrimitive on the
 * given diagram, wires the supplied input into it and returns the primitive's output terminal.
 * Create builds fresh nodes, and CopyNodeInto clones them with the same concrete type.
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
    /// Waveform Square Root node.
    /// </summary>
    public sealed class WaveformSquareRootNode : WaveformUnaryNode, IOverloadGroup
    {
        private WaveformSquareRootNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private WaveformSquareRootNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Create a Waveform Square Root node.
        /// </summary>
        /// <param name="diagram">The Diagram where the node will be placed.</param>
        public static WaveformSquareRootNode Create(Diagram diagram)
        {
            // The input and output labels passed to CreateTerminalData.
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData = CreateTerminalData("x", "sqrt(x)");

            return new WaveformSquareRootNode(diagram, terminalData);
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
            // The private copy constructor keeps the clone a WaveformSquareRootNode.
            return new WaveformSquareRootNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            var squareRoot = SquareRootPrimitive.Create(diagram);

            // The wire carries SourceModelIdSource.CurrentNode, linking it to this node.
            WiringHelpers.WireTogether(inputTerminal, squareRoot.InputTerminal, SourceModelIdSource.CurrentNode);

            // Assigning the out parameter hands the primitive's result terminal back to the
            // caller.
            outputTerminal = squareRoot.OutputTerminal;
        }

        /// <summary>
        /// Overload group key; the sub-id is the full type name of this class.
        /// </summary>
        public string OverloadGroup => "NI:SquareRoot";
        public string OverloadGroupSubId => typeof(WaveformSquareRootNode).ToString();
        public Node OriginalNode { get; set;  }
    }
}
