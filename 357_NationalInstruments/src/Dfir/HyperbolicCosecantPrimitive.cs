/*
 * Defines a diagram node with one Double input, x, and one Double output, csch(x). Nodes come only
 * from Create, are duplicated into a new diagram through CopyNodeInto and the copy constructor,
 * and reach visitors through AcceptVisitor; the class holds no state of its own beyond the base
 * class.
 */
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    ///<summary>Primitive that returns the hyperbolic cosecant of the input value.</summary>
    public sealed class HyperbolicCosecantPrimitive : Primitive
    {
        /// <summary>
        /// Static field initializers run before any instance constructor, so _terminalData is ready
        /// here although it is declared further down.
        /// </summary>
        private HyperbolicCosecantPrimitive(Diagram diagram) : base(diagram, _terminalData)
        { }

        private HyperbolicCosecantPrimitive(Diagram newParentDiagram, HyperbolicCosecantPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>Creates a new instance of the <see cref="HyperbolicCosecantPrimitive"/> object.</summary>
        public static HyperbolicCosecantPrimitive Create(Diagram diagram)
        {
            return new HyperbolicCosecantPrimitive(diagram);
        }

        ///<inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitHyperbolicCosecantPrimitive(this);
        }

        ///<inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException when the new parent is not a Diagram.
            return new HyperbolicCosecantPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Gets the output terminal of the primitive.</summary>
        public Terminal OutputTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>Gets the input terminal of the primitive.</summary>
        public Terminal InputTerminal
        {
            // The accessors follow the order of _terminalData, output at index 0 and input at
            // index 1, so reordering the table swaps them.
            get { return Terminals[1]; }
        }

        static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo {Name = "csch(x)", Direction = Direction.Output, Usage = TerminalUsage.Data, DataType = DataTypes.SolvaNia.Double},
            new CommonPluginNodeTerminalInfo {Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Double}
        };

        public override int ResourceId => 23053;
    }
}
