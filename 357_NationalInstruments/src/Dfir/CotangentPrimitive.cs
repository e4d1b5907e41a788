/*
 * Describes a node with one double input and one double output labeled "1/tan(x)". Create passes
 * the static terminal table to the Primitive base, CopyNodeInto builds a copy under a new Diagram
 * parent, and AcceptVisitor calls the visitor's cotangent method.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public sealed class CotangentPrimitive : Primitive
    {
        private CotangentPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private CotangentPrimitive(Diagram newParentDiagram, CotangentPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static CotangentPrimitive Create(Diagram diagram)
        {
            return new CotangentPrimitive(diagram);
        }
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitCotangentPrimitive(this);
        }
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The explicit cast throws InvalidCastException if newParentNode is not a Diagram.
            return new CotangentPrimitive((Diagram) newParentNode, this, copyInfo);
        }
        public Terminal OutputTerminal => Terminals[0];

        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// The output comes first and the input second, both typed SolvaNia.Double. OutputTerminal
        /// and OneDividedByTanOfXTerminal read index 0, and InputTerminal and XTerminal read index
        /// 1.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = {
            new CommonPluginNodeTerminalInfo
            {
                Name = "1/tan(x)",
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

        public Terminal OneDividedByTanOfXTerminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];

        public override int ResourceId => 1205;
    }
}
