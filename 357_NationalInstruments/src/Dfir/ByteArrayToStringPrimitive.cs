/*
 * Describes a node that takes an unsigned byte array, an encoding and an error-in value, and
 * yields a string and an error-out value. Create is the only public way to build one, and it gives
 * the five-entry terminal table to the Primitive base. CopyNodeInto clones the node under a new
 * Diagram parent. The terminal accessors read Terminals by position, so they rely on the entry
 * order of _terminalData.
 */
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public sealed class ByteArrayToStringPrimitive : Primitive
    {
        private ByteArrayToStringPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private ByteArrayToStringPrimitive(Diagram newParentDiagram, ByteArrayToStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static ByteArrayToStringPrimitive Create(Diagram diagram)
        {
            return new ByteArrayToStringPrimitive(diagram);
        }
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitByteArrayToStringPrimitive(this);
        }
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ByteArrayToStringPrimitive((Diagram) newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Indices 0 and 1 are the two outputs, and 2 to 4 are the three inputs, matching the order
        /// in _terminalData. Reordering the table without updating these indices would make each
        /// accessor return a different terminal.
        /// </summary>
        public Terminal StringOutTerminal => Terminals[0];

        public Terminal ErrorOutTerminal => Terminals[1];

        public Terminal ByteArrayInTerminal => Terminals[2];

        public Terminal EncodingTerminal => Terminals[3];

        public Terminal ErrorInTerminal => Terminals[4];

        /// <summary>
        /// Errors flow in and out on a pair of terminals with TerminalUsage.Error, both typed
        /// SolvaNia.Error. The encoding input takes StandardLibraryExports.StringEncodingType
        /// rather than a SolvaNia type.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>()
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "string",
                Direction = Direction.Output,
                Usage = TerminalUsage.ConnectableInTerm,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Error,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "unsigned byte array",
                Direction = Direction.Input,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.UInt8Array1D,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "encoding",
                Direction = Direction.Input,
                Usage = TerminalUsage.ConnectableInTerm,
                DataType = StandardLibraryExports.StringEncodingType,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.Error,
                DataType = SolvaNia.Error,
            },
        };

        /// <summary>
        /// StringTerminal is another name for index 0, the same terminal as StringOutTerminal.
        /// UnsignedByteArrayTerminal is another name for ByteArrayInTerminal at index 2.
        /// </summary>
        public Terminal StringTerminal => Terminals[0];
        public Terminal UnsignedByteArrayTerminal => Terminals[2];

        public override int ResourceId => 1609;
    }
}
