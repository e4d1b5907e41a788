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
    /// Node to perform a bitwise/logical OR operation.
    /// </summary>
    public sealed class OrPrimitive : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrPrimitive"/> class with standard terminals.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        private OrPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
            // Unlike the other nodes here, this one clears the Boolean types from _terminalData
            // after construction, so terminal types are left to be set later rather than fixed at
            // Boolean. The copy constructor does not clear them, so a copy keeps whatever types
            // the source had.
            ClearTerminalTypes();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrPrimitive"/> class by copying terminals
        /// from another <see cref="OrPrimitive"/>.
        /// </summary>
        /// <param name="newParentDiagram">The diagram that is the parent of the new node.</param>
        /// <param name="nodeToCopy">The <see cref="OrPrimitive"/> to copy.</param>
        /// <param name="copyInfo">An object that encapsulates information about the copy operation.</param>
        private OrPrimitive(Diagram newParentDiagram, OrPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="OrPrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>A new <see cref="OrPrimitive"/>.</returns>
        public static OrPrimitive Create(Diagram diagram)
        {
            // Instances come only through this factory because both constructors are private; the
            // result starts with cleared terminal types.
            return new OrPrimitive(diagram);
        }

        /// <summary>
        /// Accepts a <see cref="INodeVisitor"/> visitor for visitor pattern. Calls <see cref="INodeVisitor.VisitOrPrimitive"/>.
        /// </summary>
        /// <param name="visitor"><see cref="INodeVisitor"/> used for the operation.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch to the visitor method dedicated to this node type.
            visitor.VisitOrPrimitive(this);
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
            return new OrPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The output terminal.
        /// </summary>
        public Terminal OutputTerminal
        {
            get
            {
                // Index 0 is the output, then y at 1 and x at 2; y comes before x, matching
                // _terminalData.
                return Terminals[0];
            }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public Terminal YTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// This is the node data for the terminals. It is static to prevent extra allocations.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                // Boolean types here are only the initial template; the constructor clears them.
                Name = @"x .or. y?",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"y",
                Direction = Direction.Input,
                Usage = TerminalUsage.Source,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"x",
                Direction = Direction.Input,
                Usage = TerminalUsage.Source,
                DataType = SolvaNia.Boolean,
            },
        };

        public override int ResourceId => 1062;

        public Terminal IsXOrYTerminal => Terminals[0];
    }
}
