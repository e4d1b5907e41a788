using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node that converts a number to a double precision float
    /// </summary>
    public sealed class ToDoublePrecisionFloatPrimitive : Primitive, IOverloadGroup
    {
        #region Overload Group Name
        /// <summary>
        /// The group name that all of the members of the overload group use.
        /// </summary>
        public const string ToDoublePrecisionFloatOverloadGroup = "NI:ToDoublePrecisionFloat";
        #endregion

        /// <summary>
        /// Output at index 0 on the right, input at index 0 on the left; keep in step with the
        /// accessor properties.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // Both terminals default to Double, so input and output types match until
                // propagation changes them.
                Name = "double precision float",
                Direction = Direction.Output,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.Double,
                SideIndex = new SideIndex(TerminalSide.Right, 0)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "number",
                Direction = Direction.Input,
                Usage = TerminalUsage.Input,
                DataType = SolvaNia.Double,
                SideIndex = new SideIndex(TerminalSide.Left, 0)
            }
        };

        /// <summary>
        /// Instances come only from Create with this terminal table.
        /// </summary>
        private ToDoublePrecisionFloatPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy takes its terminals from the base copy, not from _terminalData.
        /// </summary>
        private ToDoublePrecisionFloatPrimitive(Diagram newParentDiagram, ToDoublePrecisionFloatPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create ToDoublePrecisionFloatPrimitive instance
        /// </summary>
        /// <param name="diagram"></param>
        /// <returns></returns>
        public static ToDoublePrecisionFloatPrimitive Create(Diagram diagram)
        {
            // Returns a new node in the given diagram.
            return new ToDoublePrecisionFloatPrimitive(diagram);
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Dispatches to the visitor method for this node type.
            visitor.VisitToDoublePrecisionFloatPrimitive(this);
        }

        /// <summary>
        /// Copies a node into a diagram. This type of node doesn't use most of parameters and just create a blank instance.
        /// </summary>
        /// <param name="newParentNode">The parent node into which <see cref="this"/> should be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent has to be a Diagram for the cast.
            return new ToDoublePrecisionFloatPrimitive((Diagram)newParentNode, this, copyInfo);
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
        public string OverloadGroup => ToDoublePrecisionFloatOverloadGroup;

        /// <summary>
        /// Gets or sets a string that identifies a specific member of the overload group.
        /// </summary>
        /// <remarks>
        /// This is used to determine which node in an overload group should be replaced by the
        /// final node. This must be unique for each node in an overload group, otherwise problems
        /// result.
        /// </remarks>
        public string OverloadGroupSubId => typeof(ToDoublePrecisionFloatPrimitive).ToString();

        /// <summary>
        /// The original node.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion

        public override int ResourceId => 1147;

        public Terminal DoublePrecisionFloatTerminal => Terminals[0];
        public Terminal NumberTerminal => Terminals[1];
    }
}
