using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    ///<summary>Primitive that performs a logical implies operation on the input values, x and y.</summary>
    public sealed class ImpliesPrimitive : Primitive
    {
        /// <summary>
        /// Only Create calls this. Terminals follow _terminalData order: output, then y, then x.
        /// </summary>
        private ImpliesPrimitive(Diagram diagram) : base(diagram, _terminalData)
        { }

        private ImpliesPrimitive(Diagram newParentDiagram, ImpliesPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>Creates a new instance of the <see cref="ImpliesPrimitive"/> object.</summary>
        public static ImpliesPrimitive Create(Diagram diagram)
        {
            return new ImpliesPrimitive(diagram);
        }

        ///<inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitImpliesPrimitive(this);
        }

        ///<inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws if newParentNode is not a Diagram.
            return new ImpliesPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Gets the output terminal of the primitive.</summary>
        public Terminal OutputTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>Gets the y terminal of the primitive.</summary>
        public Terminal YTerminal
        {
            // y sits at index 1 and x at index 2, which is the reverse of the x-then-y reading of
            // the output name. Swapping them would invert the implication.
            get { return Terminals[1]; }
        }

        /// <summary>Gets the x terminal of the primitive.</summary>
        public Terminal XTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// Entry order fixes the indices: y before x. Changing it requires updating YTerminal and
        /// XTerminal, because implication is not symmetric.
        /// </summary>
        static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo {Name = "x .implies. y?", Direction = Direction.Output, Usage = TerminalUsage.Data, DataType = DataTypes.SolvaNia.Boolean},
            new CommonPluginNodeTerminalInfo {Name = "y", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Boolean},
            new CommonPluginNodeTerminalInfo {Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Boolean}
        };

        public Terminal IsXImpliesYTerminal => Terminals[0];

        public override int ResourceId => 1080;
    }
}
