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
    /// A node representing the VI behavior: x >= 0?.
    /// </summary>
    public sealed class WaveformIsGreaterOrEqualTo0Node : WaveformUnaryComparisonNode, IOverloadGroup
    {
        /// <summary>
        /// The output terminal is named by this string; it is also the text the node shows, so
        /// renaming it changes what existing diagrams expect.
        /// </summary>
        private const string OutputTerminalIdentifier = "x >= 0?";
        private WaveformIsGreaterOrEqualTo0Node(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData)
            : base(diagram, terminalData)
        {
        }
        private WaveformIsGreaterOrEqualTo0Node(Diagram newParentDiagram, WaveformIsGreaterOrEqualTo0Node nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// Create a new WaveformIsGreaterOrEqualTo0Node.
        /// </summary>
        /// <param name="diagram">The Diagram to create this Node in.</param>
        /// <returns>The newly created Node.</returns>
        public static WaveformIsGreaterOrEqualTo0Node Create(Diagram diagram)
        {
            // One waveform input "x" of double samples and one Boolean output; the per-sample
            // results are reduced to this single Boolean downstream.
            var terminals = CreateTerminalData("x", WaveformIsGreaterOrEqualTo0Node.OutputTerminalIdentifier, SolvaNia.DoubleAnalogWaveform, SolvaNia.Boolean);
            return new WaveformIsGreaterOrEqualTo0Node(diagram, terminals);
        }
        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes copies are only ever placed into a Diagram; any other parent throws
            // InvalidCastException.
            return new WaveformIsGreaterOrEqualTo0Node((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Defines the primitive code for this node.
        /// </summary>
        /// <param name="diagram">Diagram to place the primitives onto.</param>
        /// <param name="inputTerminal">The incoming terminal.</param>
        /// <param name="outputTerminal">The resultant output terminal.</param>
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            // The primitive is created on the same diagram the caller passes, so it lives beside
            // the other expanded primitives.
            var comparisonToZeroPrimitive = IsGreaterOrEqualTo0Primitive.Create(diagram);
            WiringHelpers.WireTogether(inputTerminal, comparisonToZeroPrimitive.InputTerminal, SourceModelIdSource.NoSourceModelId);
            // The primitive yields one Boolean per sample; the base helper joins them into the
            // node's one Boolean output.
            WaveformUnaryComparisonNode.ScriptAndArrayElements(comparisonToZeroPrimitive.OutputTerminal, out outputTerminal);
        }
        /// <inheritdoc />
        public Node OriginalNode { get; set; }
        /// <inheritdoc />
        public string OverloadGroup => "NI:IsGreaterOrEqualTo0";
        /// <inheritdoc />
        public string OverloadGroupSubId => typeof(WaveformIsGreaterOrEqualTo0Node).ToString();
        /// <summary>
        /// Explicit implementation so overload resolution maps terminals to sides exactly as the
        /// base node does.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => base.GetSideIndexFromTerminal(terminal);
    }
}
