using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Utility;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Arithmetic node for subtracting analog waveforms
    /// </summary>
    public class WaveformSubtractPluginNode : WaveformBinaryPluginNode, IOverloadGroup
    {
        #region Constructors

        /// <summary>
        /// Constructs a new instance of the <see cref="WaveformSubtractPluginNode"/> class.
        /// </summary>
        public WaveformSubtractPluginNode(Diagram diagram, PluginNodeTerminalInfo terminalData)
            : base(diagram, terminalData, ResultTerminalName)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="WaveformSubtractPluginNode"/> class.
        /// </summary>
        /// <param name="newParentDiagram">The diagram to put the node in.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">A copy info object</param>
        private WaveformSubtractPluginNode(Diagram newParentDiagram, WaveformSubtractPluginNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, ResultTerminalName)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="WaveformSubtractPluginNode"/> class.
        /// </summary>
        /// <param name="diagram">The diagram to put the node in.</param>
        public static WaveformSubtractPluginNode Create(Diagram diagram)
        {
            // The terminal data is built from ResultTerminalName, so the result terminal is named
            // "x-y" from the start.
            PluginNodeTerminalInfo terminalData;
            InitializeTerminalData(ResultTerminalName, out terminalData);
            // This constructor is public here, unlike the Add node, so callers may also build the
            // node from their own terminal data.
            return new WaveformSubtractPluginNode(diagram, terminalData);
        }

        #endregion

        #region Copy

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy is built as the same node type so its group and sub-id carry over; the cast
            // requires the new parent to be a Diagram.
            return new WaveformSubtractPluginNode((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        #region IOverloadGroup members

        /// <summary>A string that identifies an overload group. This can be any arbitrary string.</summary>
        public string OverloadGroup
        {
            // Every node in this group must return the same string to be treated as a Subtract
            // overload.
            get { return "NI:Subtract"; }
        }

        /// <summary>
        /// Uniquely identifies an inline node within an overload group.
        /// </summary>
        public string OverloadGroupSubId
        {
            // The sub-id uses the full type name so it stays unique within "NI:Subtract".
            get { return typeof(WaveformSubtractPluginNode).ToString(); }
        }

        /// <summary>
        /// By what member was this to an overload group
        /// </summary>
        public Node OriginalNode { get; set; }

        #endregion

        /// <inheritdoc />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal xTerminal, Terminal yTerminal, Terminal resultTerminal)
        {
            // Order matters for subtraction: X must go to XTerminal and Y to YTerminal, or the
            // result becomes y-x.
            SubtractPrimitive primitive = SubtractPrimitive.Create(diagram);
            // Propagate X:
            WiringHelpers.WireTogether(xTerminal, primitive.XTerminal, SourceModelIdSource.UpdateFromTypePropagatedData);
            // Propagate Y:
            WiringHelpers.WireTogether(yTerminal, primitive.YTerminal, SourceModelIdSource.UpdateFromTypePropagatedData);
            // Propagate Result:
            WiringHelpers.WireTogether(primitive.XMinusYTerminal, resultTerminal, SourceModelIdSource.UpdateFromTypePropagatedData);
        }

        /// <inheritdoc />
        protected override string Name
        {
            // This display name is kept apart from the "NI:Subtract" group string.
            get { return "Subtract"; }
        }

        /// <summary>
        /// Name of the result terminal to generate.
        ///  </summary>
        public const string ResultTerminalName = "x-y";
    }
}
