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
    /// Provides an implementation of the analog waveform polymorphic VI "x &gt; y?". Overload group is "NI:IsGreater". The c version is an inlinable node (PluginNode),
    /// this is a script (ScriptNode) version for graphical programming that uses DFIR.
    /// </summary>
    public sealed class WaveformIsGreaterNode : WaveformBinaryComparisonNode, IOverloadGroup, IHasCompareAggregatesProperty
    {
        /// <summary>
        /// Passed to the base class as the identifier of the Boolean output terminal.
        /// </summary>
        private const string OutputTerminalIdentifier = "x > y?";

        private WaveformIsGreaterNode(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData, bool compareAggregates)
            : base(diagram, terminalData, OutputTerminalIdentifier)
        {
            // Stored here and applied to the primitive when it is scripted.
            CompareAggregates = compareAggregates;
        }

        private WaveformIsGreaterNode(
            Diagram newParentDiagram,
            WaveformIsGreaterNode nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(
                newParentDiagram,
                nodeToCopy,
                copyInfo,
                OutputTerminalIdentifier)
        {
            // Copied so a copied node keeps the comparison mode of the source.
            CompareAggregates = nodeToCopy.CompareAggregates;
        }

        /// <summary>
        /// Create an instance of an x &gt; y node on the specified diagram.
        /// </summary>
        /// <param name="diagram"> Diagram to create a WaveformIsGreaterNode on.</param>
        /// /// <param name="compareAggregates">Value indicating whether CompareAggregates property is set to true or false.</param>
        /// <returns>Instance of WaveformIsGreater node.</returns>
        public static WaveformIsGreaterNode Create(Diagram diagram, bool compareAggregates)
        {
            // Terminal data is built for each new node using this output identifier.
            InitializeTerminalData(OutputTerminalIdentifier, out IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData);
            return new WaveformIsGreaterNode(diagram, terminalData, compareAggregates);
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is always a Diagram.
            return new WaveformIsGreaterNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <include file='PluginNodeIncludes.xml' path='PluginNodeMethods/member[@name="M:DoScriptingAsync"]/*' />
        protected override void ScriptPrimitiveCode(
            Diagram diagram,
            out Terminal primitiveXTerminal,
            out Terminal primitiveYTerminal,
            out Terminal primitiveOutputTerminal)
        {
            // Function is implemented as pass-through.  Uses the primitive from which it is overloaded.
            IsGreaterPrimitive isGreaterNode = IsGreaterPrimitive.Create(diagram);
            // Without this the primitive would use its own default mode instead of the node's
            // setting.
            isGreaterNode.CompareAggregates = CompareAggregates;
            primitiveXTerminal = isGreaterNode.XTerminal;
            primitiveYTerminal = isGreaterNode.YTerminal;
            primitiveOutputTerminal = isGreaterNode.OutputTerminal;
        }

        #region IOverloadGroup members

        /// <summary>
        /// Gets the OriginalNode.
        /// </summary>
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Gets the overload group name defined for WaveformIsGreaterNode.
        /// </summary>
        public string OverloadGroup => "NI:IsGreater";

        /// <summary>
        /// An implementation of the IOverloadGroup member, OverloadGroupSubId
        /// </summary>
        public string OverloadGroupSubId => typeof(WaveformIsGreaterNode).ToString();

        /// <summary>
        /// Explicit interface member that forwards to the base implementation.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => GetSideIndexFromTerminal(terminal);

        #endregion
    }
}
