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
    /// A node representing the VI behavior: x &lt; 0?.
    /// </summary>
    public sealed class WaveformIsLessThan0Node : WaveformUnaryComparisonNode, IOverloadGroup
    {
        /// <summary>
        /// Output terminal identifier, also the shown label for this node.
        /// </summary>
        private const string OutputTerminalIdentifier = "x < 0?";
        private WaveformIsLessThan0Node(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData)
            : base(diagram, terminalData)
        {
        }
        private WaveformIsLessThan0Node(Diagram newParentDiagram, WaveformIsLessThan0Node nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// Create a new WaveformIsLessThan0Node.
        /// </summary>
        /// <param name="diagram">The Diagram to create this Node in.</param>
        /// <returns>The newly created Node.</returns>
        public static WaveformIsLessThan0Node Create(Diagram diagram)
        {
            // Same terminal shape as the other unary nodes: waveform "x" in, Boolean out.
            var terminals = CreateTerminalData("x", WaveformIsLessThan0Node.OutputTerminalIdentifier, SolvaNia.DoubleAnalogWaveform, SolvaNia.Boolean);
            return new WaveformIsLessThan0Node(diagram, terminals);
        }
        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copies are created only under a Diagram parent; the cast enforces it.
            return new WaveformIsLessThan0Node((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Defines the primitive code for this node.
        /// </summary>
        /// <param name="diagram">Diagram to place the primitives onto.</param>
        /// <param name="inputTerminal">The incoming terminal.</param>
        /// <param name="outputTerminal">The resultant output terminal.</param>
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            // Strictly less: a sample of exactly 0 yields false.
            var comparisonToZeroPrimitive = IsLessThan0Primitive.Create(diagram);
            WiringHelpers.WireTogether(inputTerminal, comparisonToZeroPrimitive.InputTerminal, SourceModelIdSource.NoSourceModelId);
            // Element results from the primitive are merged into one Boolean by the base helper.
            WaveformUnaryComparisonNode.ScriptAndArrayElements(comparisonToZeroPrimitive.OutputTerminal, out outputTerminal);
        }
        /// <inheritdoc />
        public Node OriginalNode { get; set; }
        /// <inheritdoc />
        public string OverloadGroup => "NI:IsLessThan0";
        /// <inheritdoc />
        public string OverloadGroupSubId => typeof(WaveformIsLessThan0Node).ToString();
        /// <summary>
        /// Reuses the base terminal-to-side mapping for overload grouping.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => base.GetSideIndexFromTerminal(terminal);
    }
}
