using System;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Dfir node corresponding to Sign
    /// </summary>
    public sealed class SignPrimitive : Primitive, IOverloadGroup
    {
        /// <summary>
        /// Both terminals are placed at side index 0, the input on the left and the output on the
        /// right.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo        { Name = "-1, 0, 1", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Right, 0) },
            new CommonPluginNodeTerminalInfo    { Name = "number", Direction = Direction.Input, Usage = TerminalUsage.Input, DataType = SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Left, 0) },
        };
        
        /// <summary>
        /// The descriptor for the Sign overloaded node.
        /// </summary>
        public const string SignOverloadGroup = "NI:Sign";

        /// <summary>
        /// Unlike SelectPrimitive, this node keeps the Double types declared in the list and does
        /// not clear them.
        /// </summary>
        private SignPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
            
        }

        /// <summary>
        /// OriginalNode is not copied, so a copy starts with it unset.
        /// </summary>
        private SignPrimitive(Diagram newParentDiagram, SignPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static SignPrimitive Create(Diagram diagram)
        {
            // A new node keeps its declared Double types.
            return new SignPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitSignPrimitive(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws if the new parent is not a Diagram.
            return new SignPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the "-1, 0, 1" terminal from the terminal list.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];
        /// <summary>
        /// Gets the "number" terminal from the terminal list.
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// The overload group the <see cref="SignPrimitive"/> belongs to.
        /// </summary>
        public string OverloadGroup => SignOverloadGroup;

        /// <summary>
        /// The sub-id of this overload node within the overload group.  This category is used
        /// to distinguish various overloads of SignPrimitives.
        /// </summary>
        public string OverloadGroupSubId => typeof(SignPrimitive).ToString();

        /// <summary>
        /// The original <see cref="Node"/> that was converted to this <see cref="Node"/>.
        /// </summary>
        public Node OriginalNode
        {
            // This is plain settable state and plays no part in copying or the equivalence check.
            get;
            set;
        }

        public Terminal Minus1ZeroOrOneTerminal => Terminals[0];
        public Terminal NumberTerminal => Terminals[1];

        public override int ResourceId => 1049;
    }
}
