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
    /// A node representing the VI behavior: x &lt;= 0?.
    /// </summary>
    public sealed class WaveformIsLessOrEqualTo0Node : WaveformUnaryComparisonNode, IOverloadGroup
    {
        /// <summary>
        /// Names the Boolean output terminal; existing wiring refers to this name.
        /// </summary>
        private const string OutputTerminalIdentifier = "x <= 0?";
        private WaveformIsLessOrEqualTo0Node(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData)
            : base(diagram, terminalData)
        {
        }
        private WaveformIsLessOrEqualTo0Node(Diagram newParentDiagram, WaveformIsLessOrEqualTo0Node nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// Create a new WaveformIsLessOrEqualTo0Node.
        /// </summary>
        /// <param name="diagram">The Diagram to create this Node in.</param>
        /// <returns>The newly created Node.</returns>
        public static WaveformIsLessOrEqualTo0Node Create(Diagram diagram)
        {
            // Accepts a double analog waveform only and produces a single Boolean.
            var terminals = CreateTerminalData("x", WaveformIsLessOrEqualTo0Node.OutputTerminalIdentifier, SolvaNia.DoubleAnalogWaveform, SolvaNia.Boolean);
            return new WaveformIsLessOrEqualTo0Node(diagram, terminals);
        }
        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // A copy must be placed into a Diagram or the cast throws.
            return new WaveformIsLessOrEqualTo0Node((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Defines the primitive code for this node.
        /// </summary>
        /// <param name="diagram">Diagram to place the primitives onto.</param>
        /// <param name="inputTerminal">The incoming terminal.</param>
        /// <param name="outputTerminal">The resultant output terminal.</param>
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            // Inclusive test: a sample equal to 0 counts as true.
            var comparisonToZeroPrimitive = IsLessOrEqualTo0Primitive.Create(diagram);
            WiringHelpers.WireTogether(inputTerminal, comparisonToZeroPrimitive.InputTerminal, SourceModelIdSource.NoSourceModelId);
            // Reduces the per-sample results of the primitive to the node's single Boolean output.
            WaveformUnaryComparisonNode.ScriptAndArrayElements(comparisonToZeroPrimitive.OutputTerminal, out outputTerminal);
        }
        /// <inheritdoc />
        public Node OriginalNode { get; set; }
        /// <inheritdoc />
        public string OverloadGroup => "NI:IsLessOrEqualTo0";
        /// <inheritdoc />
        public string OverloadGroupSubId => typeof(WaveformIsLessOrEqualTo0Node).ToString();
        /// <summary>
        /// Delegates to the base so terminal sides match the rest of the unary nodes.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => base.GetSideIndexFromTerminal(terminal);
    }
}
