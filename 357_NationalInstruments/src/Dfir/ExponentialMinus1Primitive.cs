using System;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <remarks>
    /// This is LabVIEW's exp(x) -1 plug-in node.
    /// </remarks>
    public sealed class ExponentialMinus1Primitive : Primitive
    {
        /// <summary>
        /// The output must stay at index 0 and the input at index 1 to match OutputTerminal and
        /// InputTerminal.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData =
            new CommonPluginNodeTerminalInfo[]
        {
            new()
            {
                // The name string is the terminal's label. Its type remains Double because the
                // constructor does not clear it.
                Name = "exp(x) -1",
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
        private ExponentialMinus1Primitive(Diagram diagram)
            : base(diagram,
                _terminalData)
        {
        }

        /// <summary>
        /// There is no node-specific state to copy.
        /// </summary>
        private ExponentialMinus1Primitive(Diagram newParentDiagram, ExponentialMinus1Primitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method for creating new exp(x) -1 nodes.
        /// </summary>
        /// <param name="diagram">Diagram to add the node to.</param>
        /// <returns>Reference to the newly created exp(x) -1 node.</returns>
        public static ExponentialMinus1Primitive Create(Diagram diagram)
        {
            // Factory entry point for the private constructor.
            return new ExponentialMinus1Primitive(diagram);
        }

        /// <summary>
        /// Dispatches to the exp(x) - 1 visitor method.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitExponentialMinus1Primitive(this);
        }

        /// <summary>
        /// Throws when the new parent is not a Diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ExponentialMinus1Primitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>The exp(x) -1 node's results output node.</summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>The exp(x) -1 node's input node.</summary>
        public Terminal InputTerminal => Terminals[1];

    }
}
