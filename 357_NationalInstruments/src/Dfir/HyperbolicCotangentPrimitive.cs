/*
 * Defines a diagram node with a single Double input x and a single Double output coth(x).
 * Instances are made by Create, copied into a new diagram by CopyNodeInto through the copy
 * constructor, and visited through AcceptVisitor; OutputTerminal and InputTerminal read fixed
 * positions in the base Terminals list.
 */
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    ///<summary>Primitive that returns the hyperbolic cotangent of the input value.</summary>
    public sealed class HyperbolicCotangentPrimitive : Primitive
    {
        private HyperbolicCotangentPrimitive(Diagram diagram) : base(diagram, _terminalData)
        { }

        private HyperbolicCotangentPrimitive(Diagram newParentDiagram, HyperbolicCotangentPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>Creates a new instance of the <see cref="HyperbolicCotangentPrimitive"/> object.</summary>
        public static HyperbolicCotangentPrimitive Create(Diagram diagram)
        {
            // Both constructors are private, so this factory and CopyNodeInto are the only ways to
            // obtain a node.
            return new HyperbolicCotangentPrimitive(diagram);
        }

        ///<inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitHyperbolicCotangentPrimitive(this);
        }

        ///<inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // newParentNode must be a Diagram; any other node makes the cast throw
            // InvalidCastException.
            return new HyperbolicCotangentPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Gets the output terminal of the primitive.</summary>
        public Terminal OutputTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>Gets the input terminal of the primitive.</summary>
        public Terminal InputTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Output comes first and input second, which is why the accessors use indices 0 and 1.
        /// </summary>
        static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo {Name = "coth(x)", Direction = Direction.Output, Usage = TerminalUsage.Data, DataType = DataTypes.SolvaNia.Double},
            new CommonPluginNodeTerminalInfo {Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Double}
        };

        public override int ResourceId => 23055;
    }
}
