using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node that converts a number to an extended precision complex number
    /// </summary>
    public sealed class ToExtendedPrecisionComplexPrimitive : Primitive
    {
        /// <summary>
        /// Output at index 0, input at index 1; ValueOutTerminal and ValueInTerminal index by this
        /// order.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo
            {
                // The output is declared ComplexDouble and the input Double.
                Name = "extended precision complex",
                Direction = Direction.Output,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.ComplexDouble
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "number",
                Direction = Direction.Input,
                Usage = TerminalUsage.Input,
                DataType = SolvaNia.Double
            }
        };

        /// <summary>
        /// Instances come only from Create with this table.
        /// </summary>
        private ToExtendedPrecisionComplexPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy relies on the base class for terminals.
        /// </summary>
        private ToExtendedPrecisionComplexPrimitive(Diagram newParentDiagram, ToExtendedPrecisionComplexPrimitive nodeToCopy, NodeCopyInfo copyInfo)
          : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create ToExtendedPrecisionComplexPrimitive instance
        /// </summary>
        /// <param name="diagram"></param>
        /// <returns></returns>
        public static ToExtendedPrecisionComplexPrimitive Create(Diagram diagram)
        {
            // Returns a new node in the given diagram.
            return new ToExtendedPrecisionComplexPrimitive(diagram);
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Dispatches to the visitor method for this node type.
            visitor.VisitToExtendedPrecisionComplexPrimitive(this);
        }

        /// <summary>
        /// Copies a node into a diagram. This type of node doesn't use most of parameters and just create a blank instance.
        /// </summary>
        /// <param name="newParentNode">The parent node into which <see cref="this"/> should be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if the parent is not a Diagram.
            return new ToExtendedPrecisionComplexPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets output terminal.
        /// </summary>
        public Terminal ValueOutTerminal => Terminals[0];

        /// <summary>
        /// Gets input terminal.
        /// </summary>
        public Terminal ValueInTerminal => Terminals[1];

        public override int ResourceId => 1154;
    }
}
