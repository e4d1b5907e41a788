/*
 * Defines a diagram node turning one Double input, x, into one Double output, tanh(x). Only Create
 * and CopyNodeInto produce instances, the latter via the private copy constructor, and
 * AcceptVisitor dispatches the node to its typed visitor callback; the node carries no state of
 * its own.
 */
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    ///<summary>Primitive that returns the hyperbolic tangent of the input value.</summary>
    public sealed class HyperbolicTangentPrimitive : Primitive
    {
        /// <summary>
        /// Static initialization of _terminalData precedes any instance construction, so the table
        /// exists when passed here.
        /// </summary>
        private HyperbolicTangentPrimitive(Diagram diagram) : base(diagram, _terminalData)
        { }

        private HyperbolicTangentPrimitive(Diagram newParentDiagram, HyperbolicTangentPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>Creates a new instance of the <see cref="HyperbolicTangentPrimitive"/> object.</summary>
        public static HyperbolicTangentPrimitive Create(Diagram diagram)
        {
            return new HyperbolicTangentPrimitive(diagram);
        }

        ///<inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Visitors receive this node through a method typed to it, so they need no casts.
            visitor.VisitHyperbolicTangentPrimitive(this);
        }

        ///<inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new HyperbolicTangentPrimitive((Diagram)newParentNode, this, copyInfo);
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
        /// Entry order sets the terminal indices: tanh(x) output at 0, x input at 1, as the
        /// accessors assume.
        /// </summary>
        static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo {Name = "tanh(x)", Direction = Direction.Output, Usage = TerminalUsage.Data, DataType = DataTypes.SolvaNia.Double},
            new CommonPluginNodeTerminalInfo {Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Double}
        };

        public override int ResourceId => 1216;
    }
}
