using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.DataTypes;
namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A node representing the VI behavior: x &gt; 0?.
    /// </summary>
    public sealed class WaveformIsGreaterThan0Node : WaveformUnaryComparisonNode, IOverloadGroup
    {
        /// <summary>
        /// Terminal identifier and displayed label; keep it stable, since the output terminal is
        /// found by this name.
        /// </summary>
        private const string OutputTerminalIdentifier = "x > 0?";
        private WaveformIsGreaterThan0Node(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData)
            : base(diagram, terminalData)
        {
        }
        private WaveformIsGreaterThan0Node(Diagram newParentDiagram, WaveformIsGreaterThan0Node nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// Create a new WaveformIsGreaterThan0Node.
        /// </summary>
        /// <param name="diagram">The Diagram to create this Node in.</param>
        /// <returns>The newly created Node.</returns>
        public static WaveformIsGreaterThan0Node Create(Diagram diagram)
        {
            // Input "x" is a double analog waveform and the output a single Boolean, matching the
            // other compare-to-zero nodes.
            var terminals = CreateTerminalData("x", WaveformIsGreaterThan0Node.OutputTerminalIdentifier, SolvaNia.DoubleAnalogWaveform, SolvaNia.Boolean);
            return new WaveformIsGreaterThan0Node(diagram, terminals);
        }
        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copies must land in a Diagram; the cast fails for any other parent node.
            return new WaveformIsGreaterThan0Node((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Defines the primitive code for this node.
        /// </summary>
        /// <param name="diagram">Diagram to place the primitives onto.</param>
        /// <param name="inputTerminal">The incoming terminal.</param>
        /// <param name="outputTerminal">The resultant output terminal.</param>
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            // Strictly greater: a sample of exactly 0 yields false here, unlike the
            // greater-or-equal node.
            var comparisonToZeroPrimitive = IsGreaterThan0Primitive.Create(diagram);
            WiringHelpers.WireTogether(inputTerminal, comparisonToZeroPrimitive.InputTerminal, SourceModelIdSource.NoSourceModelId);
            // Per-sample Booleans are combined by the base helper into the one output terminal.
            WaveformUnaryComparisonNode.ScriptAndArrayElements(comparisonToZeroPrimitive.OutputTerminal, out outputTerminal);
        }
        /// <inheritdoc />
        public Node OriginalNode { get; set; }
        /// <inheritdoc />
        public string OverloadGroup => "NI:IsGreaterThan0";
        /// <inheritdoc />
        public string OverloadGroupSubId => typeof(WaveformIsGreaterThan0Node).ToString();
        /// <summary>
        /// Delegates side lookup to the base so overload grouping sees the same terminal layout.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => base.GetSideIndexFromTerminal(terminal);
    }
}
