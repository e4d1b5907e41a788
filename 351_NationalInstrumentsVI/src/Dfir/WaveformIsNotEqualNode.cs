/*
 * Defines the waveform x != y node, built on WaveformEqualityNode rather than the
 * ordered-comparison base. Create builds terminal data from the output identifier and passes it,
 * with the compare-aggregates flag, to the private constructor. CopyNodeInto clones the node into
 * a new parent diagram and keeps the flag. ScriptPrimitiveCode creates an IsNotEqualPrimitive and
 * exposes its x, y and output terminals through the out parameters. The overload members put the
 * node in the "NI:IsNotEqual" group.
 */
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A node representing the VI analog math comparison behavior: x != y?.
    /// </summary>
    public sealed class WaveformIsNotEqualNode : WaveformEqualityNode, IOverloadGroup, IHasCompareAggregatesProperty
    {
        /// <summary>
        /// This string is handed to InitializeTerminalData and to both base constructors, so every
        /// path uses the same output terminal name.
        /// </summary>
        private const string OutputTerminalIdentifier = "x != y?";
        private WaveformIsNotEqualNode(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData, bool compareAggregates)
            : base(diagram, terminalData, WaveformIsNotEqualNode.OutputTerminalIdentifier)
        {
            CompareAggregates = compareAggregates;
        }
        /// <summary>
        /// The copy constructor takes the typed source node so that it can read the source's
        /// CompareAggregates.
        /// </summary>
        private WaveformIsNotEqualNode(Diagram newParentDiagram, WaveformIsNotEqualNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, WaveformIsNotEqualNode.OutputTerminalIdentifier)
        {
            // If this assignment is left out, a copy may compare clusters or arrays differently
            // from the node it was copied from.
            CompareAggregates = nodeToCopy.CompareAggregates;
        }
        /// <summary>
        /// Create a new IsNotEqual node.
        /// </summary>
        /// <param name="diagram">Diagram to place node in.</param>
        /// <param name="compareAggregates">Indicates whether to compare clusters or array datatypes.</param>
        /// <returns>Constructed node.</returns>
        public static WaveformIsNotEqualNode Create(Diagram diagram, bool compareAggregates)
        {
            // The terminal data comes from the base helper, keyed by the output identifier.
            InitializeTerminalData(WaveformIsNotEqualNode.OutputTerminalIdentifier, out var terminalData);
            return new WaveformIsNotEqualNode(diagram, terminalData, compareAggregates);
        }
        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException when the new parent is not a Diagram.
            return new WaveformIsNotEqualNode((Diagram)newParentNode, this, copyInfo);
        }
        /// <inheritdoc />
        protected override void ScriptPrimitiveCode(
            Diagram diagram,
            out Terminal primitiveXTerminal,
            out Terminal primitiveYTerminal,
            out Terminal primitiveOutputTerminal)
        {
            IsNotEqualPrimitive isNotEqualPrimitive = IsNotEqualPrimitive.Create(diagram);
            // The flag is set on the primitive before its terminals are handed out.
            isNotEqualPrimitive.CompareAggregates = CompareAggregates;
            primitiveXTerminal = isNotEqualPrimitive.XTerminal;
            primitiveYTerminal = isNotEqualPrimitive.YTerminal;
            primitiveOutputTerminal = isNotEqualPrimitive.OutputTerminal;
        }
        /// <inheritdoc />
        public Node OriginalNode { get; set; }
        /// <inheritdoc />
        public string OverloadGroup => "NI:IsNotEqual";
        /// <inheritdoc />
        public string OverloadGroupSubId => typeof(WaveformIsNotEqualNode).ToString();
        /// <summary>
        /// The explicit interface member forwards to the base class implementation.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => base.GetSideIndexFromTerminal(terminal);
    }
}
