namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A Primitive diagram node that determines whether the input string value is a valid character of data
    /// type string and a decimal (fractional, not scientific) number.
    /// </summary>
    public sealed class IsDecimalDigitPrimitive : Primitive
    {
        /// <summary>
        /// Private so that nodes are built only through Create, which always attaches the
        /// Boolean-output layout.
        /// </summary>
        private IsDecimalDigitPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }
        /// <summary>
        /// Copy constructor used only by CopyNodeInto; this type holds no state of its own.
        /// </summary>
        private IsDecimalDigitPrimitive(Diagram newParentDiagram, IsDecimalDigitPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates an <see cref="N:NationalInstruments.Dfir.IsDecimalDigitPrimitive">IsDecimalDigitPrimitive</see> object contained by the specified diagram.
        /// </summary>
        /// <param name="diagram">Diagram object containing the CDF primitive node.</param>
        /// <returns>An <see cref="N:NationalInstruments.Dfir.IsDecimalDigitPrimitive">IsDecimalDigitPrimitive</see> created by the specified diagram.</returns>
        public static IsDecimalDigitPrimitive Create(Diagram diagram)
        {
            // Each call makes a new node on the given diagram.
            return new IsDecimalDigitPrimitive(diagram);
        }

        /// <summary>
        /// <para>Accepts the specified visitor.</para>
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch, so INodeVisitor must have VisitIsDecimalDigitPrimitive.
            visitor.VisitIsDecimalDigitPrimitive(this);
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
            return new IsDecimalDigitPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// <para>Represents the output for this node. Evaluates to <see langword="true"/> or <see langword="false"/>.</para>
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// <para>Represents the input for this node. The value can be of data type string.</para>
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// The order fixes the Terminals indices: the Boolean output at 0, the string input at 1.
        /// The properties depend on this order. The array is static and shared by all instances.
        /// </summary>
        private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] {
new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
// The question mark marks this output as a Boolean test result.
Name = @"digit?",
Direction = NationalInstruments.Dfir.Direction.Output,
Usage = NationalInstruments.Dfir.TerminalUsage.Data,
DataType = NationalInstruments.DataTypes.SolvaNia.Boolean,
},new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
Name = @"char",
Direction = NationalInstruments.Dfir.Direction.Input,
Usage = NationalInstruments.Dfir.TerminalUsage.DataNoWrite,
DataType = NationalInstruments.DataTypes.SolvaNia.String,
}
};

        public Terminal CharTerminal => Terminals[1];
        public Terminal IsDigitTerminal => Terminals[0];

        public override int ResourceId => 1119;
    }
}
