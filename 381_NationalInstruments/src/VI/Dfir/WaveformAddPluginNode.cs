using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Utility;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Arithmetic node for adding an analog waveform.
    /// </summary>
    public class WaveformAddPluginNode : WaveformBinaryPluginNode, IOverloadGroup
    {
        #region Constructors
        /// <summary>
        /// Constructs a new instance of the <see cref="WaveformAddPluginNode"/> class.
        /// </summary>
        private WaveformAddPluginNode(Diagram diagram, PluginNodeTerminalInfo terminalData)
            : base(diagram, terminalData, ResultTerminalName)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="WaveformAddPluginNode"/> class.
        /// </summary>
        /// <param name="newParentDiagram">The diagram to put the node in.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">A copy info object</param>
        private WaveformAddPluginNode(Diagram newParentDiagram, WaveformAddPluginNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, ResultTerminalName)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="WaveformAddPluginNode"/> class.
        /// </summary>
        /// <param name="diagram">The diagram to put the node in.</param>
        public static WaveformAddPluginNode Create(Diagram diagram)
        {
            // The result terminal name passed here must match the one given to the base
            // constructor, so both use ResultTerminalName.
            PluginNodeTerminalInfo terminalData;
            InitializeTerminalData(ResultTerminalName, out terminalData);
            return new WaveformAddPluginNode(diagram, terminalData);
        }

        #endregion

        #region Copy
        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy keeps its own type so that overload grouping and decomposition still work
            // on the copy; the cast assumes the new parent is always a Diagram.
            return new WaveformAddPluginNode((Diagram)newParentNode, this, copyInfo);
        }
    #endregion

        #region IOverloadGroup members

        /// <summary>A string that identifies an overload group. This can be any arbitrary string.</summary>
        public string OverloadGroup
        {
            // Nodes sharing this group string are treated as overloads of one another, so it must
            // stay the same as the other Add nodes in the group.
            get { return "NI:Add"; }
        }

        /// <summary>
        /// Uniquely identifies an inline node within an overload group.
        /// </summary>
        public string OverloadGroupSubId
        {
            // The full type name makes the sub-id distinct from the other members of the "NI:Add"
            // group.
            get { return typeof(WaveformAddPluginNode).ToString(); }
        }

        /// <summary>
        /// By what member was this to an overload group
        /// </summary>
        public Node OriginalNode { get; set; }

        #endregion

        /// <inheritdoc />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal xTerminal, Terminal yTerminal, Terminal resultTerminal)
        {
            // Each input is wired with the type-propagated source id, so the primitive takes its
            // types from the waveform terminals rather than from fixed types.
            AddPrimitive primitive = AddPrimitive.Create(diagram);
            // Propagate X:
            WiringHelpers.WireTogether(xTerminal, primitive.XTerminal, SourceModelIdSource.UpdateFromTypePropagatedData);
            // Propagate Y:
            WiringHelpers.WireTogether(yTerminal, primitive.YTerminal, SourceModelIdSource.UpdateFromTypePropagatedData);
            // Propagate Result:
            WiringHelpers.WireTogether(primitive.XPlusYTerminal, resultTerminal, SourceModelIdSource.UpdateFromTypePropagatedData);
        }

        /// <inheritdoc />
        protected override string Name
        {
            // This name is separate from the overload group string; changing one does not change
            // the other.
            get { return "Add"; }
        }

        /// <summary>
        /// Name of the result terminal to generate.
        ///  </summary>
        public const string ResultTerminalName = "x+y";
    }
}
