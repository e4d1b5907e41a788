using System;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <remarks>
    /// This is LabVIEW's exp(x) plug-in node.
    /// </remarks>
    public sealed class ExponentialPrimitive : Primitive
    {
        /// <summary>
        /// Index order must be output at 0 and input at 1, matching the accessors below.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
            new CommonPluginNodeTerminalInfo[]
        {
            new()
            {
                // Same layout as exp(x) - 1, but this is a separate type so visitors can tell the
                // two apart.
                Name = "exp(x)",
                Direction = NationalInstruments.Dfir.Direction.Output,
                Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                DataType = SolvaNia.Double
            },
            new()
            {
                Name = "x",
                Direction = NationalInstruments.Dfir.Direction.Input,
                Usage = NationalInstruments.Dfir.TerminalUsage.StrictStandard,
                DataType = SolvaNia.Double
            }
        };

        // No public construction, must use the element factory to create new instances of primitives.
        private ExponentialPrimitive(Diagram diagram)
            : base(diagram,
                _terminalData)
        {
        }

        /// <summary>
        /// The base copy alone is sufficient.
        /// </summary>
        private ExponentialPrimitive(Diagram newParentDiagram, ExponentialPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method for creating new exp(x) nodes.
        /// </summary>
        /// <param name="diagram">Diagram to add the node to.</param>
        /// <returns>Reference to the newly created exp(x) node.</returns>
        public static ExponentialPrimitive Create(Diagram diagram)
        {
            // The only way to construct a new node.
            return new ExponentialPrimitive(diagram);
        }

        /// <summary>
        /// Dispatches to the exp(x) visitor method.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitExponentialPrimitive(this);
        }

        /// <summary>
        /// The parent must be a Diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ExponentialPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>The exp(x) node's results output node.</summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>The exp(x) node's input node.</summary>
        public Terminal InputTerminal => Terminals[1];

        public override int ResourceId => 1211;
    }
}
