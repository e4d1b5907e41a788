using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node that converts a number to a double precision complex number
    /// </summary>
    public sealed class ToDoublePrecisionComplexPrimitive : Primitive, IOverloadGroup
    {
        #region Overload Group Name
        /// <summary>
        /// The group name that all of the members of the overload group use.
        /// </summary>
        public const string ToDoublePrecisionComplexOverloadGroup = "NI:ToDoublePrecisionComplex";
        #endregion

        /// <summary>
        /// Output at index 0 on the right side, input at index 0 on the left; the accessor
        /// properties depend on this order.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // The SideIndex entries fix where each terminal sits on the node's icon.
                Name = "double precision complex",
                Direction = Direction.Output,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.ComplexDouble,
                SideIndex = new SideIndex(TerminalSide.Right, 0),
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "number",
                Direction = Direction.Input,
                Usage = TerminalUsage.Input,
                DataType = SolvaNia.ComplexDouble,
                SideIndex = new SideIndex(TerminalSide.Left, 0)
            }
        };

        /// <summary>
        /// Instances come only from Create with this terminal table.
        /// </summary>
        private ToDoublePrecisionComplexPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy leaves the terminals to the base class.
        /// </summary>
        private ToDoublePrecisionComplexPrimitive(Diagram newParentDiagram, ToDoublePrecisionComplexPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create ToDoublePrecisionComplexPrimitive instance
        /// </summary>
        /// <param name="diagram"></param>
        /// <returns></returns>
        public static ToDoublePrecisionComplexPrimitive Create(Diagram diagram)
        {
            // Returns a new node in the given diagram.
            return new ToDoublePrecisionComplexPrimitive(diagram);
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Dispatches to the visitor method for this node type.
            visitor.VisitToDoublePrecisionComplexPrimitive(this);
        }

        /// <summary>
        /// Copies a node into a diagram. This type of node doesn't use most of parameters and just create a blank instance.
        /// </summary>
        /// <param name="newParentNode">The parent node into which <see cref="this"/> should be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // newParentNode has to be a Diagram or the cast throws.
            return new ToDoublePrecisionComplexPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets output terminal.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// Gets input terminal.
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        #region IOverloadGroup
        /// <summary>
        /// Gets the group name that all of the members of the overload group use.
        /// </summary>
        public string OverloadGroup => ToDoublePrecisionComplexOverloadGroup;

        /// <summary>
        /// Gets or sets a string that identifies a specific member of the overload group.
        /// </summary>
        /// <remarks>
        /// This is used to determine which node in an overload group should be replaced by the
        /// final node. This must be unique for each node in an overload group, otherwise problems
        /// result.
        /// </remarks>
        public string OverloadGroupSubId => typeof(ToDoublePrecisionComplexPrimitive).ToString();

        /// <summary>
        /// The original node.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion

        public override int ResourceId => 1152;

        public Terminal DoublePrecisionComplexTerminal => Terminals[0];
        public Terminal NumberTerminal => Terminals[1];
    }
}
