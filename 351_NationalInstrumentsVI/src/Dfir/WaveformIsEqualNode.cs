using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Provides an implementation of the analog waveform polymorphic VI "x = y?". Overload group is "NI:IsEqual". The c version is an inlinable node (PluginNode),
    /// this is a script (ScriptNode) version for graphical programming that uses DFIR.
    /// </summary>
    public sealed class WaveformIsEqualNode : WaveformEqualityNode, IOverloadGroup, IHasCompareAggregatesProperty
    {
        /// <summary>
        /// Passed to the base class as the identifier of the Boolean output terminal.
        /// </summary>
        private const string OutputTerminalIdentifier = "x = y?";
        /// <summary>
        /// CompareAggregates is stored on the node and applied to the primitive when scripting.
        /// </summary>
        private WaveformIsEqualNode(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData,  bool compareAggregates)
            : base(diagram, terminalData, OutputTerminalIdentifier)
        {
            CompareAggregates = compareAggregates;
        }

        private WaveformIsEqualNode(
            Diagram newParentDiagram,
            WaveformIsEqualNode nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, OutputTerminalIdentifier)
        {
            // The flag is copied here so a copied node compares the same way as the source.
            CompareAggregates = nodeToCopy.CompareAggregates;
        }

        /// <summary>
        /// Create an instance of an x = y node on the specified diagram.
        /// </summary>
        /// <param name="diagram"> Diagram to create a WaveformIsEqualNode on.</param>
        /// /// <param name="compareAggregates">Value indicating whether CompareAggregates property is set to true or false.</param>
        /// <returns>Instance of WaveformIsEqual node.</returns>
        public static WaveformIsEqualNode Create(Diagram diagram, bool compareAggregates)
        {
            // Terminal data is built afresh for each node from the shared output identifier.
            InitializeTerminalData(OutputTerminalIdentifier, out IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData);
            return new WaveformIsEqualNode(diagram, terminalData, compareAggregates);
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is always a Diagram.
            return new WaveformIsEqualNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <include file='PluginNodeIncludes.xml' path='PluginNodeMethods/member[@name="M:DoScriptingAsync"]/*' />
        protected override void ScriptPrimitiveCode(Diagram diagram, out Terminal primitiveXTerminal, out Terminal primitiveYTerminal, out Terminal primitiveOutputTerminal)
        {
            // Function is implemented as pass-through.  Uses the primitive from which it is overloaded.
            IsEqualPrimitive isEqualNode = IsEqualPrimitive.Create(diagram);
            // The primitive has to receive the same aggregate mode, or element-wise and
            // whole-value comparison would differ between the node and its expansion.
            isEqualNode.CompareAggregates = CompareAggregates;

            primitiveXTerminal = isEqualNode.XTerminal;
            primitiveYTerminal = isEqualNode.YTerminal;
            primitiveOutputTerminal = isEqualNode.OutputTerminal;
        }

        #region IOverloadGroup members

        /// <summary>
        /// Gets the OriginalNode.
        /// </summary>
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Gets the overload group name defined for WaveformIsEqualNode.
        /// </summary>
        public string OverloadGroup => "NI:IsEqual";

        /// <summary>
        /// An implementation of the IOverloadGroup member, OverloadGroupSubId
        /// </summary>
        public string OverloadGroupSubId => typeof(WaveformIsEqualNode).ToString();

        /// <summary>
        /// Explicit interface member that forwards to the base implementation.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => GetSideIndexFromTerminal(terminal);

        #endregion
    }
}
