namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A Primitive diagram node that defines an
    /// <see cref="T:NationalInstruments/Dfir/DoubleValueType">Double</see>-valued, two-argument arc-tangent (<see langword="atan2(y, x)"/>) operation.
    /// </summary>
    public sealed class InverseTangentXYPrimitive : Primitive
    {
        /// <summary>
        /// Private so that nodes are made only through Create, which always attaches the
        /// three-terminal layout.
        /// </summary>
        private InverseTangentXYPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }
        /// <summary>
        /// Copy constructor used only by CopyNodeInto; all copied state is handled by the base
        /// class.
        /// </summary>
        private InverseTangentXYPrimitive(Diagram newParentDiagram, InverseTangentXYPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a <see cref="T:NationalInstruments/Dfir/InverseTangentXYPrimitive">InverseTangentXYPrimitive</see> object contained by the specified diagram.
        /// </summary>
        /// <param name="diagram">Diagram object containing the CDF primitive node.</param>
        /// <returns>A <see cref="T:NationalInstruments/Dfir/InverseTangentXYPrimitive">InverseTangentXYPrimitive</see> created by the specified diagram.</returns>
        public static InverseTangentXYPrimitive Create(Diagram diagram)
        {
            // Returns a new node on each call.
            return new InverseTangentXYPrimitive(diagram);
        }

        /// <summary>
        /// <para>Accepts the specified visitor.</para>
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch, so INodeVisitor must declare VisitInverseTangentXYPrimitive.
            visitor.VisitInverseTangentXYPrimitive(this);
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
            return new InverseTangentXYPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// <para>Represents the output for this node. Contains the <see langword="atan2(y,x)"/> value, which is a Double.</para>
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// <para>Represents the x-axis input for this node. The value can be of data type Double.</para>
        /// </summary>
        public Terminal XTerminal => Terminals[1];

        /// <summary>
        /// <para>Represents the y-axis input for this node. The value can be of data type Double.</para>
        /// </summary>
        public Terminal YTerminal => Terminals[2];

        /// <summary>
        /// The order sets the Terminals indices: output at 0, x at 1, y at 2. XTerminal and
        /// YTerminal depend on this, so swapping the x and y entries would swap the arguments of
        /// atan2(y, x), for example turning atan2(1, 0) into atan2(0, 1). The array is static and
        /// shared by all instances.
        /// </summary>
        private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] {
new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
// This name labels the output terminal; y comes first in it, matching the usual atan2 argument
// order.
Name = @"atan2(y,x)",
Direction = NationalInstruments.Dfir.Direction.Output,
Usage = NationalInstruments.Dfir.TerminalUsage.Data,
DataType = NationalInstruments.DataTypes.SolvaNia.Double,
},new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
Name = @"x",
Direction = NationalInstruments.Dfir.Direction.Input,
Usage = NationalInstruments.Dfir.TerminalUsage.DataNoWrite,
DataType = NationalInstruments.DataTypes.SolvaNia.Double,
},new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
Name = @"y",
Direction = NationalInstruments.Dfir.Direction.Input,
Usage = NationalInstruments.Dfir.TerminalUsage.DataNoWrite,
DataType = NationalInstruments.DataTypes.SolvaNia.Double,
}
};
    }
}
