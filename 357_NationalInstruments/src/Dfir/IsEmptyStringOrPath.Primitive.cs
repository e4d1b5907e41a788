namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A Primitive diagram node that determines if the string or path for the specified data
    /// type does not contain an element.
    /// </summary>
    public sealed class IsEmptyStringOrPathPrimitive : Primitive
    {
        /// <summary>
        /// Private so that nodes are built only through Create, which always attaches
        /// _terminalData.
        /// </summary>
        private IsEmptyStringOrPathPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }
        /// <summary>
        /// Copy constructor used only by CopyNodeInto; this type holds no state beyond the base
        /// class.
        /// </summary>
        private IsEmptyStringOrPathPrimitive(Diagram newParentDiagram, IsEmptyStringOrPathPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates an <see cref="N:NationalInstruments.Dfir.IsEmptyStringOrPathPrimitive">IsEmptyStringOrPathPrimitive</see> object contained by the specified diagram.
        /// </summary>
        /// <param name="diagram">Diagram object containing the CDF primitive node.</param>
        /// <returns>An <see cref="N:NationalInstruments.Dfir.IsEmptyStringOrPathPrimitive">IsEmptyStringOrPathPrimitive</see> created by the specified diagram.</returns>
        public static IsEmptyStringOrPathPrimitive Create(Diagram diagram)
        {
            // Each call makes a separate new node.
            return new IsEmptyStringOrPathPrimitive(diagram);
        }

        /// <summary>
        /// <para>Accepts the specified visitor.</para>
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch, so INodeVisitor must have VisitIsEmptyStringOrPathPrimitive.
            visitor.VisitIsEmptyStringOrPathPrimitive(this);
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
            return new IsEmptyStringOrPathPrimitive((Diagram)newParentNode, this, copyInfo);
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
        /// The order fixes the Terminals indices: the Boolean output at 0, the input at 1. The
        /// declared input type is String. The array is static and shared by all instances.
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
Name = @"string/path",
Direction = NationalInstruments.Dfir.Direction.Input,
Usage = NationalInstruments.Dfir.TerminalUsage.DataNoWrite,
DataType = NationalInstruments.DataTypes.SolvaNia.String,
}
};

        public Terminal IsEmptyTerminal => Terminals[0];
        public Terminal StringOrPathTerminal => Terminals[1];

        public override int ResourceId => 1112;
    }
}
