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
    /// Returns a line of a multi-line string.
    /// </summary>
    public sealed class PickLinePrimitive : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PickLinePrimitive"/> class with standard terminals.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        private PickLinePrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PickLinePrimitive"/> class by copying terminals
        /// from another <see cref="PickLinePrimitive"/>.
        /// </summary>
        /// <param name="newParentDiagram">The diagram that is the parent of the new node.</param>
        /// <param name="nodeToCopy">The <see cref="PickLinePrimitive"/> to copy.</param>
        /// <param name="copyInfo">An object that encapsulates information about the copy operation.</param>
        private PickLinePrimitive(Diagram newParentDiagram, PickLinePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="PickLinePrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>A new <see cref="PickLinePrimitive"/>.</returns>
        public static PickLinePrimitive Create(Diagram diagram)
        {
            // Instances come only through this factory because both constructors are private; the
            // node gets the four terminals in _terminalData.
            return new PickLinePrimitive(diagram);
        }

        /// <summary>
        /// Accepts a <see cref="INodeVisitor"/> visitor for visitor pattern. Calls <see cref="INodeVisitor.VisitPickLinePrimitive"/>.
        /// </summary>
        /// <param name="visitor"><see cref="INodeVisitor"/> used for the operation.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch to the visitor method dedicated to this node type.
            visitor.VisitPickLinePrimitive(this);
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
            return new PickLinePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The output terminal.
        /// </summary>
        public Terminal StringOutTerminal
        {
            get
            {
                // Indices follow _terminalData: output 0, line index 1, multi-line string 2,
                // initial string 3.
                return Terminals[0];
            }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public Terminal LineIndexTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public Terminal StringInTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// Optional. Determines the value given at output when the line index is invalid.
        /// </summary>
        public Terminal InitialStringTerminal
        {
            get
            {
                // Index 3 is last even though it is an input, because the order comes from
                // _terminalData.
                return Terminals[3];
            }
        }

        /// <summary>
        /// This is the node data for the terminals. It is static to prevent extra allocations.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo()
            {
                // The last entry is an input but uses Display usage rather than Optional; its name
                // gives an empty-string default, as the doubled quotes in the verbatim string
                // encode a single pair of quotes.
                Name = @"output string",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"line index",
                Direction = Direction.Input,
                Usage = TerminalUsage.Source,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"multi-line string",
                Direction = Direction.Input,
                Usage = TerminalUsage.Source,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"string ("""")",
                Direction = Direction.Input,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.String,
            },
        };

        public Terminal MultiMinusLineStringTerminal => Terminals[2];
        public Terminal OutputStringTerminal => Terminals[0];
        public Terminal StringTerminal => Terminals[3];

        public override int ResourceId => 1510;
    }
}
