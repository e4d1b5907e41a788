namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A Primitive diagram node that defines an arc-tangent (<see langword="arc-tan(x)"/>) operation for the
    /// <see cref="N:NationalInstruments/Dfir/DoubleValueType">Double</see> data type.
    /// </summary>
    public sealed class InverseTangentPrimitive : Primitive
    {
        /// <summary>
        /// Private so that nodes are built only through Create, which always uses the shared
        /// terminal layout.
        /// </summary>
        private InverseTangentPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }
        /// <summary>
        /// Copy constructor used only by CopyNodeInto; the base class copies the state.
        /// </summary>
        private InverseTangentPrimitive(Diagram newParentDiagram, InverseTangentPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a <see cref="T:NationalInstruments/Dfir/InverseTangentPrimitive">InverseTangentPrimitive</see> object contained by the specified diagram.
        /// </summary>
        /// <param name="diagram">Diagram object containing the CDF primitive node.</param>
        /// <returns>A <see cref="T:NationalInstruments/Dfir/InverseTangentPrimitive">InverseTangentPrimitive</see> created by the specified diagram.</returns>
        public static InverseTangentPrimitive Create(Diagram diagram)
        {
            // Each call creates a separate new node.
            return new InverseTangentPrimitive(diagram);
        }

        /// <summary>
        /// <para>Accepts the specified visitor.</para>
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch, so INodeVisitor must have VisitInverseTangentPrimitive.
            visitor.VisitInverseTangentPrimitive(this);
        }

        /// <summary>
        /// <para>Copies within the new parent node.</para>
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">The copy information.</param>
        /// <returns>The newly constructed copy.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException when the new parent is not a Diagram.
            return new InverseTangentPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// <para>Represents the output for this node. Contains the <see langword="arctan(x)"/> value, which is a Double.</para>
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// <para>Represents the input for this node. The value can be of data type Double.</para>
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// The order fixes the Terminals indices: output at 0, input at 1. Reordering the entries
        /// breaks OutputTerminal and InputTerminal. The array is static and shared by every
        /// instance.
        /// </summary>
        private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] {
new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
// This name labels the output terminal.
Name = @"arctan(x)",
Direction = NationalInstruments.Dfir.Direction.Output,
Usage = NationalInstruments.Dfir.TerminalUsage.Data,
DataType = NationalInstruments.DataTypes.SolvaNia.Double,
},new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
Name = @"x",
Direction = NationalInstruments.Dfir.Direction.Input,
Usage = NationalInstruments.Dfir.TerminalUsage.DataNoWrite,
DataType = NationalInstruments.DataTypes.SolvaNia.Double,
}
};

        public Terminal ArctanOfXTerminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];

        public override int ResourceId => 1208;
    }
}
