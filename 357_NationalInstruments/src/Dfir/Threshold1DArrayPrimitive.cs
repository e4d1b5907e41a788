using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node that finds the first index in an ordered 1D array whose value exceeds the threshold
    /// </summary>
    public sealed class Threshold1DArrayPrimitive : Primitive
    {
        /// <summary>
        /// Index order is output, start index, threshold, array; the four accessor properties read
        /// Terminals[0] through Terminals[3] by position.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo
            {
                // The result is a Double, not an integer, because the index found can be
                // fractional.
                Name = "fractional index or x",
                Direction = Direction.Output,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.Double
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "start index (0)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.Int32
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "threshold y",
                Direction = Direction.Input,
                Usage = TerminalUsage.Input,
                DataType = SolvaNia.Double
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "array of numbers or points",
                Direction = Direction.Input,
                Usage = TerminalUsage.Input,
                DataType = SolvaNia.DoubleArray1D
            },
        };

        /// <summary>
        /// The List is passed as the terminal table just as the arrays are in the other primitives;
        /// its order is the terminal order.
        /// </summary>
        private Threshold1DArrayPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// The copy takes its terminals from the source node, so a changed table affects only new
        /// nodes.
        /// </summary>
        private Threshold1DArrayPrimitive(Diagram newParentDiagram, Threshold1DArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
          : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create Threshold1DArrayPrimitive instance
        /// </summary>
        /// <param name="diagram"></param>
        /// <returns></returns>
        public static Threshold1DArrayPrimitive Create(Diagram diagram)
        {
            // Each call builds a new node with four terminals in the order above.
            return new Threshold1DArrayPrimitive(diagram);
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Dispatches to the visitor method for this node type.
            visitor.VisitThreshold1DArrayPrimitive(this);
        }

        /// <summary>
        /// Copies a node into a diagram. This type of node doesn't use most of parameters and just create a blank instance.
        /// </summary>
        /// <param name="newParentNode">The parent node into which <see cref="this"/> should be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if the new parent is not a Diagram.
            return new Threshold1DArrayPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets output terminal.
        /// </summary>
        public Terminal IndexOutTerminal => Terminals[0];

        /// <summary>
        /// Gets input terminal.
        /// </summary>
        public Terminal IndexInTerminal => Terminals[1];

        /// <summary>
        /// Gets input terminal.
        /// </summary>
        public Terminal ValueInTerminal => Terminals[2];

        /// <summary>
        /// Gets input terminal.
        /// </summary>
        public Terminal ArrayInTerminal => Terminals[3];

        public Terminal ArrayOfNumbersOrPointsTerminal => Terminals[3];
        public Terminal FractionalIndexOrXTerminal => Terminals[0];
        public Terminal StartIndexTerminal => Terminals[1];
        public Terminal ThresholdYTerminal => Terminals[2];

        public override int ResourceId => 1909;
    }
}
