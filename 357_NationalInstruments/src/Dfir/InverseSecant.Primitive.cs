namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A Primitive diagram node that defines an arc-secant (<see langword="arc-sec(x)"/>) operation for the
    /// <see cref="N:NationalInstruments/Dfir/DoubleValueType">Double</see>data type.
    /// </summary>
    public sealed class InverseSecantPrimitive : Primitive
    {
        /// <summary>
        /// Private so that nodes are built only through Create, which always attaches
        /// _terminalData.
        /// </summary>
        private InverseSecantPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }
        /// <summary>
        /// Copy constructor used only by CopyNodeInto; the base class carries all copied state.
        /// </summary>
        private InverseSecantPrimitive(Diagram newParentDiagram, InverseSecantPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a <see cref="T:NationalInstruments/Dfir/InverseSecantPrimitive">InverseSecantPrimitive</see> object contained by the specified diagram.
        /// </summary>
        /// <param name="diagram">Diagram object containing the CDF primitive node.</param>
        /// <returns>A <see cref="T:NationalInstruments/Dfir/InverseSecantPrimitive">InverseSecantPrimitive</see> created by the specified diagram.</returns>
        public static InverseSecantPrimitive Create(Diagram diagram)
        {
            // Each call makes a distinct new node.
            return new InverseSecantPrimitive(diagram);
        }

        /// <summary>
        /// <para>Accepts the specified visitor.</para>
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch, so INodeVisitor must have VisitInverseSecantPrimitive.
            visitor.VisitInverseSecantPrimitive(this);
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
            return new InverseSecantPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// <para>Represents the output for this node. Contains the <see langword="arcsec(x)"/> value, which is a Double.</para>
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// <para>Represents the input for this node. The value can be of data type Double.</para>
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// The order fixes the Terminals indices: output at 0, input at 1. Swapping the entries
        /// changes what each property returns. The array is static and shared across instances.
        /// </summary>
        private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] {
new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
// This name labels the output terminal.
Name = @"arcsec(x)",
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

        public Terminal ArcsecOfXTerminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];

        public override int ResourceId => 23051;
    }
}
