using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Utility;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Arithmetic node for multiplying analog waveform
    /// </summary>
    public class WaveformMultiplyPluginNode : WaveformBinaryPluginNode, IOverloadGroup
    {
        #region Constructors

        /// <summary>
        /// Constructs a new instance of the <see cref="WaveformMultiplyPluginNode"/> class.
        /// </summary>
        public WaveformMultiplyPluginNode(Diagram diagram, PluginNodeTerminalInfo terminalData)
            : base(diagram, terminalData, ResultTerminalName)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="WaveformMultiplyPluginNode"/> class.
        /// </summary>
        /// <param name="newParentDiagram">The diagram to put the node in.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">A copy info object</param>
        private WaveformMultiplyPluginNode(Diagram newParentDiagram, WaveformMultiplyPluginNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, ResultTerminalName)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="WaveformMultiplyPluginNode"/> class.
        /// </summary>
        /// <param name="diagram">The diagram to put the node in.</param>
        public static WaveformMultiplyPluginNode Create(Diagram diagram)
        {
            // Terminal data comes from ResultTerminalName, so the result terminal is named "x*y".
            PluginNodeTerminalInfo terminalData;
            InitializeTerminalData(ResultTerminalName, out terminalData);
            // The public constructor also allows terminal data built elsewhere.
            return new WaveformMultiplyPluginNode(diagram, terminalData);
        }

        #endregion

        #region Copy

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy keeps its concrete type so overload matching still applies; the new parent
            // must be a Diagram.
            return new WaveformMultiplyPluginNode((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        #region IOverloadGroup members

        /// <summary>A string that identifies an overload group. This can be any arbitrary string.</summary>
        public string OverloadGroup
        {
            // This string joins the node to the Multiply overload group, so it must match the
            // other members.
            get { return "NI:Multiply"; }
        }

        /// <summary>
        /// Uniquely identifies an inline node within an overload group.
        /// </summary>
        public string OverloadGroupSubId
        {
            // The full type name keeps the sub-id unique among "NI:Multiply" members.
            get { return typeof(WaveformMultiplyPluginNode).ToString(); }
        }

        /// <summary>
        /// By what member was this to an overload group
        /// </summary>
        public Node OriginalNode { get; set; }

        #endregion

        /// <inheritdoc />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal xTerminal, Terminal yTerminal, Terminal resultTerminal)
        {
            // Both inputs are wired with type-propagated source ids so the primitive takes on the
            // waveform sample types.
            MultiplyPrimitive primitive = MultiplyPrimitive.Create(diagram);
            // Propagate X:
            WiringHelpers.WireTogether(xTerminal, primitive.XTerminal, SourceModelIdSource.UpdateFromTypePropagatedData);
            // Propagate Y:
            WiringHelpers.WireTogether(yTerminal, primitive.YTerminal, SourceModelIdSource.UpdateFromTypePropagatedData);
            // Propagate Result:
            WiringHelpers.WireTogether(primitive.XTimesYTerminal, resultTerminal, SourceModelIdSource.UpdateFromTypePropagatedData);
        }

        /// <inheritdoc />
        protected override string Name
        {
            // The display name is set apart from the overload group string.
            get { return "Multiply"; }
        }

        /// <summary>
        /// Name of the result terminal to generate.
        ///  </summary>
        public const string ResultTerminalName = "x*y";
    }
}
