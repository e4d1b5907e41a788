/*
 * Defines the waveform x < y comparison node. Create asks the base class for the two-input
 * terminal data keyed by the output identifier and stores the compare-aggregates flag.
 * CopyNodeInto rebuilds the node under another diagram with the same flag. ScriptPrimitiveCode
 * places an IsLessPrimitive on the given diagram and returns its x, y and output terminals through
 * the out parameters. The overload members put the node in the "NI:IsLess" group, using the type's
 * full name as the sub-id.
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
    /// A node representing the VI analog math comparison behavior: x &lt; y?.
    /// </summary>
    public sealed class WaveformIsLessNode : WaveformBinaryComparisonNode, IOverloadGroup, IHasCompareAggregatesProperty
    {
        /// <summary>
        /// The same identifier goes to both base constructors and to InitializeTerminalData, so
        /// created and copied nodes name their output terminal alike.
        /// </summary>
        private const string OutputTerminalIdentifier = "x < y?";
        /// <summary>
        /// The constructor is private, so new nodes come only from Create or CopyNodeInto.
        /// </summary>
        private WaveformIsLessNode(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData, bool compareAggregates)
            : base(diagram, terminalData, WaveformIsLessNode.OutputTerminalIdentifier)
        {
            CompareAggregates = compareAggregates;
        }
        private WaveformIsLessNode(Diagram newParentDiagram, WaveformIsLessNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, WaveformIsLessNode.OutputTerminalIdentifier)
        {
            // Without this line the copy would not take over the source node's aggregate setting,
            // so it could script a primitive that compares differently.
            CompareAggregates = nodeToCopy.CompareAggregates;
        }
        /// <summary>
        /// Create a new IsLess node.
        /// </summary>
        /// <param name="diagram">Diagram to place node in.</param>
        /// <param name="compareAggregates">Indicates whether to compare clusters or array datatypes.</param>
        /// <returns>Constructed node.</returns>
        public static WaveformIsLessNode Create(Diagram diagram, bool compareAggregates)
        {
            InitializeTerminalData(WaveformIsLessNode.OutputTerminalIdentifier, out var terminalData);
            return new WaveformIsLessNode(diagram, terminalData, compareAggregates);
        }
        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException if the new parent is not a Diagram.
            return new WaveformIsLessNode((Diagram)newParentNode, this, copyInfo);
        }
        /// <inheritdoc />
        protected override void ScriptPrimitiveCode(
            Diagram diagram,
            out Terminal primitiveXTerminal,
            out Terminal primitiveYTerminal,
            out Terminal primitiveOutputTerminal)
        {
            IsLessPrimitive isLessPrimitive = IsLessPrimitive.Create(diagram);
            // The flag is copied onto the primitive as a value when the code is scripted.
            isLessPrimitive.CompareAggregates = CompareAggregates;
            primitiveXTerminal = isLessPrimitive.XTerminal;
            primitiveYTerminal = isLessPrimitive.YTerminal;
            primitiveOutputTerminal = isLessPrimitive.OutputTerminal;
        }
        /// <inheritdoc />
        public Node OriginalNode { get; set; }
        /// <inheritdoc />
        public string OverloadGroup => "NI:IsLess";
        /// <inheritdoc />
        public string OverloadGroupSubId => typeof(WaveformIsLessNode).ToString();
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => base.GetSideIndexFromTerminal(terminal);
    }
}
