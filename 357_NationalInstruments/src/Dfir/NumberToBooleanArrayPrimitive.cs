using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Design;
using System.Linq;
using System.Runtime.Versioning;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Node that converts a number to an array of Boolean values.
    /// </summary>
    public sealed class NumberToBooleanArrayPrimitive : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumberToBooleanArrayPrimitive"/> class with standard terminals.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        private NumberToBooleanArrayPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumberToBooleanArrayPrimitive"/> class by copying terminals
        /// from another <see cref="NumberToBooleanArrayPrimitive"/>.
        /// </summary>
        /// <param name="newParentDiagram">The diagram that is the parent of the new node.</param>
        /// <param name="nodeToCopy">The <see cref="NumberToBooleanArrayPrimitive"/> to copy.</param>
        /// <param name="copyInfo">An object that encapsulates information about the copy operation.</param>
        private NumberToBooleanArrayPrimitive(Diagram newParentDiagram, NumberToBooleanArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="NumberToBooleanArrayPrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>A new <see cref="NumberToBooleanArrayPrimitive"/>.</returns>
        public static NumberToBooleanArrayPrimitive Create(Diagram diagram)
        {
            // Instances come only through this factory because both constructors are private; the
            // node is built with the terminals listed in _terminalData, in that order.
            return new NumberToBooleanArrayPrimitive(diagram);
        }

        /// <summary>
        /// Accepts a <see cref="INodeVisitor"/> visitor for visitor pattern. Calls <see cref="INodeVisitor.VisitNumberToBooleanArrayPrimitive"/>.
        /// </summary>
        /// <param name="visitor"><see cref="INodeVisitor"/> used for the operation.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch: each visitor handles this node type in its own
            // VisitNumberToBooleanArrayPrimitive method, so a new visitor must implement that
            // method to support this node.
            visitor.VisitNumberToBooleanArrayPrimitive(this);
        }

        /// <summary>
        /// Copies the node into a new node. Called by <see cref="Node.Copy"/>.
        /// </summary>
        /// <param name="newParentNode">The node that is to be the parent of the copy.</param>
        /// <param name="copyInfo">An object that encapsulates information about the copy operation.</param>
        /// <returns>A copy of the node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram; any other Node type throws
            // InvalidCastException here.
            return new NumberToBooleanArrayPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The output <see cref="Terminal"/>.
        /// </summary>
        public Terminal OutputTerminal
        {
            get
            {
                // Terminal indices follow the order of _terminalData, so the output is index 0 and
                // the input index 1; reordering the table without updating these getters swaps the
                // terminals.
                return Terminals[0];
            }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public Terminal InputTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// This is the node data for the terminals. It is static to prevent extra allocations.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                // Outputs are listed first, then inputs; the number input is a UInt32 and the
                // output is a one-dimensional Boolean array.
                Name = @"Boolean array",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.BooleanArray1D,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"number",
                Direction = Direction.Input,
                Usage = TerminalUsage.Source,
                DataType = SolvaNia.UInt32,
            },
        };

        public Terminal BooleanArrayTerminal => Terminals[0];
        public Terminal NumberTerminal => Terminals[1];

        public override int ResourceId => 1814;
    }
}
