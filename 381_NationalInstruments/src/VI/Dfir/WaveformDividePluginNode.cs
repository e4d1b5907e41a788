using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Utility;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Arithmetic node for dividing analog waveform
    /// </summary>
    public class WaveformDividePluginNode : WaveformBinaryPluginNode, IOverloadGroup
    {
        #region Constructors

        /// <summary>
        /// Constructs a new instance of the <see cref="WaveformDividePluginNode"/> class.
        /// </summary>
        public WaveformDividePluginNode(Diagram diagram, PluginNodeTerminalInfo terminalData)
            : base(diagram, terminalData, ResultTerminalName)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="WaveformDividePluginNode"/> class.
        /// </summary>
        /// <param name="newParentDiagram">The diagram to put the node in.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">A copy info object</param>
        private WaveformDividePluginNode(Diagram newParentDiagram, WaveformDividePluginNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, ResultTerminalName)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="WaveformDividePluginNode"/> class.
        /// </summary>
        /// <param name="diagram">The diagram to put the node in.</param>
        public static WaveformDividePluginNode Create(Diagram diagram)
        {
            // Terminal data is built from ResultTerminalName, so the result terminal is named
            // "x/y".
            PluginNodeTerminalInfo terminalData;
            InitializeTerminalData(ResultTerminalName, out terminalData);
            // Callers may also use the public constructor with their own terminal data.
            return new WaveformDividePluginNode(diagram, terminalData);
        }

        #endregion

        #region Copy

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy stays a Divide node so it keeps its group; the new parent must be a
            // Diagram.
            return new WaveformDividePluginNode((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        #region IOverloadGroup members

        /// <summary>A string that identifies an overload group. This can be any arbitrary string.</summary>
        public string OverloadGroup
        {
            // This string places the node in the Divide overload group and must match the group's
            // other members.
            get { return "NI:Divide"; }
        }

        /// <summary>
        /// Uniquely identifies an inline node within an overload group.
        /// </summary>
        public string OverloadGroupSubId
        {
            // The full type name keeps the sub-id unique within "NI:Divide".
            get { return typeof(WaveformDividePluginNode).ToString(); }
        }

        /// <summary>
        /// By what member was this to an overload group
        /// </summary>
        public Node OriginalNode { get; set; }

        #endregion

        /// <inheritdoc />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal xTerminal, Terminal yTerminal, Terminal resultTerminal)
        {
            // X is the dividend and Y the divisor; swapping the two wires would change the result.
            DividePrimitive primitive = DividePrimitive.Create(diagram);
            // Propagate X:
            WiringHelpers.WireTogether(xTerminal, primitive.XTerminal, SourceModelIdSource.UpdateFromTypePropagatedData);
            // Propagate Y:
            WiringHelpers.WireTogether(yTerminal, primitive.YTerminal, SourceModelIdSource.UpdateFromTypePropagatedData);
            // Propagate Result:
            WiringHelpers.WireTogether(primitive.XOrYTerminal, resultTerminal, SourceModelIdSource.UpdateFromTypePropagatedData);
        }

        /// <inheritdoc />
        protected override string Name
        {
            // The display name is kept separate from the overload group string.
            get { return "Divide"; }
        }

        /// <summary>
        /// Name of the result terminal to generate.
        ///  </summary>
        public const string ResultTerminalName = "x/y";
    }
}
