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
    /// A node representing the VI behavior: x != 0?.
    /// </summary>
    public sealed class WaveformIsNotEqualTo0Node : WaveformUnaryComparisonNode, IOverloadGroup
    {
        /// <summary>
        /// Names the Boolean output terminal; existing diagrams refer to it by this text.
        /// </summary>
        private const string OutputTerminalIdentifier = "x != 0?";
        private WaveformIsNotEqualTo0Node(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData)
            : base(diagram, terminalData)
        {
        }
        private WaveformIsNotEqualTo0Node(Diagram newParentDiagram, WaveformIsNotEqualTo0Node nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// Create a new WaveformIsNotEqualTo0Node.
        /// </summary>
        /// <param name="diagram">The Diagram to create this Node in.</param>
        /// <returns>The newly created Node.</returns>
        public static WaveformIsNotEqualTo0Node Create(Diagram diagram)
        {
            // Single waveform input "x" and one Boolean output, like the other compare-to-zero
            // nodes.
            var terminals = CreateTerminalData("x", WaveformIsNotEqualTo0Node.OutputTerminalIdentifier, SolvaNia.DoubleAnalogWaveform, SolvaNia.Boolean);
            return new WaveformIsNotEqualTo0Node(diagram, terminals);
        }
        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast requires the copy's parent to be a Diagram.
            return new WaveformIsNotEqualTo0Node((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Defines the primitive code for this node.
        /// </summary>
        /// <param name="diagram">Diagram to place the primitives onto.</param>
        /// <param name="inputTerminal">The incoming terminal.</param>
        /// <param name="outputTerminal">The resultant output terminal.</param>
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            // True for any sample other than 0; exactly 0 gives false.
            var comparisonToZeroPrimitive = IsNotEqualTo0Primitive.Create(diagram);
            WiringHelpers.WireTogether(inputTerminal, comparisonToZeroPrimitive.InputTerminal, SourceModelIdSource.NoSourceModelId);
            // The base helper combines the per-sample results into the node's one output.
            WaveformUnaryComparisonNode.ScriptAndArrayElements(comparisonToZeroPrimitive.OutputTerminal, out outputTerminal);
        }
        /// <inheritdoc />
        public Node OriginalNode { get; set; }
        /// <inheritdoc />
        public string OverloadGroup => "NI:IsNotEqualTo0";
        /// <inheritdoc />
        public string OverloadGroupSubId => typeof(WaveformIsNotEqualTo0Node).ToString();
        /// <summary>
        /// Uses the base terminal sides so overload resolution treats this node like its group.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => base.GetSideIndexFromTerminal(terminal);
    }
}
