/*
 * Declares a two-input, one-output DFIR node whose terminals carry doubles. The static terminal
 * table goes to the Primitive base on creation, and the accessors read Terminals by the table's
 * order. AcceptVisitor passes the node to the visitor method for its type. CopyNodeInto rebuilds
 * it on another diagram.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Node computing x+y of two numeric inputs.
    /// </summary>
    public sealed class AddPrimitive : Primitive
    {
        private AddPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private AddPrimitive(Diagram newParentDiagram, AddPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static AddPrimitive Create(Diagram diagram)
        {
            return new AddPrimitive(diagram);
        }

        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitAddPrimitive(this);
        }

        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new AddPrimitive((Diagram)newParentNode, this, copyInfo);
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
        /// The table holds three entries, in this order: the output, then y, then x. Both inputs
        /// are declared StrictStandard and the output Standard.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = {
            new CommonPluginNodeTerminalInfo
            {
                Name = "x+y",
                Direction = Direction.Output,
                Usage = TerminalUsage.Standard,
                DataType = SolvaNia.Double,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "y",
                Direction = Direction.Input,
                Usage = TerminalUsage.StrictStandard,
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

        /// <summary>
        /// This is the same terminal as OutputTerminal, at index 0.
        /// </summary>
        public Terminal XPlusYTerminal => Terminals[0];

        public override int ResourceId => 1050;
    }
}
