/*
 * Declares a DFIR node with one 1-D double array input and four outputs. The static terminal table
 * goes to the Primitive base on creation, and the accessors read Terminals by the table's order.
 * AcceptVisitor passes the node to the visitor method for its type. CopyNodeInto rebuilds it on
 * another diagram.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Node giving the largest and smallest element of an array and their indices.
    /// </summary>
    public sealed class ArrayMaxAndMinPrimitive : Primitive
    {
        private ArrayMaxAndMinPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private ArrayMaxAndMinPrimitive(Diagram newParentDiagram, ArrayMaxAndMinPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static ArrayMaxAndMinPrimitive Create(Diagram diagram)
        {
            return new ArrayMaxAndMinPrimitive(diagram);
        }

        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitArrayMaxAndMinPrimitive(this);
        }

        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ArrayMaxAndMinPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Accessors follow _terminalData: outputs first, then inputs.
        /// </summary>
        public Terminal MaxValueTerminal => Terminals[0];

        /// <summary>
        /// The index outputs are Int32 while the value outputs are double, so the outputs alternate
        /// types: double, Int32, double, Int32.
        /// </summary>
        public Terminal MaxIndexTerminal => Terminals[1];

        public Terminal MinValueTerminal => Terminals[2];

        public Terminal MinIndexTerminal => Terminals[3];

        /// <summary>
        /// The input comes after all four outputs, so it sits at index 4.
        /// </summary>
        public Terminal ArrayInTerminal => Terminals[4];

        /// <summary>
        /// The table order is max value (0), max index (1), min value (2), min index (3), array
        /// (4). Inserting or moving an entry changes every accessor's index. The outputs use
        /// Indicator usage and the input NecessaryInput.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = {
            new CommonPluginNodeTerminalInfo
            {
                Name = "max value",
                Direction = Direction.Output,
                Usage = TerminalUsage.Indicator,
                DataType = SolvaNia.Double,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "max index",
                Direction = Direction.Output,
                Usage = TerminalUsage.Indicator,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "min value",
                Direction = Direction.Output,
                Usage = TerminalUsage.Indicator,
                DataType = SolvaNia.Double,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "min index",
                Direction = Direction.Output,
                Usage = TerminalUsage.Indicator,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "array",
                Direction = Direction.Input,
                Usage = TerminalUsage.NecessaryInput,
                DataType = SolvaNia.DoubleArray1D,
            },
        };

        /// <summary>
        /// This reads index 4, the same terminal as ArrayInTerminal.
        /// </summary>
        public Terminal ArrayTerminal => Terminals[4];

        public override int ResourceId => 1907;
    }
}
