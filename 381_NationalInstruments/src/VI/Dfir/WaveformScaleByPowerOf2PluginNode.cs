using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Arithmetic node for multiplying an analog waveform by a power of 2
    /// </summary>
    public class WaveformScaleByPowerOf2PluginNode : WaveformBinaryPluginNode, IOverloadGroup
    {
        #region Constructors

        /// <summary>
        /// Constructs a new instance of the <see cref="WaveformScaleByPowerOf2PluginNode"/> class.
        /// </summary>
        public WaveformScaleByPowerOf2PluginNode(Diagram diagram, PluginNodeTerminalInfo terminalData)
            : base(diagram, terminalData, ResultTerminalName)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="WaveformScaleByPowerOf2PluginNode"/> class.
        /// </summary>
        /// <param name="newParentDiagram">The diagram to put the node in.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">A copy info object</param>
        private WaveformScaleByPowerOf2PluginNode(Diagram newParentDiagram, WaveformScaleByPowerOf2PluginNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo, ResultTerminalName)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="WaveformScaleByPowerOf2PluginNode"/> class.
        /// </summary>
        /// <param name="diagram">The diagram to put the node in.</param>
        public static WaveformScaleByPowerOf2PluginNode Create(Diagram diagram)
        {
            // Terminal data is built from ResultTerminalName, so the result terminal is named
            // "x*2^n".
            PluginNodeTerminalInfo terminalData;
            InitializeTerminalData(ResultTerminalName, out terminalData);
            // The public constructor also accepts terminal data built elsewhere.
            return new WaveformScaleByPowerOf2PluginNode(diagram, terminalData);
        }

        #endregion

        #region Copy

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy keeps its concrete type so its overload group carries over; the cast
            // requires a Diagram parent.
            return new WaveformScaleByPowerOf2PluginNode((Diagram)newParentNode, this, copyInfo);
        }
    #endregion

        #region IOverloadGroup members

        /// <summary>A string that identifies an overload group. This can be any arbitrary string.</summary>
        public string OverloadGroup
        {
            // This string places the node in the ScaleByPowerOf2 overload group shared by its
            // overloads.
            get { return "NI:ScaleByPowerOf2"; }
        }

        /// <summary>
        /// Uniquely identifies an inline node within an overload group.
        /// </summary>
        public string OverloadGroupSubId
        {
            // The full type name keeps the sub-id unique within its group.
            get { return typeof(WaveformScaleByPowerOf2PluginNode).ToString(); }
        }

        /// <summary>
        /// By what member was this to an overload group
        /// </summary>
        public Node OriginalNode { get; set; }

        #endregion

        /// <inheritdoc />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal xTerminal, Terminal yTerminal, Terminal resultTerminal)
        {
            // The second input is the exponent n, not a second waveform. For example, x=3 and n=2
            // give 3*2^2=12.
            ScaleByPowerOf2Primitive primitive = ScaleByPowerOf2Primitive.Create(diagram);
            // Propagate X:
            WiringHelpers.WireTogether(xTerminal, primitive.XTerminal, SourceModelIdSource.UpdateFromTypePropagatedData);
            // Propagate Y:
            WiringHelpers.WireTogether(yTerminal, primitive.NTerminal, SourceModelIdSource.UpdateFromTypePropagatedData);
            // Propagate Result:
            WiringHelpers.WireTogether(primitive.XTimesTwoToTheNTerminal, resultTerminal, SourceModelIdSource.UpdateFromTypePropagatedData);
        }

        /// <inheritdoc />
        protected override string Name
        {
            // This name differs from the group string and ends in "Primitive"; it is what the base
            // receives as Name.
            get { return "ScaleByPowerOf2Primitive"; }
        }

        /// <summary>
        /// Name of the result terminal to generate.
        ///  </summary>
        public const string ResultTerminalName = "x*2^n";
    }
}
