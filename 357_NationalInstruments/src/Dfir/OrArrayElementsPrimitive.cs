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
    /// Node that combines the elements in the array using the logical Or primitive.
    /// </summary>
    public sealed class OrArrayElementsPrimitive : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrArrayElementsPrimitive"/> class with standard terminals.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        private OrArrayElementsPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrArrayElementsPrimitive"/> class by copying terminals
        /// from another <see cref="OrArrayElementsPrimitive"/>.
        /// </summary>
        /// <param name="newParentDiagram">The diagram that is the parent of the new node.</param>
        /// <param name="nodeToCopy">The <see cref="OrArrayElementsPrimitive"/> to copy.</param>
        /// <param name="copyInfo">An object that encapsulates information about the copy operation.</param>
        private OrArrayElementsPrimitive(Diagram newParentDiagram, OrArrayElementsPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="OrArrayElementsPrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>A new <see cref="OrArrayElementsPrimitive"/>.</returns>
        public static OrArrayElementsPrimitive Create(Diagram diagram)
        {
            // Instances come only through this factory because both constructors are private; the
            // node gets the two terminals in _terminalData.
            return new OrArrayElementsPrimitive(diagram);
        }

        /// <summary>
        /// Accepts a <see cref="INodeVisitor"/> visitor for visitor pattern. Calls <see cref="INodeVisitor.VisitOrArrayElementsPrimitive"/>.
        /// </summary>
        /// <param name="visitor"><see cref="INodeVisitor"/> used for the operation.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch to the visitor method dedicated to this node type.
            visitor.VisitOrArrayElementsPrimitive(this);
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
            return new OrArrayElementsPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The output terminal.
        /// </summary>
        public Terminal OutputTerminal
        {
            get
            {
                // Index 0 is the Boolean result and index 1 the array input, matching the order of
                // _terminalData.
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
                // The input is a one-dimensional Boolean array that is reduced to a single Boolean
                // output.
                Name = @"logical OR",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"Boolean array",
                Direction = Direction.Input,
                Usage = TerminalUsage.Source,
                DataType = SolvaNia.BooleanArray1D,
            },
        };

        public Terminal BooleanArrayTerminal => Terminals[1];
        public Terminal LogicalORTerminal => Terminals[0];

        public override int ResourceId => 1910;
    }
}
