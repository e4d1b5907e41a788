/*
 * Declares a sealed diagram node with a single Double input and a single Double output. It is made
 * through Create or through CopyNodeInto, and AcceptVisitor routes it to the visitor method for
 * this type. Every terminal property reads Terminals at the index given by the order of the static
 * table.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Dfir node corresponding to Sinc
    /// </summary>
    public sealed class SincPrimitive : Primitive
    {
        /// <summary>
        /// This one table is shared by all instances. The output sits at index 0 and the input at
        /// index 1, which matches the indexes used by the properties below.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo        { Name = "sin(x)/x", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Double },
            new CommonPluginNodeTerminalInfo    { Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Input, DataType = SolvaNia.Double }
        };

        private SincPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
            
        }

        private SincPrimitive(Diagram newParentDiagram, SincPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Both constructors are private, so outside the class this factory is the only way to make
        /// a fresh node; copies come from CopyNodeInto instead.
        /// </summary>
        public static SincPrimitive Create(Diagram diagram)
        {
            return new SincPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitSincPrimitive(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SincPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the "sin(x)/x" terminal from the terminal list.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];
        /// <summary>
        /// Gets the "x" terminal from the terminal list.
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// Second names for OutputTerminal and InputTerminal that return the same Terminals
        /// entries.
        /// </summary>
        public Terminal SinOfXOrXTerminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];

        public override int ResourceId => 1227;
    }
}
