/*
 * Defines the waveform x <= y comparison node. Create builds the terminal data from the output
 * identifier, then the private constructor records whether clusters or arrays are compared as
 * aggregates. CopyNodeInto makes an equivalent node under a new parent diagram.
 * ScriptPrimitiveCode creates an IsLessOrEqualPrimitive carrying that flag and hands back its
 * three terminals through the out parameters. The node belongs to the "NI:IsLessOrEqual" overload
 * group.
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
    /// A node representing the VI analog math comparison behavior: x &lt;= y?.
    /// </summary>
    public sealed class WaveformIsLessOrEqualNode : WaveformBinaryComparisonNode, IOverloadGroup, IHasCompareAggregatesProperty
    {
        /// <summary>
        /// This identifier must stay the same in Create and in both constructors, because the base
        /// class receives it in each path.
        /// </summary>
        private const string OutputTerminalIdentifier = "x <= y?";
        private WaveformIsLessOrEqualNode(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData, bool compareAggregates)
            : base(diagram, terminalData, WaveformIsLessOrEqualNode.OutputTerminalIdentifier)
        {
            CompareAggregates = compareAggregates;
        }
        private WaveformIsLessOrEqualNode(Diagram newParentDiagram, WaveformIsLessOrEqualNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, WaveformIsLessOrEqualNode.OutputTerminalIdentifier)
        {
            // Copying the flag keeps a pasted or cloned node comparing aggregates the same way as
            // its source.
            CompareAggregates = nodeToCopy.CompareAggregates;
        }
        /// <summary>
        /// Create a new IsLessOrEqual node.
        /// </summary>
        /// <param name="diagram">Diagram to place node in.</param>
        /// <param name="compareAggregates">Indicates whether to compare clusters or array datatypes.</param>
        /// <returns>Constructed node.</returns>
        public static WaveformIsLessOrEqualNode Create(Diagram diagram, bool compareAggregates)
        {
            // The terminal data is produced here from the identifier rather than passed in by
            // callers.
            InitializeTerminalData(WaveformIsLessOrEqualNode.OutputTerminalIdentifier, out var terminalData);
            return new WaveformIsLessOrEqualNode(diagram, terminalData, compareAggregates);
        }
        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram, or the cast throws InvalidCastException.
            return new WaveformIsLessOrEqualNode((Diagram)newParentNode, this, copyInfo);
        }
        /// <inheritdoc />
        protected override void ScriptPrimitiveCode(
            Diagram diagram,
            out Terminal primitiveXTerminal,
            out Terminal primitiveYTerminal,
            out Terminal primitiveOutputTerminal)
        {
            IsLessOrEqualPrimitive isLessOrEqualPrimitive = IsLessOrEqualPrimitive.Create(diagram);
            // The primitive gets the node's current flag, so the setting at scripting time is what
            // the primitive uses.
            isLessOrEqualPrimitive.CompareAggregates = CompareAggregates;
            primitiveXTerminal = isLessOrEqualPrimitive.XTerminal;
            primitiveYTerminal = isLessOrEqualPrimitive.YTerminal;
            primitiveOutputTerminal = isLessOrEqualPrimitive.OutputTerminal;
        }
        /// <inheritdoc />
        public Node OriginalNode { get; set; }
        /// <inheritdoc />
        public string OverloadGroup => "NI:IsLessOrEqual";
        /// <inheritdoc />
        public string OverloadGroupSubId => typeof(WaveformIsLessOrEqualNode).ToString();
        /// <summary>
        /// The explicit interface member only forwards to the base class lookup of a terminal's
        /// side index.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => base.GetSideIndexFromTerminal(terminal);
    }
}
