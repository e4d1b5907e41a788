/*
 * Describes a node with one double input and one double output labeled "1/sin(x)". It is built
 * through Create from the static terminal table and cloned under a new Diagram parent by
 * CopyNodeInto. AcceptVisitor sends visitors to their cosecant-specific method.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public sealed class CosecantPrimitive : Primitive
    {
        private CosecantPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private CosecantPrimitive(Diagram newParentDiagram, CosecantPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static CosecantPrimitive Create(Diagram diagram)
        {
            return new CosecantPrimitive(diagram);
        }
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitCosecantPrimitive(this);
        }
        /// <summary>
        /// The explicit cast throws InvalidCastException when the new parent is not a Diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new CosecantPrimitive((Diagram) newParentNode, this, copyInfo);
        }
        public Terminal OutputTerminal => Terminals[0];

        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// The output is entry 0 and the input is entry 1. OutputTerminal and
        /// OneDividedBySinOfXTerminal both read index 0, and InputTerminal and XTerminal both read
        /// index 1.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = {
            new CommonPluginNodeTerminalInfo
            {
                Name = "1/sin(x)",
                Direction = Direction.Output,
                Usage = TerminalUsage.ConnectableInTerm,
                DataType = SolvaNia.Double,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "x",
                Direction = Direction.Input,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.Double,
            },
        };

        public Terminal OneDividedBySinOfXTerminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];

        public override int ResourceId => 1204;
    }
}
