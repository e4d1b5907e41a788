using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    ///This a primitive to covert Class to a more specific Class.
    /// </summary>
    public sealed class ToMoreSpecificClassPrimitive : Primitive
    {
        /* Terminals: */
        /// <summary>
        /// Gets the  specific class reference output terminal.
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[0];

        /// <summary>
        /// Gets the  error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[1];

        /// <summary>
        /// Gets the target class input terminal.
        /// </summary>
        public Terminal TypeTerminal => Terminals[2];

        /// <summary>
        /// Gets the generic class reference input terminal.
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[3];

        /// <summary>
        /// Gets the  error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[4];

        /// <summary>
        /// Data are used for creating terminals and assigning data type in constructors.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            /* Left side */
            new CommonPluginNodeTerminalInfo()
            {
                // Terminal order fixes the indexes: specific output 0, error out 1, target class
                // 2, reference 3, error in 4.
                Name = "specific class reference",
                Direction = Direction.Output,
                Usage = TerminalUsage.Function, // use Function here, because LabVIEWMethod does not allow optional terminal
                DataType = TargetCommonTypes.GObject
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Function,
                DataType = SolvaNia.Error
            },
            /* Right side */
            new CommonPluginNodeTerminalInfo()
            {
                Name = "target class",
                Direction = Direction.Input,
                Usage = TerminalUsage.Select,
                DataType = TargetCommonTypes.GObject
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "reference",
                Direction = Direction.Input,
                Usage = TerminalUsage.Select,
                DataType = TargetCommonTypes.GObject
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.Function,
                DataType = SolvaNia.Error
            }
        };
        /// <summary>
        /// All instances share the five-terminal layout from the static table.
        /// </summary>
        private ToMoreSpecificClassPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy relies on the base constructor alone, as the node has no extra fields.
        /// </summary>
        private ToMoreSpecificClassPrimitive(Diagram newParentDiagram, ToMoreSpecificClassPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }


        /// <summary>
        /// Create the primitive.
        /// </summary>
        /// <param name="diagram">Location choice, Block Diagram or Panel Diagram</param>
        /// <returns>The new primitive.</returns>
        public static ToMoreSpecificClassPrimitive Create(Diagram diagram)
        {
            // The node is created as a child of the given diagram.
            return new ToMoreSpecificClassPrimitive(diagram);
        }
        /// <summary>
        /// Visit this type of DFIR node with a given visitor.
        /// </summary>
        /// <param name="visitor">Visitor to visit with.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Sends the visitor to its specific-class handler, which the visitor must implement.
            visitor.VisitToMoreSpecificClassPrimitive(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) => new ToMoreSpecificClassPrimitive(
            (Diagram)newParentNode, this, copyInfo);

        public override int ResourceId => 8016;

        public Terminal ReferenceTerminal => Terminals[3];
        public Terminal SpecificClassReferenceTerminal => Terminals[0];
        public Terminal TargetClassTerminal => Terminals[2];
    }
}
