using System;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <remarks>
    /// This is LabVIEW's x - 1 plug-in node.
    /// </remarks>
    public sealed class DecrementPrimitive : Primitive, IOverloadGroup
    {
        /// <summary>
        /// Terminal order is significant: the accessors below read Terminals by index, so output
        /// sits at 0 and input at 1. Reordering entries without updating those accessors silently
        /// swaps them.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
            new CommonPluginNodeTerminalInfo[]
        {
            new()
            {
                // The Double type is only a placeholder, since the constructor clears terminal
                // types so the actual type is bound later.
                Name = "x-1",
                Direction = NationalInstruments.Dfir.Direction.Output,
                Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                DataType = SolvaNia.Double,
                SideIndex = new SideIndex(TerminalSide.Left, 0)
            },
            new()
            {
                Name = "x",
                Direction = NationalInstruments.Dfir.Direction.Input,
                Usage = NationalInstruments.Dfir.TerminalUsage.StrictStandard,
                DataType = SolvaNia.Double,
                SideIndex = new SideIndex(TerminalSide.Right, 0)
            }
        };

        /// <summary>Overload group identifier for x - 1 nodes.</summary>
        public const string DecrementOverloadGroup = "NI:Decrement";

        // No public construction, must use the element factory to create new instances of primitives.
        private DecrementPrimitive(Diagram diagram)
            : base(diagram,
                _terminalData)
        {
            // The terminal types are left unset so that they are bound later.
            ClearTerminalTypes();
        }

        /// <summary>
        /// The copy constructor adds no state of its own; everything is carried over by the base
        /// copy.
        /// </summary>
        private DecrementPrimitive(Diagram newParentDiagram, DecrementPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method for creating new x - 1 nodes.
        /// </summary>
        /// <param name="diagram">Diagram to add the node to.</param>
        /// <returns>Reference to the newly created x - 1 node.</returns>
        public static DecrementPrimitive Create(Diagram diagram)
        {
            // The only construction path for new nodes, so ClearTerminalTypes always runs on
            // freshly created x - 1 nodes.
            return new DecrementPrimitive(diagram);
        }

        /// <summary>
        /// Double dispatch: each primitive routes to its own visitor method so passes can handle it
        /// without type tests.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitDecrementPrimitive(this);
        }

        /// <summary>
        /// The new parent must be a Diagram; any other node type makes this cast throw
        /// InvalidCastException.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DecrementPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>The x - 1 node's results output node.</summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>The x input of the x - 1 node.</summary>
        public Terminal InputTerminal => Terminals[1];

        #region IOverloadGroup

        /// <summary>
        /// For x - 1 nodes, this returns <see cref="DecrementOverloadGroup"/>.
        /// </summary>
        public string OverloadGroup => DecrementOverloadGroup;

        /// <summary>
        /// For x - 1 nodes, this returns the name of the node's type.
        /// </summary>
        public string OverloadGroupSubId => typeof(DecrementPrimitive).ToString();

        #endregion IOverloadGroup

        #region OriginalNode

        /// <summary>The node that this was translated from.</summary>
        public Node OriginalNode { get; set; }
        #endregion

        public override int ResourceId => 1058;

        public Terminal XMinus1Terminal => Terminals[0];
        public Terminal XTerminal => Terminals[1];
    }
}
