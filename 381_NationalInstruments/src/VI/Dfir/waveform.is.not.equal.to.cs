/*
 * Defines the "is not equal" waveform comparison node, which decomposes into an
 * IsNotEqualPrimitive and mirrors the "is equal" node. Create builds the terminal layout with
 * InitializeTerminalData under the result name "x != y?" and stores the CompareAggregates flag.
 * The copy constructor carries that flag over to the copy. ScriptPrimitiveCode copies the flag
 * onto the primitive and returns the primitive's x, y and "not equal" terminals for the base class
 * to associate. OverloadGroup and OverloadGroupSubId register the node in the "NI:IsNotEqual"
 * group under its own type name.
 */
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    public class WaveformIsNotEqualPluginNode : WaveformIsEqualIsNotEqualPluginNode, IOverloadGroup, IHasCompareAggregatesProperty
    {
        public const string ResultTerminalName = "x != y?";

        private WaveformIsNotEqualPluginNode(Diagram diagram, PluginNodeTerminalInfo terminalData, bool compareAggregates) :
            base(diagram, terminalData, "x != y?")
        {
            CompareAggregates = compareAggregates;
        }

        private WaveformIsNotEqualPluginNode(Diagram newParentDiagram, WaveformIsNotEqualPluginNode nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo, "x != y?")
        {
            // Copying the flag keeps a pasted node in the same comparison mode as its source.
            CompareAggregates = nodeToCopy.CompareAggregates;
        }

        /// <summary>
        /// The only way to build this node from outside, since both constructors are private.
        /// </summary>
        public static WaveformIsNotEqualPluginNode Create(Diagram diagram, bool compareAggregates)
        {
            PluginNodeTerminalInfo terminalData;
            InitializeTerminalData(ResultTerminalName, out terminalData);
            return new WaveformIsNotEqualPluginNode(diagram, terminalData, compareAggregates);
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WaveformIsNotEqualPluginNode((Diagram)newParentNode, this, copyInfo);
        }

        protected override void ScriptPrimitiveCode(Diagram diagram, out Terminal primitiveXTerminal, out Terminal primitiveYTerminal,
            out Terminal primitiveResultTerminal)
        {
            var primitiveNode = IsNotEqualPrimitive.Create(diagram);
            // Without this assignment the primitive would keep its own default mode rather than
            // the node's setting.
            primitiveNode.CompareAggregates = CompareAggregates;
            primitiveXTerminal = primitiveNode.XTerminal;
            primitiveYTerminal = primitiveNode.YTerminal;
            // The primitive's "not equal" output becomes the result, which DecomposeAsync
            // associates with the "x != y?" terminal.
            primitiveResultTerminal = primitiveNode.IsXNotEqualToYTerminal;
        }

        public Node OriginalNode { get; set; }

        public string OverloadGroup
        {
            get { return "NI:IsNotEqual"; }
        }

        /// <summary>
        /// The type's full name serves as the sub-id within the "NI:IsNotEqual" group.
        /// </summary>
        public string OverloadGroupSubId { get { return typeof(WaveformIsNotEqualPluginNode).ToString(); } }
    }
}
