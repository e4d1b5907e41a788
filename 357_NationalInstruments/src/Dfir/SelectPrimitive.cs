using System;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Dfir node corresponding to Select
    /// </summary>
    public sealed class SelectPrimitive : Primitive, IOverloadGroup
    {
        /// <summary>
        /// SideIndex fixes where each terminal sits on the node: t, s and f at left positions 0, 1
        /// and 2, and the output at right position 1, level with s. This layout is independent of
        /// the list order the accessors use.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo    { Name = "s? t:f", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Right, 1) },
            new CommonPluginNodeTerminalInfo    { Name = "f", Direction = Direction.Input, Usage = TerminalUsage.Input, DataType = SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Left, 2) },
            new CommonPluginNodeTerminalInfo    { Name = "s", Direction = Direction.Input, Usage = TerminalUsage.Input, DataType = SolvaNia.Boolean, SideIndex = new SideIndex(TerminalSide.Left, 1) },
            new CommonPluginNodeTerminalInfo    { Name = "t", Direction = Direction.Input, Usage = TerminalUsage.Input, DataType = SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Left, 0) },
        };
        
        /// <summary>
        /// The descriptor for the Select overloaded node.
        /// </summary>
        public const string SelectOverloadGroup = "NI:Select";

        /// <summary>
        /// The declared Double types are cleared straight after creation, so this overloaded node
        /// starts untyped and gets its types later. The list's Double and Boolean types are not
        /// what a new node keeps.
        /// </summary>
        private SelectPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
            ClearTerminalTypes();
        }

        /// <summary>
        /// Copies do not clear the types again, so a copy keeps whatever terminal types the base
        /// class carries over from the source.
        /// </summary>
        private SelectPrimitive(Diagram newParentDiagram, SelectPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static SelectPrimitive Create(Diagram diagram)
        {
            // The returned node has its terminal types cleared.
            return new SelectPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitSelectPrimitive(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram.
            return new SelectPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the "s? t:f" terminal from the terminal list.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];
        /// <summary>
        /// Gets the "f" terminal from the terminal list.
        /// </summary>
        public Terminal FalseValueTerminal => Terminals[1];
        /// <summary>
        /// Gets the "s" terminal from the terminal list.
        /// </summary>
        public Terminal SelectTerminal => Terminals[2];
        /// <summary>
        /// Gets the "t" terminal from the terminal list.
        /// </summary>
        public Terminal TrueValueTerminal => Terminals[3];

        /// <summary>
        /// The overload group the <see cref="SelectPrimitive"/> belongs to.
        /// </summary>
        public string OverloadGroup => SelectOverloadGroup;

        /// <summary>
        /// The sub-id of this overload node within the overload group.  This category is used
        /// to distinguish various overloads of SelectPrimitives.
        /// </summary>
        public string OverloadGroupSubId => typeof(SelectPrimitive).ToString();

        /// <summary>
        /// The original <see cref="Node"/> that was converted to this <see cref="Node"/>.
        /// </summary>
        public Node OriginalNode
        {
            // OriginalNode is not set by the copy constructor, so a copied node starts with this
            // property unset.
            get;
            set;
        }

        public Terminal FTerminal => Terminals[1];
        public Terminal STerminal => Terminals[2];
        public Terminal SelectTrueOrFalseTerminal => Terminals[0];
        public Terminal TTerminal => Terminals[3];

        public override int ResourceId => 1516;
    }
}
