/*
 * Declares a sealed diagram node with one Double output and one Double input. It is created
 * through Create or by copying into another diagram, and it reaches visitors through a visit call
 * written for this type. Its terminal properties read Terminals by the position set in the static
 * table.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Dfir node corresponding to Secant
    /// </summary>
    public sealed class SecantPrimitive : Primitive
    {
        /// <summary>
        /// Index 0 is the output and index 1 is the input. The properties below depend on this
        /// order, so swapping the entries would swap what they return.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo        { Name = "1/cos(x)", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Double },
            new CommonPluginNodeTerminalInfo    { Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Input, DataType = SolvaNia.Double }
        };

        private SecantPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
            
        }

        private SecantPrimitive(Diagram newParentDiagram, SecantPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static SecantPrimitive Create(Diagram diagram)
        {
            return new SecantPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitSecantPrimitive(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast requires the new parent to be a Diagram; passing any other Node type makes
            // it throw InvalidCastException.
            return new SecantPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the "1/cos(x)" terminal from the terminal list.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];
        /// <summary>
        /// Gets the "x" terminal from the terminal list.
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// Alternate names for OutputTerminal and InputTerminal that return the same two terminals.
        /// </summary>
        public Terminal OneDividedByCosOfXTerminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];

        public override int ResourceId => 1203;
    }
}
