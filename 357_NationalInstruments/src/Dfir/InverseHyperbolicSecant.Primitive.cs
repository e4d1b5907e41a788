namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A Primitive diagram node that defines an inverse hyperbolic secant (<see langword="arcsech(x)"/>) operation for the
    /// <see cref="N:NationalInstruments/Dfir/DoubleValueType">Double</see>data type.
    /// </summary>
    public sealed class InverseHyperbolicSecantPrimitive : Primitive
    {
        /// <summary>
        /// Private so that creation goes through Create, which always passes the static terminal
        /// layout.
        /// </summary>
        private InverseHyperbolicSecantPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }
        /// <summary>
        /// Copy constructor reached only from CopyNodeInto; the base class copies all state, and no
        /// extra fields exist here.
        /// </summary>
        private InverseHyperbolicSecantPrimitive(Diagram newParentDiagram, InverseHyperbolicSecantPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a <see cref="T:NationalInstruments/Dfir/InverseHyperbolicSecantPrimitive">InverseHyperbolicSecantPrimitive</see> object contained by the specified diagram.
        /// </summary>
        /// <param name="diagram">Diagram object containing the CDF primitive node.</param>
        /// <returns>A <see cref="T:NationalInstruments/Dfir/InverseHyperbolicSecantPrimitive">InverseHyperbolicSecantPrimitive</see> created by the specified diagram.</returns>
        public static InverseHyperbolicSecantPrimitive Create(Diagram diagram)
        {
            // Returns a new node on every call.
            return new InverseHyperbolicSecantPrimitive(diagram);
        }

        /// <summary>
        /// <para>Accepts the specified visitor.</para>
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch, so INodeVisitor must declare VisitInverseHyperbolicSecantPrimitive
            // for this to compile.
            visitor.VisitInverseHyperbolicSecantPrimitive(this);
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
            return new InverseHyperbolicSecantPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// <para>Represents the output for this node. Contains the <see langword="argsech(x)"/> value, which is a Double.</para>
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// <para>Represents the input for this node. The value can be of data type Double.</para>
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// The entry order fixes the Terminals indices: output at 0, input at 1. If entries are
        /// reordered, OutputTerminal and InputTerminal must change with them. The array is static
        /// and shared by all nodes of this type.
        /// </summary>
        private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] {
new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
// This name labels the output terminal.
Name = @"argsech(x)",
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

        public override int ResourceId => 23057;
    }
}
