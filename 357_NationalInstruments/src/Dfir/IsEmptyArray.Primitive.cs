namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A Primitive diagram node that determines if the array for the specified data
    /// type does not contain an element.
    /// </summary>
    public sealed class IsEmptyArrayPrimitive : Primitive
    {
        /// <summary>
        /// Private so that nodes are made only through Create, which always attaches _terminalData.
        /// </summary>
        private IsEmptyArrayPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }
        /// <summary>
        /// Copy constructor used only by CopyNodeInto; the base class carries all copied state.
        /// </summary>
        private IsEmptyArrayPrimitive(Diagram newParentDiagram, IsEmptyArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates an <see cref="N:NationalInstruments.Dfir.IsEmptyArrayPrimitive">IsEmptyArrayPrimitive</see> object contained by the specified diagram.
        /// </summary>
        /// <param name="diagram">Diagram object containing the CDF primitive node.</param>
        /// <returns>An <see cref="N:NationalInstruments.Dfir.IsEmptyArrayPrimitive">IsEmptyArrayPrimitive</see> created by the specified diagram.</returns>
        public static IsEmptyArrayPrimitive Create(Diagram diagram)
        {
            // Returns a new node on each call.
            return new IsEmptyArrayPrimitive(diagram);
        }

        /// <summary>
        /// <para>Accepts the specified visitor.</para>
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch, so INodeVisitor must declare VisitIsEmptyArrayPrimitive.
            visitor.VisitIsEmptyArrayPrimitive(this);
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
            return new IsEmptyArrayPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// <para>Represents the output for this node. Evaluates to <see langword="true"/> or <see langword="false"/>.</para>
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// <para>Represents the input for this node.</para>
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// The order gives the Terminals indices: the Boolean output at 0, the array input at 1.
        /// The declared input type is DoubleArray1D. The array is static and shared by all
        /// instances.
        /// </summary>
        private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] {
new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
// The question mark marks this output as a Boolean test result.
Name = @"empty?",
Direction = NationalInstruments.Dfir.Direction.Output,
Usage = NationalInstruments.Dfir.TerminalUsage.Data,
DataType = NationalInstruments.DataTypes.SolvaNia.Boolean,
},new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
Name = @"array",
Direction = NationalInstruments.Dfir.Direction.Input,
Usage = NationalInstruments.Dfir.TerminalUsage.DataNoWrite,
DataType = NationalInstruments.DataTypes.SolvaNia.DoubleArray1D,
}
};

        public Terminal ArrayTerminal => Terminals[1];
        public Terminal IsEmptyTerminal => Terminals[0];

        public override int ResourceId => 23063;
    }
}
