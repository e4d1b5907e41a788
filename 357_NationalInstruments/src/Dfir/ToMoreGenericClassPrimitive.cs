using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    ///This a primitive for converting Class to More Generic Class.
    /// </summary>
    public sealed class ToMoreGenericClassPrimitive : Primitive
    {       
        /* Terminals: */
        /// <summary>
        /// Gets the class reference input terminal.
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[0];
        /// <summary>
        /// Gets the target class input terminal.
        /// </summary>
        public Terminal TypeTerminal => Terminals[1];

        /// <summary>
        /// Gets the generic class reference output terminal.
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[2];

        /// <summary>
        /// Data are used for creating terminals and assigning data type in constructors.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            /* Left side */
            new CommonPluginNodeTerminalInfo()
            {
                // Terminal order fixes the indexes: reference 0, target class 1, output 2.
                // Reordering the table breaks the properties.
                Name = "reference",
                Direction = Direction.Input,
                Usage = TerminalUsage.Select,
                DataType = TargetCommonTypes.GObject
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "target class",
                Direction = Direction.Input,
                Usage = TerminalUsage.Select,
                DataType = TargetCommonTypes.GObject
            },
            /* Right side */
            new CommonPluginNodeTerminalInfo()
            {
                Name = "generic class reference",
                Direction = Direction.Output,
                Usage = TerminalUsage.Function, // use Function here, because LabVIEWMethod does not allow optional terminal
                DataType = TargetCommonTypes.GObject
            },
        };
        /// <summary>
        /// All three terminals start as the common object type and are narrowed elsewhere.
        /// </summary>
        private ToMoreGenericClassPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy holds no state beyond the base node, so the base constructor copies everything.
        /// </summary>
        private ToMoreGenericClassPrimitive(Diagram newParentDiagram, ToMoreGenericClassPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create the primitive.
        /// </summary>
        /// <param name="diagram">Location choice, Block Diagram or Panel Diagram</param>
        /// <returns>The new primitive.</returns>
        public static ToMoreGenericClassPrimitive Create(Diagram diagram)
        {
            // The node is created as a child of the given diagram.
            return new ToMoreGenericClassPrimitive(diagram);
        }

        /// <summary>
        /// Visit this type of DFIR node with a given visitor.
        /// </summary>
        /// <param name="visitor">Visitor to visit with.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Sends the visitor to its generic-class handler, which must exist on the visitor.
            visitor.VisitToMoreGenericClassPrimitive(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) => new ToMoreGenericClassPrimitive(
            (Diagram)newParentNode, this, copyInfo);
    }
}
