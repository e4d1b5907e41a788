using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Provides an implementation of the analog waveform polymorphic VI "x &gt;= y?". Overload group is "NI:IsGreaterOrEqual". The c version is an inlinable node (PluginNode),
    /// this is a script (ScriptNode) version for graphical programming that uses DFIR.
    /// </summary>
    public sealed class WaveformIsGreaterOrEqualNode : WaveformBinaryComparisonNode, IOverloadGroup, IHasCompareAggregatesProperty
    {
        /// <summary>
        /// Passed to the base class as the identifier of the Boolean output terminal.
        /// </summary>
        private const string OutputTerminalIdentifier = "x >= y?";

        private WaveformIsGreaterOrEqualNode(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData, bool compareAggregates)
            : base(diagram, terminalData, OutputTerminalIdentifier)
        {
            // Stored here and applied to the primitive when it is scripted.
            CompareAggregates = compareAggregates;
        }

        private WaveformIsGreaterOrEqualNode(
            Diagram newParentDiagram,
            WaveformIsGreaterOrEqualNode nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, OutputTerminalIdentifier)
        {
            // Copied so a copied node keeps the comparison mode of the source.
            CompareAggregates = nodeToCopy.CompareAggregates;
        }

        /// <summary>
        /// Create an instance of an x &gt;= y node on the specified diagram.
        /// </summary>
        /// <param name="diagram"> Diagram to create a WaveformIsGreaterOrEqualNode on.</param>
        /// /// <param name="compareAggregates">Value indicating whether CompareAggregates property is set to true or false.</param>
        /// <returns>Instance of WaveformIsGreaterOrEqual node.</returns>
        public static WaveformIsGreaterOrEqualNode Create(Diagram diagram, bool compareAggregates)
        {
            // Terminal data is built for each new node using this output identifier.
            InitializeTerminalData(OutputTerminalIdentifier, out IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData);
            return new WaveformIsGreaterOrEqualNode(diagram, terminalData, compareAggregates);
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is always a Diagram.
            return new WaveformIsGreaterOrEqualNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <include file='PluginNodeIncludes.xml' path='PluginNodeMethods/member[@name="M:DoScriptingAsync"]/*' />
        protected override void ScriptPrimitiveCode(
            Diagram diagram,
            out Terminal primitiveXTerminal,
            out Terminal primitiveYTerminal,
            out Terminal primitiveOutputTerminal)
        {
            // Function is implemented as pass-through.  Uses the primitive from which it is overloaded.
            IsGreaterOrEqualPrimitive isGreaterOrEqualNode = IsGreaterOrEqualPrimitive.Create(diagram);
            // Without this the primitive would use its own default mode instead of the node's
            // setting.
            isGreaterOrEqualNode.CompareAggregates = CompareAggregates;
            primitiveXTerminal = isGreaterOrEqualNode.XTerminal;
            primitiveYTerminal = isGreaterOrEqualNode.YTerminal;
            primitiveOutputTerminal = isGreaterOrEqualNode.OutputTerminal;
        }

        #region IOverloadGroup Members
        /// <summary>
        /// Gets the overload group name defined for WaveformIsGreaterOrEqualNode.
        /// </summary>
        public string OverloadGroup => "NI:IsGreaterOrEqual";

        /// <summary>
        /// An implementation of the IOverloadGroup member, OverloadGroupSubId
        /// </summary>
        public string OverloadGroupSubId => typeof(WaveformIsGreaterOrEqualNode).ToString();

        /// <summary>
        /// Gets the OriginalNode.
        /// </summary>
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Explicit interface member that forwards to the base implementation.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => GetSideIndexFromTerminal(terminal);

        #endregion
    }
}
