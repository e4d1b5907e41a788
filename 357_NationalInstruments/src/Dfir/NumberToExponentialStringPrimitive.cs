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
    /// Converts a number to its exponential string representation.
    /// </summary>
    public sealed class NumberToExponentialStringPrimitive : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumberToExponentialStringPrimitive"/> class with standard terminals.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        private NumberToExponentialStringPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumberToExponentialStringPrimitive"/> class by copying terminals
        /// from another <see cref="NumberToExponentialStringPrimitive"/>.
        /// </summary>
        /// <param name="newParentDiagram">The diagram that is the parent of the new node.</param>
        /// <param name="nodeToCopy">The <see cref="NumberToExponentialStringPrimitive"/> to copy.</param>
        /// <param name="copyInfo">An object that encapsulates information about the copy operation.</param>
        private NumberToExponentialStringPrimitive(Diagram newParentDiagram, NumberToExponentialStringPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="NumberToExponentialStringPrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>A new <see cref="NumberToExponentialStringPrimitive"/>.</returns>
        public static NumberToExponentialStringPrimitive Create(Diagram diagram)
        {
            // Instances come only through this factory because both constructors are private; the
            // node gets the five terminals in _terminalData.
            return new NumberToExponentialStringPrimitive(diagram);
        }

        /// <summary>
        /// Accepts a <see cref="INodeVisitor"/> visitor for visitor pattern. Calls <see cref="INodeVisitor.VisitNumberToExponentialStringPrimitive"/>.
        /// </summary>
        /// <param name="visitor"><see cref="INodeVisitor"/> used for the operation.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch to the visitor method dedicated to this node type.
            visitor.VisitNumberToExponentialStringPrimitive(this);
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
            return new NumberToExponentialStringPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The output terminal.
        /// </summary>
        public Terminal StringOutTerminal
        {
            get
            {
                // Indices follow the order of _terminalData: output 0, decimal point flag 1,
                // precision 2, width 3, number 4.
                return Terminals[0];
            }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public Terminal UseSystemDecimalPointTerminal
        {
            get
            {
                // Optional Boolean whose default, shown in its name, is true.
                return Terminals[1];
            }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public Terminal PrecisionTerminal
        {
            get
            {
                // Optional Int16 whose default, shown in its name, is 6.
                return Terminals[2];
            }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public Terminal WidthTerminal
        {
            get
            {
                // Optional Int16 whose default, shown in its name, is "-".
                return Terminals[3];
            }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public Terminal ValueInTerminal
        {
            get
            {
                return Terminals[4];
            }
        }

        /// <summary>
        /// This is the node data for the terminals. It is static to prevent extra allocations.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                // Same input layout as the engineering and fractional string nodes; only the
                // output name differs, so a change to one layout should be matched in the others.
                Name = @"E-format string",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"use system decimal point (T)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"precision (6)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Int16,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"width (-)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Int16,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"number",
                Direction = Direction.Input,
                Usage = TerminalUsage.Source,
                DataType = SolvaNia.Double,
            },
        };

        public Terminal NumberTerminal => Terminals[4];

        public Terminal ExponentialFormatStringTerminal => Terminals[0];

        public override int ResourceId => 1505;
    }
}
