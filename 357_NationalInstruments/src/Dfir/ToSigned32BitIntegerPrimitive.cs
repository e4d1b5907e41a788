using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This a primitive to convert a number value to a 32 bit signed integer.
    /// </summary>
    public sealed class ToSigned32BitIntegerPrimitive : Primitive, IOverloadGroup
    {
        /// <summary>
        /// Id for the overload group node.
        /// </summary>
        public const string ToSigned32BitIntegerOverloadGroup = "NI:ToSigned32BitInteger";

        /* Terminals: */
        /// <summary>
        /// Gets the 32bit integer output terminal.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];
        
        /// <summary>
        /// Gets the number input terminal.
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
                // The left side holds the Int32 output at index 0; its SideIndex position must
                // stay matched with the property order.
                Name = "32bit integer",
                Direction = Direction.Output,
                Usage = TerminalUsage.Function, // use Function here, because LabVIEWMethod does not allow optional terminal
                DataType = SolvaNia.Int32,
                SideIndex = new SideIndex(TerminalSide.Left, 0)
            },            
            /* Right side */
            new CommonPluginNodeTerminalInfo()
            {
                Name = "number",
                Direction = Direction.Input,
                Usage = TerminalUsage.Select,
                DataType = SolvaNia.Double,
                SideIndex = new SideIndex(TerminalSide.Right, 0)
            }
        };
        /// <summary>
        /// Terminals come from the shared table, so the output is always index 0 and the input
        /// index 1.
        /// </summary>
        private ToSigned32BitIntegerPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy holds no state of its own, so the base constructor handles everything except
        /// OriginalNode, which is not set here.
        /// </summary>
        private ToSigned32BitIntegerPrimitive(Diagram newParentDiagram, ToSigned32BitIntegerPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create the primitive.
        /// </summary>
        /// <param name="diagram">Location choice, Block Diagram or Panel Diagram</param>
        /// <returns>The new primitive.</returns>
        public static ToSigned32BitIntegerPrimitive Create(Diagram diagram)
        {
            // The node is created as a child of the given diagram.
            return new ToSigned32BitIntegerPrimitive(diagram);
        }
        /// <summary>
        /// Visit this type of DFIR node with a given visitor.
        /// </summary>
        /// <param name="visitor">Visitor to visit with.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Sends the visitor to its 32-bit handler, which the visitor must implement.
            visitor.VisitToSigned32BitIntegerPrimitive(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) => new ToSigned32BitIntegerPrimitive(
            (Diagram)newParentNode, this, copyInfo);

        #region IOverloadGroup Members

        /// <summary>
        /// Unique name to identify the overload group, shared by a group of nodes
        /// </summary>
        public string OverloadGroup => ToSigned32BitIntegerOverloadGroup;

        /// <summary>
        /// Unique id to identify the node in the overload group
        /// </summary>
        public string OverloadGroupSubId => typeof(ToSigned32BitIntegerPrimitive).ToString();

        /// <summary>
        /// The original node that was turned into a polymorphic VI
        /// </summary>
        public Node OriginalNode { get; set; }

        #endregion

        public override int ResourceId => 1142;

        public Terminal NumberTerminal => Terminals[1];
        public Terminal ThirtyTwoBitIntegerTerminal => Terminals[0];
    }
}
