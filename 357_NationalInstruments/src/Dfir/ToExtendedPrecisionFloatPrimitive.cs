using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node that converts a number to an extended precision float
    /// </summary>
    public sealed class ToExtendedPrecisionFloatPrimitive : Primitive
    {
        /// <summary>
        /// Output at index 0, input at index 1, matching the accessor properties.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo
            {
                // Both terminals are declared Double.
                Name = "extended precision float",
                Direction = Direction.Output,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.Double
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
        private ToExtendedPrecisionFloatPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy takes its terminals from the source node through the base class.
        /// </summary>
        private ToExtendedPrecisionFloatPrimitive(Diagram newParentDiagram, ToExtendedPrecisionFloatPrimitive nodeToCopy, NodeCopyInfo copyInfo)
          : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create ToExtendedPrecisionFloatPrimitive instance
        /// </summary>
        /// <param name="diagram"></param>
        /// <returns></returns>
        public static ToExtendedPrecisionFloatPrimitive Create(Diagram diagram)
        {
            // Returns a new node in the given diagram.
            return new ToExtendedPrecisionFloatPrimitive(diagram);
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Dispatches to the visitor method for this node type.
            visitor.VisitToExtendedPrecisionFloatPrimitive(this);
        }

        /// <summary>
        /// Copies a node into a diagram. This type of node doesn't use most of parameters and just create a blank instance.
        /// </summary>
        /// <param name="newParentNode">The parent node into which <see cref="this"/> should be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The parent has to be a Diagram for the cast.
            return new ToExtendedPrecisionFloatPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets output terminal.
        /// </summary>
        public Terminal ValueOutTerminal => Terminals[0];

        /// <summary>
        /// Gets input terminal.
        /// </summary>
        public Terminal ValueInTerminal => Terminals[1];

        public override int ResourceId => 1149;
    }
}
