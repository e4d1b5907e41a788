/*
 * Defines a diagram node with one Double input x and one Double output labelled arccot(x). Create
 * builds nodes, CopyNodeInto places a copy under another diagram through the private copy
 * constructor, and AcceptVisitor routes the node to its visitor method; terminals are reached by
 * fixed index through two pairs of accessors.
 */
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    ///<summary>Primitive that outputs the arctangent(1/x) of the input value.</summary>
    public sealed class InverseCotangentPrimitive : Primitive
    {
        private InverseCotangentPrimitive(Diagram diagram) : base(diagram, _terminalData)
        { }

        /// <summary>
        /// Nothing is copied here beyond what the base constructor copies, since the class adds no
        /// fields.
        /// </summary>
        private InverseCotangentPrimitive(Diagram newParentDiagram, InverseCotangentPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>Creates a new instance of the <see cref="InverseCotangentPrimitive"/> object.</summary>
        public static InverseCotangentPrimitive Create(Diagram diagram)
        {
            return new InverseCotangentPrimitive(diagram);
        }

        ///<inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitInverseCotangentPrimitive(this);
        }

        ///<inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if newParentNode is not a Diagram.
            return new InverseCotangentPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Gets the output terminal of the primitive.</summary>
        public Terminal OutputTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>Gets the x terminal of the primitive.</summary>
        public Terminal InputTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Entry order fixes the indices: output 0, input 1.
        /// </summary>
        static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo {Name = "arccot(x)", Direction = Direction.Output, Usage = TerminalUsage.Data, DataType = DataTypes.SolvaNia.Double},
            new CommonPluginNodeTerminalInfo {Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Double}
        };

        /// <summary>
        /// Aliases of OutputTerminal and InputTerminal.
        /// </summary>
        public Terminal ArccotOfXTerminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];

        /// <summary>
        /// Fixed integer returned for every instance of this type.
        /// </summary>
        public override int ResourceId => 23052;
    }
}
