/*
 * Defines a diagram node that takes one Double, x, and yields one Double, cosh(x). Create is the
 * only public way to build one; CopyNodeInto rebuilds it under a new parent via the private copy
 * constructor, and AcceptVisitor routes it to the visitor method for this node type.
 */
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    ///<summary>Primitive that returns the hyperbolic cosine of the input value.</summary>
    public sealed class HyperbolicCosinePrimitive : Primitive
    {
        private HyperbolicCosinePrimitive(Diagram diagram) : base(diagram, _terminalData)
        { }

        /// <summary>
        /// Adds nothing to the base copy, since the node has no fields of its own.
        /// </summary>
        private HyperbolicCosinePrimitive(Diagram newParentDiagram, HyperbolicCosinePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>Creates a new instance of the <see cref="HyperbolicCosinePrimitive"/> object.</summary>
        public static HyperbolicCosinePrimitive Create(Diagram diagram)
        {
            return new HyperbolicCosinePrimitive(diagram);
        }

        ///<inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // The visitor gets a call typed to this exact node, so it needs no type checks of its
            // own.
            visitor.VisitHyperbolicCosinePrimitive(this);
        }

        ///<inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new HyperbolicCosinePrimitive((Diagram)newParentNode, this, copyInfo);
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
        /// One table shared by all instances; entry order fixes the indices read by OutputTerminal
        /// (0) and InputTerminal (1).
        /// </summary>
        static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo {Name = "cosh(x)", Direction = Direction.Output, Usage = TerminalUsage.Data, DataType = DataTypes.SolvaNia.Double},
            new CommonPluginNodeTerminalInfo {Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Double}
        };

        public override int ResourceId => 1215;
    }
}
