/*
 * Defines the waveform version of scale by power of 2 on the two-input WaveformBinaryNode base.
 * The terminal data comes from InitializeTerminalData, keyed by the output identifier "x*2^n". The
 * ScriptPrimitiveCode override places a ScaleByPowerOf2Primitive on the diagram, feeds it x and n,
 * and wires its result into an output terminal that the caller supplies. Both constructors pass
 * the same output identifier to the base.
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
    /// Waveform Scale By Power of 2 node.
    /// </summary>
    public sealed class WaveformScaleByPowerOf2Node : WaveformBinaryNode, IOverloadGroup
    {
        /// <summary>
        /// The same identifier goes to both constructors and to InitializeTerminalData, so fresh
        /// and copied nodes name their output the same way.
        /// </summary>
        private const string OutputTerminalIdentifier = "x*2^n";

        /// <inheritdoc />
        public WaveformScaleByPowerOf2Node(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData)
            : base(diagram, terminalData, OutputTerminalIdentifier)
        {
        }

        private WaveformScaleByPowerOf2Node(Diagram newParentDiagram, WaveformScaleByPowerOf2Node nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, OutputTerminalIdentifier)
        {
        }

        /// <summary>
        /// Create a Waveform Scale By Power of 2 node.
        /// </summary>
        /// <param name="diagram">The Diagram where the node will be placed.</param>
        public static WaveformScaleByPowerOf2Node Create(Diagram diagram)
        {
            // InitializeTerminalData fills terminalData through its out parameter before the node
            // is constructed.
            InitializeTerminalData(OutputTerminalIdentifier, out var terminalData);

            return new WaveformScaleByPowerOf2Node(diagram, terminalData);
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
            // The cast requires the new parent to be a Diagram; any other Node type throws
            // InvalidCastException.
            return new WaveformScaleByPowerOf2Node((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Overload group key for this node; the sub-id is the full type name of this class.
        /// </summary>
        public string OverloadGroup => "NI:ScaleByPowerOf2";
        public string OverloadGroupSubId => typeof(WaveformScaleByPowerOf2Node).ToString();
        public Node OriginalNode { get; set; }

        /// <inheritdoc />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal xTerminal, Terminal yTerminal,
            Terminal outputTerminal)
        {
            var scaleByPowerOf2Primitive = ScaleByPowerOf2Primitive.Create(diagram);
            // The first input drives the primitive's X, and the second drives the exponent
            // terminal N. With x = 3 and n = 2, the result is 3 * 2^2 = 12.
            WiringHelpers.WireTogether(xTerminal, scaleByPowerOf2Primitive.XTerminal, SourceModelIdSource.CurrentNode);
            WiringHelpers.WireTogether(yTerminal, scaleByPowerOf2Primitive.NTerminal, SourceModelIdSource.CurrentNode);
            // Unlike the unary nodes, the output terminal is given to this method, so the
            // primitive's result is wired into it rather than returned.
            WiringHelpers.WireTogether(scaleByPowerOf2Primitive.OutputTerminal, outputTerminal, SourceModelIdSource.CurrentNode);
        }

        /// <inheritdoc />
        protected override string Name => "ScaleByPowerOf2Primitive";
    }
}
