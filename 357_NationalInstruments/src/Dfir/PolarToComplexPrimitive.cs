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
    /// Converts a point expressed in polar coordinates to its Cartesian complex coordinates.
    /// </summary>
    public sealed class PolarToComplexPrimitive : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PolarToComplexPrimitive"/> class with standard terminals.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        private PolarToComplexPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PolarToComplexPrimitive"/> class by copying terminals
        /// from another <see cref="PolarToComplexPrimitive"/>.
        /// </summary>
        /// <param name="newParentDiagram">The diagram that is the parent of the new node.</param>
        /// <param name="nodeToCopy">The <see cref="PolarToComplexPrimitive"/> to copy.</param>
        /// <param name="copyInfo">An object that encapsulates information about the copy operation.</param>
        private PolarToComplexPrimitive(Diagram newParentDiagram, PolarToComplexPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="PolarToComplexPrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>A new <see cref="PolarToComplexPrimitive"/>.</returns>
        public static PolarToComplexPrimitive Create(Diagram diagram)
        {
            // Instances come only through this factory because both constructors are private; the
            // node gets the three terminals in _terminalData.
            return new PolarToComplexPrimitive(diagram);
        }

        /// <summary>
        /// Accepts a <see cref="INodeVisitor"/> visitor for visitor pattern. Calls <see cref="INodeVisitor.VisitPolarToComplexPrimitive"/>.
        /// </summary>
        /// <param name="visitor"><see cref="INodeVisitor"/> used for the operation.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch to the visitor method dedicated to this node type.
            visitor.VisitPolarToComplexPrimitive(this);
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
            return new PolarToComplexPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The output terminal, r * e^(i*theta).
        /// </summary>
        public Terminal ComplexOutTerminal
        {
            get
            {
                // Index 0 is the output, then theta at 1 and r at 2; theta precedes r, matching
                // _terminalData.
                return Terminals[0];
            }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public Terminal ThetaTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public Terminal RhoTerminal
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
                // Both inputs are Double and the output is ComplexDouble. By r * e^(i*theta), r =
                // 2 and theta = 0 give 2 + 0i.
                Name = @"r * e^(i*theta)",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.ComplexDouble,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"theta",
                Direction = Direction.Input,
                Usage = TerminalUsage.Source,
                DataType = SolvaNia.Double,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"r",
                Direction = Direction.Input,
                Usage = TerminalUsage.Source,
                DataType = SolvaNia.Double,
            },
        };

        public Terminal RTerminal => Terminals[2];
        public Terminal RTimesEToTheITimesThetaTerminal => Terminals[0];

        public override int ResourceId => 1047;
    }
}
