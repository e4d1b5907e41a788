/*
 * Defines a diagram node mapping one Double input x to one Double output arccos(x). Only Create
 * and CopyNodeInto make instances, the latter via the private copy constructor; AcceptVisitor
 * calls back into the visitor for this type, and OutputTerminal/ArccosOfXTerminal and
 * InputTerminal/XTerminal are pairs naming the same terminals.
 */
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    ///<summary>Primitive that returns the inverse cosine of the input value.</summary>
    public sealed class InverseCosinePrimitive : Primitive
    {
        private InverseCosinePrimitive(Diagram diagram) : base(diagram, _terminalData)
        { }

        /// <summary>
        /// The node has no fields of its own, so the base copy is all that is needed.
        /// </summary>
        private InverseCosinePrimitive(Diagram newParentDiagram, InverseCosinePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>Creates a new instance of the <see cref="InverseCosinePrimitive"/> object.</summary>
        public static InverseCosinePrimitive Create(Diagram diagram)
        {
            return new InverseCosinePrimitive(diagram);
        }

        ///<inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Each visitor handles this node through a method typed to it, so no cast is needed on
            // its side.
            visitor.VisitInverseCosinePrimitive(this);
        }

        ///<inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new InverseCosinePrimitive((Diagram)newParentNode, this, copyInfo);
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
        /// Shared by all instances; the arccos(x) output is entry 0 and x is entry 1, matching the
        /// accessors.
        /// </summary>
        static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo {Name = "arccos(x)", Direction = Direction.Output, Usage = TerminalUsage.Data, DataType = DataTypes.SolvaNia.Double},
            new CommonPluginNodeTerminalInfo {Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Double}
        };

        public Terminal ArccosOfXTerminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];

        public override int ResourceId => 1207;
    }
}
