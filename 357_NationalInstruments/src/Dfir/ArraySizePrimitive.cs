/*
 * Declares a DFIR node taking a 1-D double array and giving an Int32. The static terminal table
 * goes to the Primitive base on creation, and the accessors read Terminals by the table's order.
 * AcceptVisitor passes the node to the visitor method for its type. CopyNodeInto rebuilds it on
 * another diagram.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Node giving the number of elements of an array (of each dimension for a multidimensional array).
    /// </summary>
    public sealed class ArraySizePrimitive : Primitive
    {
        private ArraySizePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private ArraySizePrimitive(Diagram newParentDiagram, ArraySizePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static ArraySizePrimitive Create(Diagram diagram)
        {
            return new ArraySizePrimitive(diagram);
        }

        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitArraySizePrimitive(this);
        }

        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ArraySizePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Accessors follow _terminalData: outputs first, then inputs.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// Index 0 is the Int32 output and index 1 the array input. The input is declared with Data
        /// usage.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = {
            new CommonPluginNodeTerminalInfo
            {
                Name = "size(s)",
                Direction = Direction.Output,
                Usage = TerminalUsage.Standard,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "array",
                Direction = Direction.Input,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.DoubleArray1D,
            },
        };

        /// <summary>
        /// These read the same indices as InputTerminal and OutputTerminal.
        /// </summary>
        public Terminal ArrayTerminal => Terminals[1];
        public Terminal SizeTerminal => Terminals[0];

        public override int ResourceId => 1809;
    }
}
