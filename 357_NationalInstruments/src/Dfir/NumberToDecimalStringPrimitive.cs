using System;
using System.Collections.Generic;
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
    /// Converts an integer to a string that is the decimal representation of the number.
    /// </summary>
    public sealed class NumberToDecimalStringPrimitive : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumberToDecimalStringPrimitive"/> class with standard terminals.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        private NumberToDecimalStringPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumberToDecimalStringPrimitive"/> class by copying terminals
        /// from another <see cref="NumberToDecimalStringPrimitive"/>.
        /// </summary>
        /// <param name="newParentDiagram">The diagram that is the parent of the new node.</param>
        /// <param name="nodeToCopy">The <see cref="NumberToDecimalStringPrimitive"/> to copy.</param>
        /// <param name="copyInfo">An object that encapsulates information about the copy operation.</param>
        private NumberToDecimalStringPrimitive(Diagram newParentDiagram, NumberToDecimalStringPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="NumberToDecimalStringPrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>A new <see cref="NumberToDecimalStringPrimitive"/>.</returns>
        public static NumberToDecimalStringPrimitive Create(Diagram diagram)
        {
            // Instances come only through this factory because both constructors are private; the
            // node gets the three terminals in _terminalData.
            return new NumberToDecimalStringPrimitive(diagram);
        }

        /// <summary>
        /// Accepts a <see cref="INodeVisitor"/> visitor for visitor pattern. Calls <see cref="INodeVisitor.VisitNumberToDecimalStringPrimitive"/>.
        /// </summary>
        /// <param name="visitor"><see cref="INodeVisitor"/> used for the operation.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch to the visitor method dedicated to this node type.
            visitor.VisitNumberToDecimalStringPrimitive(this);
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
            return new NumberToDecimalStringPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The output terminal.
        /// </summary>
        public Terminal StringOutTerminal
        {
            get
            {
                // Index 0 is the output, then width at 1 and number at 2, matching the order of
                // _terminalData.
                return Terminals[0];
            }
        }

        /// <summary>
        /// The terminal for width. Default value of "-" causes as many digits to be returned as are possible with the given input.
        /// </summary>
        public Terminal WidthTerminal
        {
            get
            {
                // Width is optional, so code reading this terminal must handle it being unwired
                // and fall back to the default shown in its name.
                return Terminals[1];
            }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public Terminal ValueInTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// This is the node data for the terminals. It is static to prevent extra allocations.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo()
            {
                // The parenthesized part of an optional terminal's name shows its default, here
                // "-" for width; the number input is an Int32 and width an Int16.
                Name = @"decimal integer string",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.String,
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
                DataType = SolvaNia.Int32,
            },
        };

        public Terminal DecimalIntegerStringTerminal => Terminals[0];
        public Terminal NumberTerminal => Terminals[2];

        public override int ResourceId => 1180;
    }
}
