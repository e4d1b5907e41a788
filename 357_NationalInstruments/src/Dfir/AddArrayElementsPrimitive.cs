/*
 * Declares a DFIR node that takes a 1-D double array and gives one double. The static terminal
 * table goes to the Primitive base on creation, and the accessors read Terminals by the table's
 * order. Visitors reach the node through AcceptVisitor, and CopyNodeInto rebuilds it on another
 * diagram.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Node computing the sum of the elements of a numeric array.
    /// </summary>
    public sealed class AddArrayElementsPrimitive : Primitive
    {
        private AddArrayElementsPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private AddArrayElementsPrimitive(Diagram newParentDiagram, AddArrayElementsPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Both constructors are private, so outside code can create a fresh node only here.
        /// </summary>
        public static AddArrayElementsPrimitive Create(Diagram diagram)
        {
            return new AddArrayElementsPrimitive(diagram);
        }

        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitAddArrayElementsPrimitive(this);
        }

        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new AddArrayElementsPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Accessors follow _terminalData: outputs first, then inputs.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// The table's order is what the accessors rely on: index 0 is the output and index 1 the
        /// input. Inserting an entry shifts every later index.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = {
            new CommonPluginNodeTerminalInfo
            {
                Name = "numeric value",
                Direction = Direction.Output,
                Usage = TerminalUsage.Standard,
                DataType = SolvaNia.Double,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "numeric array",
                Direction = Direction.Input,
                Usage = TerminalUsage.StrictStandard,
                DataType = SolvaNia.DoubleArray1D,
            },
        };

        /// <summary>
        /// These read the same indices as InputTerminal and OutputTerminal.
        /// </summary>
        public Terminal NumericArrayTerminal => Terminals[1];
        public Terminal SumTerminal => Terminals[0];

        public override int ResourceId => 1903;
    }
}
