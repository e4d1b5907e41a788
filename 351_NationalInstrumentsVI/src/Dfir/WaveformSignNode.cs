/*
 * Defines the waveform version of the sign function. Terminals come from CreateTerminalData on the
 * WaveformUnaryNode base. The ScriptPrimitiveCode override places a SignPrimitive on the given
 * diagram, wires the supplied input into it and returns the primitive's output terminal. Create
 * builds fresh nodes, and CopyNodeInto clones them with the same concrete type.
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
    /// Waveform Sign node.
    /// </summary>
    public sealed class WaveformSignNode : WaveformUnaryNode, IOverloadGroup
    {
        private WaveformSignNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private WaveformSignNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Create a Waveform Sign node.
        /// </summary>
        /// <param name="diagram">The Diagram where the node will be placed.</param>
        public static WaveformSignNode Create(Diagram diagram)
        {
            // The input and output labels passed to CreateTerminalData; the output label lists the
            // three possible results.
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData = CreateTerminalData("number", "-1, 0, 1");

            return new WaveformSignNode(diagram, terminalData);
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
            // The private copy constructor keeps the clone a WaveformSignNode.
            return new WaveformSignNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            var sign = SignPrimitive.Create(diagram);

            // The wire carries SourceModelIdSource.CurrentNode, linking it to this node.
            WiringHelpers.WireTogether(inputTerminal, sign.InputTerminal, SourceModelIdSource.CurrentNode);

            // Assigning the out parameter hands the primitive's result terminal back to the
            // caller.
            outputTerminal = sign.OutputTerminal;
        }

        /// <summary>
        /// Overload group key; the sub-id is the full type name of this class.
        /// </summary>
        public string OverloadGroup => "NI:Sign";
        public string OverloadGroupSubId => typeof(WaveformSignNode).ToString();

        public Node OriginalNode { get; set;  }
    }
}
