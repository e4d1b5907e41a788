using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This a primitive to convert a string to all lower case.
    /// </summary>
    public sealed class ToLowerCasePrimitive : Primitive
    {
        /* Terminals: */
        /// <summary>
        /// Gets the lower case string output terminal.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];
        /// <summary>
        /// Gets the string input terminal.
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// Data are used for creating terminals and assigning data type in constructors.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            /* Left side */
            new CommonPluginNodeTerminalInfo()
            {
                // Terminal order here fixes the indexes used by the properties: output is 0, input
                // is 1.
                Name = "all lower case string",
                Direction = Direction.Output,
                Usage = TerminalUsage.Function, // use Function here, because LabVIEWMethod does not allow optional terminal
                DataType = SolvaNia.String
            },            
            /* Right side */
            new CommonPluginNodeTerminalInfo()
            {
                Name = "string",
                Direction = Direction.Input,
                Usage = TerminalUsage.Select,
                DataType = SolvaNia.String
            }
        };
        /// <summary>
        /// Terminals are built from the shared static table, so every instance has the same layout.
        /// </summary>
        private ToLowerCasePrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy goes through the base constructor, which copies the terminals; this class holds
        /// no state of its own.
        /// </summary>
        private ToLowerCasePrimitive(Diagram newParentDiagram, ToLowerCasePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create the primitive.
        /// </summary>
        /// <param name="diagram">Location choice, Block Diagram or Panel Diagram</param>
        /// <returns>The new primitive.</returns>
        public static ToLowerCasePrimitive Create(Diagram diagram)
        {
            // The node is created as a child of the given diagram.
            return new ToLowerCasePrimitive(diagram);
        }
        /// <summary>
        /// Visit this type of DFIR node with a given visitor.
        /// </summary>
        /// <param name="visitor">Visitor to visit with.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Sends the visitor to its lower-case handler, so a visitor must implement that
            // method.
            visitor.VisitToLowerCasePrimitive(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) => new ToLowerCasePrimitive(
            (Diagram)newParentNode, this, copyInfo);

        public Terminal AllLowerCaseStringTerminal => Terminals[0];
        public Terminal StringTerminal => Terminals[1];

        public override int ResourceId => 1189;
    }
}
