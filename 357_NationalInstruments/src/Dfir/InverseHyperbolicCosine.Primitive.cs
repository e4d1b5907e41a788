namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A Primitive diagram node that defines an inverse hyperbolic cosine (<see langword="arccosh(x)"/>) operation for the
    /// <see cref="N:NationalInstruments/Dfir/DoubleValueType">Double</see>data type.
    /// </summary>
    public sealed class InverseHyperbolicCosinePrimitive : Primitive
    {
        /// <summary>
        /// Private so that nodes are built only through Create, which always attaches the shared
        /// _terminalData layout.
        /// </summary>
        private InverseHyperbolicCosinePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }
        /// <summary>
        /// Copy constructor used only by CopyNodeInto; the base constructor copies the node state,
        /// and this type adds nothing.
        /// </summary>
        private InverseHyperbolicCosinePrimitive(Diagram newParentDiagram, InverseHyperbolicCosinePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a <see cref="T:NationalInstruments/Dfir/InverseHyperbolicCosinePrimitive">InverseHyperbolicCosinePrimitive</see> object contained by the specified diagram.
        /// </summary>
        /// <param name="diagram">Diagram object containing the CDF primitive node.</param>
        /// <returns>A <see cref="T:NationalInstruments/Dfir/InverseHyperbolicCosinePrimitive">InverseHyperbolicCosinePrimitive</see> created by the specified diagram.</returns>
        public static InverseHyperbolicCosinePrimitive Create(Diagram diagram)
        {
            // Returns a new node on each call; nodes are never reused.
            return new InverseHyperbolicCosinePrimitive(diagram);
        }

        /// <summary>
        /// <para>Accepts the specified visitor.</para>
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch to the matching Visit method, so INodeVisitor must declare
            // VisitInverseHyperbolicCosinePrimitive.
            visitor.VisitInverseHyperbolicCosinePrimitive(this);
        }

        /// <summary>
        /// <para>Copies within the new parent node.</para>
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">The copy information.</param>
        /// <returns>The newly constructed copy.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException if the new parent node is not a Diagram.
            return new InverseHyperbolicCosinePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// <para>Represents the output for this node. Contains the <see langword="argcosh(x)"/> value, which is a Double.</para>
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// <para>Represents the input for this node. The value can be of data type Double.</para>
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// The entry order fixes the Terminals indices: output at 0, input at 1. Keep the
        /// properties in step with any reordering. The array is static, so every instance shares
        /// one layout.
        /// </summary>
        private static readonly NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] _terminalData = new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo[] {
new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo()
{
// This name labels the output terminal.
Name = @"argcosh(x)",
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

        public override int ResourceId => 1218;
    }
}
