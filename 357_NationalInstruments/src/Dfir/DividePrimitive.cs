using System;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <remarks>
    /// This is LabVIEW's x/y plug-in node.
    /// </remarks>
    public sealed class DividePrimitive : Primitive, IOverloadGroup
    {
        /// <summary>
        /// Array order sets the Terminals indices: 0 is x/y, 1 is y and 2 is x. SideIndex only
        /// places x above y on the right side and does not change that index order.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
            new CommonPluginNodeTerminalInfo[]
        {
            new()
            {
                // Unlike the x - 1 node, the Double types here are not cleared in the constructor,
                // so they remain as declared.
                Name = "x/y",
                Direction = NationalInstruments.Dfir.Direction.Output,
                Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                DataType = SolvaNia.Double,
                SideIndex = new SideIndex(TerminalSide.Left, 0)
            },
            new()
            {
                Name = "y",
                Direction = NationalInstruments.Dfir.Direction.Input,
                Usage = NationalInstruments.Dfir.TerminalUsage.StrictStandard,
                DataType = SolvaNia.Double,
                SideIndex = new SideIndex(TerminalSide.Right, 1)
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

        /// <summary>Overload group identifier for x / y nodes.</summary>
        public const string DivideOverloadGroup = "NI:Divide";

        // No public construction, must use the element factory to create new instances of primitives.
        private DividePrimitive(Diagram diagram)
            : base(diagram,
                _terminalData)
        {
        }

        /// <summary>
        /// Copying relies entirely on the base class because this node has no extra fields.
        /// </summary>
        private DividePrimitive(Diagram newParentDiagram, DividePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method for creating new x / y nodes.
        /// </summary>
        /// <param name="diagram">Diagram to add the node to.</param>
        /// <returns>Reference to the newly created x / y node.</returns>
        public static DividePrimitive Create(Diagram diagram)
        {
            // Callers go through this factory because both constructors are private.
            return new DividePrimitive(diagram);
        }

        /// <summary>
        /// Sends the visitor to the divide-specific overload.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitDividePrimitive(this);
        }

        /// <summary>
        /// Throws if newParentNode is not a Diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DividePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>The x / y node's results output node.</summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>The y node input to divide the x node input by.</summary>
        public Terminal YTerminal => Terminals[1];

        /// <summary>The x node input to be divided by the y node input.</summary>
        public Terminal XTerminal => Terminals[2];

        #region IOverloadGroup

        /// <summary>
        /// For x / y nodes, this returns <see cref="DivideOverloadGroup"/>.
        /// </summary>
        public string OverloadGroup => DivideOverloadGroup;

        /// <summary>
        /// For x / y nodes, this returns the name of the node's type.
        /// </summary>
        public string OverloadGroupSubId => typeof(DividePrimitive).ToString();

        #endregion IOverloadGroup

        #region OriginalNode

        /// <summary>The node that this was translated from.</summary>
        public Node OriginalNode { get; set; }
        #endregion

        public Terminal XOrYTerminal => Terminals[0];

        public override int ResourceId => 1053;
    }
}
