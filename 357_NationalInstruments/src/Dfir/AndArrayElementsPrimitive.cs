/*
 * Declares a DFIR node that takes a 1-D Boolean array and gives one Boolean. The static terminal
 * table goes to the Primitive base on creation, and the accessors read Terminals by the table's
 * order. AcceptVisitor passes the node to the visitor method for its type. CopyNodeInto rebuilds
 * it on another diagram.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Node computing the logical AND of the elements of a Boolean array.
    /// </summary>
    public sealed class AndArrayElementsPrimitive : Primitive
    {
        private AndArrayElementsPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private AndArrayElementsPrimitive(Diagram newParentDiagram, AndArrayElementsPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static AndArrayElementsPrimitive Create(Diagram diagram)
        {
            return new AndArrayElementsPrimitive(diagram);
        }

        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitAndArrayElementsPrimitive(this);
        }

        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new AndArrayElementsPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Accessors follow _terminalData: outputs first, then inputs.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// Index 0 is the output and index 1 the input. Unlike the numeric nodes here, the
        /// terminals use Display and Source usages.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = {
            new CommonPluginNodeTerminalInfo
            {
                Name = "logical AND",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "Boolean array",
                Direction = Direction.Input,
                Usage = TerminalUsage.Source,
                DataType = SolvaNia.BooleanArray1D,
            },
        };

        /// <summary>
        /// These read the same indices as InputTerminal and OutputTerminal.
        /// </summary>
        public Terminal BooleanArrayTerminal => Terminals[1];
        public Terminal LogicalANDTerminal => Terminals[0];

        public override int ResourceId => 1911;
    }
}
