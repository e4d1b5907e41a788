/*
 * Declares a one-input, one-output DFIR node. The static terminal table goes to the Primitive base
 * when the node is created, and the accessors read Terminals by the table's positions.
 * AcceptVisitor passes the node to the visitor method for its type. CopyNodeInto rebuilds the node
 * on a new diagram through the copy constructor.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Node computing |x| of a numeric input.
    /// </summary>
    public sealed class AbsoluteValuePrimitive : Primitive
    {
        private AbsoluteValuePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// CopyNodeInto uses this constructor, which passes nodeToCopy and copyInfo to the base
        /// instead of the terminal table.
        /// </summary>
        private AbsoluteValuePrimitive(Diagram newParentDiagram, AbsoluteValuePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static AbsoluteValuePrimitive Create(Diagram diagram)
        {
            return new AbsoluteValuePrimitive(diagram);
        }

        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitAbsoluteValuePrimitive(this);
        }

        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException when newParentNode isn't a Diagram, so this
            // node can only be copied onto a diagram.
            return new AbsoluteValuePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Accessors follow _terminalData: outputs first, then inputs.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        public Terminal InputTerminal => Terminals[1];

        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = {
            new CommonPluginNodeTerminalInfo
            {
                Name = "abs(x)",
                Direction = Direction.Output,
                Usage = TerminalUsage.Standard,
                DataType = SolvaNia.Double,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "x",
                Direction = Direction.Input,
                Usage = TerminalUsage.StrictStandard,
                DataType = SolvaNia.Double,
            },
        };

        public override int ResourceId => 1054;

        /// <summary>
        /// These name the same two positions as OutputTerminal and InputTerminal: index 0 is abs(x)
        /// and index 1 is x.
        /// </summary>
        public Terminal AbsOfXTerminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];
    }
}
