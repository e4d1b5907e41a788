/*
 * Defines the "is equal" waveform comparison node, which decomposes into an IsEqualPrimitive.
 * Create builds the terminal layout with InitializeTerminalData under the result name "x = y?" and
 * stores the CompareAggregates flag. Both the constructor used by Create and the copy constructor
 * set that flag, so a copied node compares the same way as its source. During decomposition,
 * ScriptPrimitiveCode passes the flag on to the primitive and returns the primitive's terminals.
 * OverloadGroup and OverloadGroupSubId place the node in the "NI:IsEqual" group and identify it by
 * its type name.
 */
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Dfir
{
    public class WaveformIsEqualPluginNode : WaveformIsEqualIsNotEqualPluginNode, IOverloadGroup, IHasCompareAggregatesProperty
    {
        /// <summary>
        /// Passed to the base as the result terminal's name and used by Create when it builds the
        /// terminal data, so both places use the same label.
        /// </summary>
        public const string ResultTerminalName = "x = y?";

        private WaveformIsEqualPluginNode(Diagram diagram, PluginNodeTerminalInfo terminalData, bool compareAggregates) :
            base(diagram, terminalData, ResultTerminalName)
        {
            CompareAggregates = compareAggregates;
        }

        private WaveformIsEqualPluginNode(Diagram newParentDiagram, WaveformIsEqualPluginNode nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo, ResultTerminalName)
        {
            // The flag is read from the source node so that a pasted copy keeps its comparison
            // mode.
            CompareAggregates = nodeToCopy.CompareAggregates;
        }

        /// <summary>
        /// Public factory, because both constructors are private; the terminal data is built first
        /// and then given to the new node.
        /// </summary>
        public static WaveformIsEqualPluginNode Create(Diagram diagram, bool compareAggregates)
        {
            PluginNodeTerminalInfo terminalData;
            InitializeTerminalData(ResultTerminalName, out terminalData);
            return new WaveformIsEqualPluginNode(diagram, terminalData, compareAggregates);
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WaveformIsEqualPluginNode((Diagram)newParentNode, this, copyInfo);
        }

        protected override void ScriptPrimitiveCode(Diagram diagram, out Terminal primitiveXTerminal, out Terminal primitiveYTerminal,
            out Terminal primitiveResultTerminal)
        {
            var primitiveNode = IsEqualPrimitive.Create(diagram);
            // The primitive is created with its own settings, so the node's aggregate mode has to
            // be copied onto it here or the decomposed code would compare differently.
            primitiveNode.CompareAggregates = CompareAggregates;
            primitiveXTerminal = primitiveNode.XTerminal;
            primitiveYTerminal = primitiveNode.YTerminal;
            // IsXEqualToYTerminal becomes the result, which DecomposeAsync maps to the "x = y?"
            // terminal.
            primitiveResultTerminal = primitiveNode.IsXEqualToYTerminal;
        }

        public Node OriginalNode { get; set; }

        public string OverloadGroup
        {
            get { return "NI:IsEqual"; }
        }

        /// <summary>
        /// Returns the full type name, which tells this node apart from other members of the
        /// "NI:IsEqual" group.
        /// </summary>
        public string OverloadGroupSubId { get { return typeof(WaveformIsEqualPluginNode).ToString(); } }
    }
}
