using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Takes two analog waveforms, and compares them for equality; by default only the DT components are taken into
    /// account. Equality comparison also takes into account whether the waveform is an array (for example,
    /// whether a single scalar waveform is equal to a waveform array of 1 element). Detection of these two features
    /// can be optionally turned off via the <see cref="CompareAggregates"/> property.
    /// </summary>
    public class WaveformIsEqualPluginNode : WaveformIsEqualIsNotEqualPluginNode, IOverloadGroup, IHasCompareAggregatesProperty
    {
        /// <summary>Result output terminal name.</summary>
        public const string ResultTerminalName = "x = y?";

        private WaveformIsEqualPluginNode(
            NationalInstruments.Dfir.Diagram diagram,
            PluginNodeTerminalInfo terminalData,
            bool compareAggregates)
            : base(diagram, terminalData, ResultTerminalName)
        {
            CompareAggregates = compareAggregates;
        }

        private WaveformIsEqualPluginNode(
            NationalInstruments.Dfir.Diagram newParentDiagram,
            WaveformIsEqualPluginNode nodeToCopy,
            NationalInstruments.Dfir.NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, ResultTerminalName)
        {
            CompareAggregates = nodeToCopy.CompareAggregates;
        }

        /// <summary>
        /// Create Method.
        /// </summary>
        /// <param name="diagram">Diagram the node should be owned by.</param>
        /// <param name="compareAggregates">
        /// Whether to take into account whether a waveform is an array, when comparing for equality.
        /// </param>
        /// <returns>Created Node.</returns>
        public static WaveformIsEqualPluginNode Create(
            NationalInstruments.Dfir.Diagram diagram,
            bool compareAggregates)
        {
            PluginNodeTerminalInfo terminalData;
            InitializeTerminalData(ResultTerminalName, out terminalData);
            return new WaveformIsEqualPluginNode(diagram, terminalData, compareAggregates);
        }

        /// <summary>
        /// Called when the structure is being copied.  You should ignore the copyInfo and nestedCopyables
        /// parameters unless you are implementing your own node copying between the same or different
        /// SourceModels.
        /// </summary>
        /// <param name="newParentNode">The new diagram.</param>
        /// <param name="copyInfo">Internal Use.</param>
        /// <returns>The result of the copying.</returns>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(
            NationalInstruments.Dfir.Node newParentNode,
            NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            return new WaveformIsEqualPluginNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Set the primitive needed.</summary>
        protected override void ScriptPrimitiveCode(
            Diagram diagram,
            out Terminal primitiveXTerminal,
            out Terminal primitiveYTerminal,
            out Terminal primitiveResultTerminal)
        {
            IsEqualPrimitive node = IsEqualPrimitive.Create(diagram);
            node.CompareAggregates = CompareAggregates;
            primitiveXTerminal = node.XTerminal;
            primitiveYTerminal = node.YTerminal;
            primitiveResultTerminal = node.OutputTerminal;
        }

        /// <summary>Gets or sets the Original Node.</summary>
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Gets the ID of the overload group this node belongs to.
        /// </summary>
        public string OverloadGroup
        {
            get { return "NI:IsEqual"; }
        }

        /// <summary>
        /// Gets the SubID - the sub identifier for the class instance. Should always match the type full name.
        /// </summary>
        public string OverloadGroupSubId
        {
            get { return typeof(WaveformIsEqualPluginNode).ToString(); }
        }
    }
}
