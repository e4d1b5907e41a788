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
    /// Converts an octal string to an unsigned number on which an arithmetic operation is to be performed.
    /// </summary>
    public sealed class OctalStringToNumberPrimitive : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OctalStringToNumberPrimitive"/> class with standard terminals.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        private OctalStringToNumberPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OctalStringToNumberPrimitive"/> class by copying terminals
        /// from another <see cref="OctalStringToNumberPrimitive"/>.
        /// </summary>
        /// <param name="newParentDiagram">The diagram that is the parent of the new node.</param>
        /// <param name="nodeToCopy">The <see cref="OctalStringToNumberPrimitive"/> to copy.</param>
        /// <param name="copyInfo">An object that encapsulates information about the copy operation.</param>
        private OctalStringToNumberPrimitive(Diagram newParentDiagram, OctalStringToNumberPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="OctalStringToNumberPrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>A new <see cref="OctalStringToNumberPrimitive"/>.</returns>
        public static OctalStringToNumberPrimitive Create(Diagram diagram)
        {
            // Instances come only through this factory because both constructors are private; the
            // node gets the five terminals in _terminalData.
            return new OctalStringToNumberPrimitive(diagram);
        }

        /// <summary>
        /// Accepts a <see cref="INodeVisitor"/> visitor for visitor pattern. Calls <see cref="INodeVisitor.VisitOctalStringToNumberPrimitive"/>.
        /// </summary>
        /// <param name="visitor"><see cref="INodeVisitor"/> used for the operation.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch to the visitor method dedicated to this node type.
            visitor.VisitOctalStringToNumberPrimitive(this);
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
            return new OctalStringToNumberPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The output terminal indicating the result.
        /// </summary>
        public Terminal ValueOutTerminal
        {
            get
            {
                // This node has two outputs, so outputs take indices 0 and 1 and the inputs follow
                // at 2 to 4, in the order of _terminalData.
                return Terminals[0];
            }
        }

        /// <summary>
        /// The output terminal indicating how far past the number the function scanned. The function stops scanning when it reaches a white space character, a character that is not a valid octal digit, a character outside the specified width (if width is specified), or the terminating null character ('\0'). Useful for parsing through consecutive numbers embedded within a string.
        /// </summary>
        public Terminal OffsetOutTerminal
        {
            get
            {
                // Marked Optional even though it is an output, so callers may leave it unwired.
                return Terminals[1];
            }
        }

        /// <summary>
        /// The terminal to indicate a value to return if the scan returns no valid digits. If there are no valid characters, the result of the scan is considered an unused value, and the function coerces Value? to be the default. A valid value that matches the default value is not coerced.
        /// </summary>
        public Terminal DefaultValueTerminal
        {
            get
            {
                // Optional UInt32; the name gives its default as 0.
                return Terminals[2];
            }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public Terminal OffsetInTerminal
        {
            get
            {
                // Optional Int32 with no default in its name; Int32 matches the offset output, so
                // one call's output can feed the next call's offset.
                return Terminals[3];
            }
        }

        /// <summary>
        /// The input terminal.
        /// </summary>
        public Terminal StringInTerminal
        {
            get
            {
                return Terminals[4];
            }
        }

        /// <summary>
        /// This is the node data for the terminals. It is static to prevent extra allocations.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo()
            {
                // Outputs come first; the result is a UInt32, the same type as the default input
                // it may fall back to.
                Name = @"number",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.UInt32,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"offset past number",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"default (0 U32)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.UInt32,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"offset",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = @"string",
                Direction = Direction.Input,
                Usage = TerminalUsage.Source,
                DataType = SolvaNia.String,
            },
        };

        public Terminal DefaultTerminal => Terminals[2];
        public Terminal NumberTerminal => Terminals[0];
        public Terminal OffsetPastNumberTerminal => Terminals[1];
        public Terminal OffsetTerminal => Terminals[3];
        public Terminal StringTerminal => Terminals[4];

        public override int ResourceId => 1186;
    }
}
