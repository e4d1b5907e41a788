/*
 * Declares a two-input, one-output DFIR node on Booleans. The static terminal table goes to the
 * Primitive base on creation, and the accessors read Terminals by the table's order. AcceptVisitor
 * passes the node to the visitor method for its type. CopyNodeInto rebuilds it on another diagram.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Node computing the logical AND of two Boolean inputs.
    /// </summary>
    public sealed class AndPrimitive : Primitive
    {
        private AndPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private AndPrimitive(Diagram newParentDiagram, AndPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static AndPrimitive Create(Diagram diagram)
        {
            return new AndPrimitive(diagram);
        }

        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitAndPrimitive(this);
        }

        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new AndPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Accessors follow _terminalData: outputs first, then inputs.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// The inputs are listed y before x, so y is index 1 and x is index 2. Code that wires by
        /// position must follow this order.
        /// </summary>
        public Terminal YTerminal => Terminals[1];

        public Terminal XTerminal => Terminals[2];

        /// <summary>
        /// The table holds three entries, in this order: the output (Display), then y and x (both
        /// Source).
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = {
            new CommonPluginNodeTerminalInfo
            {
                Name = "x .and. y?",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "y",
                Direction = Direction.Input,
                Usage = TerminalUsage.Source,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "x",
                Direction = Direction.Input,
                Usage = TerminalUsage.Source,
                DataType = SolvaNia.Boolean,
            },
        };

        public override int ResourceId => 1061;

        /// <summary>
        /// This is the same terminal as OutputTerminal, at index 0.
        /// </summary>
        public Terminal IsXAndYTerminal => Terminals[0];
    }
}
