namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A Primitive diagram node that defines an inverse hyperbolic cosecant (<see langword="arccsch(x)"/>) operation for the
    /// <see cref="N:NationalInstruments/Dfir/DoubleValueType">Double</see>data type.
    /// </summary>
    public sealed class InverseHyperbolicCosecantPrimitive : Primitive
    {
        /// <summary>
        /// Private so that nodes are built only through Create, which always attaches the shared
        /// _terminalData layout.
        /// </summary>
        private InverseHyperbolicCosecantPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }
        /// <summary>
        /// Copy constructor used only by CopyNodeInto; the base constructor carries the copied
        /// state, and this type adds no fields of its own.
        /// </summary>
        private InverseHyperbolicCosecantPrimitive(Diagram newParentDiagram, InverseHyperbolicCosecantPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a <see cref="T:NationalInstruments/Dfir/InverseHyperbolicCosecantPrimitive">InverseHyperbolicCosecantPrimitive</see> object contained by the specified diagram.
        /// </summary>
        /// <param name="diagram">Diagram object containing the CDF primitive node.</param>
        /// <returns>A <see cref="T:NationalInstruments/Dfir/InverseHyperbolicCosecantPrimitive">InverseHyperbolicCosecantPrimitive</see> created by the specified diagram.</returns>
        public static InverseHyperbolicCosecantPrimitive Create(Diagram diagram)
        {
            // Each call makes a new node on the given diagram; two calls give two separate nodes.
            return new InverseHyperbolicCosecantPrimitive(diagram);
        }

        /// <summary>
        /// <para>Accepts the specified visitor.</para>
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch: each primitive calls its own Visit method, so adding a primitive
            // also needs a new member on INodeVisitor.
            visitor.VisitInverseHyperbolicCosecantPrimitive(this);
        }

        /// <summary>
        /// <para>Copies within the new parent node.</para>
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">The copy information.</param>
        /// <returns>The newly constructed copy.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException if the new parent is not a Diagram.
            return new InverseHyperbolicCosecantPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// <para>Represents the output for this node. Contains the <see langword="argcsch(x)"/> value, which is a Double.</para>
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// <para>Represents the input for this node. The value can be of data type Double.</para>
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// The array order sets the Terminals indices: output at 0, input at 1. Reordering entries
        /// breaks OutputTerminal and InputTerminal. The array is static, so all instances share it.
        /// </summary>
        private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] {
new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
// This name is the label shown on the output terminal.
Name = @"argcsch(x)",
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

        public override int ResourceId => 23056;
    }
}
