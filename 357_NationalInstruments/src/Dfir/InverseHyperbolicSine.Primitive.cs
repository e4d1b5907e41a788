namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A Primitive diagram node that defines an inverse hyperbolic sine (<see langword="arcsinh(x)"/>) operation for the
    /// <see cref="N:NationalInstruments/Dfir/DoubleValueType">Double</see>data type.
    /// </summary>
    public sealed class InverseHyperbolicSinePrimitive : Primitive
    {
        /// <summary>
        /// Private so that nodes are built only through Create, which always attaches the shared
        /// _terminalData layout.
        /// </summary>
        private InverseHyperbolicSinePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }
        /// <summary>
        /// Copy constructor used only by CopyNodeInto; the base class copies the node state.
        /// </summary>
        private InverseHyperbolicSinePrimitive(Diagram newParentDiagram, InverseHyperbolicSinePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a <see cref="T:NationalInstruments/Dfir/InverseHyperbolicSinePrimitive">InverseHyperbolicSinePrimitive</see> object contained by the specified diagram.
        /// </summary>
        /// <param name="diagram">Diagram object containing the CDF primitive node.</param>
        /// <returns>A <see cref="T:NationalInstruments/Dfir/InverseHyperbolicSinePrimitive">InverseHyperbolicSinePrimitive</see> created by the specified diagram.</returns>
        public static InverseHyperbolicSinePrimitive Create(Diagram diagram)
        {
            // Each call makes a separate new node on the given diagram.
            return new InverseHyperbolicSinePrimitive(diagram);
        }

        /// <summary>
        /// <para>Accepts the specified visitor.</para>
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch, so INodeVisitor must have VisitInverseHyperbolicSinePrimitive.
            visitor.VisitInverseHyperbolicSinePrimitive(this);
        }

        /// <summary>
        /// <para>Copies within the new parent node.</para>
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">The copy information.</param>
        /// <returns>The newly constructed copy.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException when the new parent node is not a Diagram.
            return new InverseHyperbolicSinePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// <para>Represents the output for this node. Contains the <see langword="argsinh(x)"/> value, which is a Double.</para>
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// <para>Represents the input for this node.</para>
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// The order gives the Terminals indices: output at 0, input at 1. Reordering entries
        /// breaks the terminal properties above. The static array is shared across instances.
        /// </summary>
        private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] {
new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
// This name labels the output terminal.
Name = @"argsinh(x)",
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

        public override int ResourceId => 1217;
    }
}
