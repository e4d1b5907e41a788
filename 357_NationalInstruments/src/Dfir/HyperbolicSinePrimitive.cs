/*
 * Defines a diagram node with one Double input x and one Double output sinh(x). Create builds new
 * nodes, CopyNodeInto builds a copy under another diagram via the copy constructor, and
 * AcceptVisitor hands the node to the visitor method for its type; terminal accessors index into
 * the base Terminals list.
 */
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    ///<summary>Primitive that returns the hyperbolic sine of the input value.</summary>
    public sealed class HyperbolicSinePrimitive : Primitive
    {
        private HyperbolicSinePrimitive(Diagram diagram) : base(diagram, _terminalData)
        { }

        /// <summary>
        /// Nothing beyond the base copy is needed because the node has no fields of its own.
        /// </summary>
        private HyperbolicSinePrimitive(Diagram newParentDiagram, HyperbolicSinePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>Creates a new instance of the <see cref="HyperbolicSinePrimitive"/> object.</summary>
        public static HyperbolicSinePrimitive Create(Diagram diagram)
        {
            return new HyperbolicSinePrimitive(diagram);
        }

        ///<inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitHyperbolicSinePrimitive(this);
        }

        ///<inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException when newParentNode is not a Diagram.
            return new HyperbolicSinePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Gets the output terminal of the primitive.</summary>
        public Terminal OutputTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>Gets the input terminal of the primitive.</summary>
        public Terminal InputTerminal
        {
            // Index 1 is the x input, the second entry of _terminalData.
            get { return Terminals[1]; }
        }

        static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo {Name = "sinh(x)", Direction = Direction.Output, Usage = TerminalUsage.Data, DataType = DataTypes.SolvaNia.Double},
            new CommonPluginNodeTerminalInfo {Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Double}
        };

        /// <summary>
        /// A fixed integer returned for every instance of this type.
        /// </summary>
        public override int ResourceId => 1214;
    }
}
