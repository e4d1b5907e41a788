using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A class to represent the intrinsic comparison "less than or equal to" of waveforms
    /// </summary>
    public class WaveformIsLessOrEqualPluginNode : WaveformBinaryComparisonPluginNode, IOverloadGroup, IHasCompareAggregatesProperty
    {
        /// <summary>
        /// Represents the result terminal identifier
        /// </summary>
        public const string ResultTerminalName = "x <= y?";

        /// <summary>
        /// The constructor is private. Create and CopyNodeInto are the only ways to build this
        /// node.
        /// </summary>
        private WaveformIsLessOrEqualPluginNode(Diagram diagram, PluginNodeTerminalInfo terminalData, bool compareAggregates)
            : base(diagram, terminalData, ResultTerminalName)
        {
            // This flag decides whether type propagation yields a single Boolean or a Boolean
            // array.
            CompareAggregates = compareAggregates;
        }

        private WaveformIsLessOrEqualPluginNode(Diagram newParentDiagram, WaveformIsLessOrEqualPluginNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, ResultTerminalName)
        {
            // A copy keeps the aggregate mode, so it produces the same result type as the source
            // node.
            this.CompareAggregates = nodeToCopy.CompareAggregates;
        }

        /// <summary>
        /// Creates a WaveformIsLessOrEqualPluginNode on the given diagram.
        /// This is the only interface for instantiating new instances of this class.
        /// </summary>
        /// <param name="diagram">The diagram that will contain the new node.</param>
        /// <param name="compareAggregates">Whether or not the x &lt;= y? comparison is for clusters, tuples, or variants. If False, then the comparison is for singular waveforms.</param>
        public static WaveformIsLessOrEqualPluginNode Create(Diagram diagram, bool compareAggregates)
        {
            // The terminal layout is built under this node's result name, which is the same name
            // used to associate the result during lowering.
            InitializeTerminalData(ResultTerminalName, out PluginNodeTerminalInfo terminals);
            return new WaveformIsLessOrEqualPluginNode(diagram, terminals, compareAggregates);
        }

        /// <summary>
        /// This method is called when the node is being copied into another diagram.
        /// </summary>
        /// <param name="newParentNode">The new parent dataflow diagram.</param>
        /// <param name="copyInfo">The copy information.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copies go through the private copy constructor so CompareAggregates is carried over.
            return new WaveformIsLessOrEqualPluginNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Perform a digital is less or equal comparison.
        /// </summary>
        protected override void ScriptPrimitiveCode(Diagram diagram, out Terminal primitiveXTerminal, out Terminal primitiveYTerminal, out Terminal primitiveResultTerminal)
        {
            // The scripted primitive uses the same aggregate mode as this node, so its result
            // shape matches the type propagated for the plugin node.
            var primitive = IsLessOrEqualPrimitive.Create(diagram);
            primitive.CompareAggregates = CompareAggregates;
            primitiveXTerminal = primitive.XTerminal;
            primitiveYTerminal = primitive.YTerminal;
            // X and Y keep their order here, so the result means x <= y.
            primitiveResultTerminal = primitive.IsXLessThanEqualToYTerminal;
        }

        /// <summary>
        /// Gets or sets the history information of the original node
        /// </summary>
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Returns the overload group of the Waveform comparison "less than or equal to" prim.
        /// </summary>
        public string OverloadGroup => "NI:IsLessOrEqual";

        /// <summary>
        /// Returns the overload group sub identifier used to distinguish between subsets within an overload group
        /// PrimOvldAutoCreatedGroup() is a special overload group whose groupSubId is the type-name of the prim itself.
        /// This is the only valid groupSubId for the auto-created overload group.
        /// </summary>
        public string OverloadGroupSubId => typeof(WaveformIsLessOrEqualPluginNode).ToString();
    }
}
