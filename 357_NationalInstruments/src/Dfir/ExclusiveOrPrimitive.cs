using System;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <remarks>
    /// This is LabVIEW's x .xor. y? plug-in node.
    /// </remarks>
    public sealed class ExclusiveOrPrimitive : Primitive
    {
        /// <summary>
        /// These terminals have no SideIndex, so placement is left to whatever default the base
        /// applies. Index order is still output 0, y 1, x 2, and the XTerminal and YTerminal
        /// accessors depend on it.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
            new CommonPluginNodeTerminalInfo[]
        {
            new()
            {
                // This node does not implement IOverloadGroup, so it carries no overload group
                // identifier.
                Name = "x .xor. y?",
                Direction = NationalInstruments.Dfir.Direction.Output,
                Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                DataType = SolvaNia.Boolean
            },
            new()
            {
                Name = "y",
                Direction = NationalInstruments.Dfir.Direction.Input,
                Usage = NationalInstruments.Dfir.TerminalUsage.StrictStandard,
                DataType = SolvaNia.Boolean
            },
            new()
            {
                Name = "x",
                Direction = NationalInstruments.Dfir.Direction.Input,
                Usage = NationalInstruments.Dfir.TerminalUsage.StrictStandard,
                DataType = SolvaNia.Boolean
            }
        };

        // No public construction, must use the element factory to create new instances of primitives.
        private ExclusiveOrPrimitive(Diagram diagram)
            : base(diagram,
                _terminalData)
        {
        }

        /// <summary>
        /// Copies carry only base state.
        /// </summary>
        private ExclusiveOrPrimitive(Diagram newParentDiagram, ExclusiveOrPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method for creating new x .xor. y? nodes.
        /// </summary>
        /// <param name="diagram">Diagram to add the node to.</param>
        /// <returns>Reference to the newly created x .xor. y? node.</returns>
        public static ExclusiveOrPrimitive Create(Diagram diagram)
        {
            // This is the only public way to create the node.
            return new ExclusiveOrPrimitive(diagram);
        }

        /// <summary>
        /// Dispatches to the exclusive-or visitor method.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitExclusiveOrPrimitive(this);
        }

        /// <summary>
        /// The parent is cast to Diagram, and the cast fails for any other node type.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ExclusiveOrPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>The x .xor. y? node's results output node.</summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>The y node input to exclusive-OR with the x node input.</summary>
        public Terminal YTerminal => Terminals[1];

        /// <summary>The x node input to exclusive-OR with the y node input.</summary>
        public Terminal XTerminal => Terminals[2];

        public override int ResourceId => 1063;
    }
}
