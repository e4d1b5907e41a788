/*
 * Describes a node that parses a string input into an Int32 number and an Int32 offset output,
 * with default and offset inputs that are also typed Int32. Create passes the five-entry table to
 * the Primitive base, and CopyNodeInto clones the node under a new Diagram parent. Two sets of
 * accessors read the same five positions, so both depend on the order of _terminalData.
 */
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public sealed class DecimalStringToNumberPrimitive : Primitive
    {
        private DecimalStringToNumberPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private DecimalStringToNumberPrimitive(Diagram newParentDiagram, DecimalStringToNumberPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static DecimalStringToNumberPrimitive Create(Diagram diagram)
        {
            return new DecimalStringToNumberPrimitive(diagram);
        }
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitDecimalStringToNumberPrimitive(this);
        }
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DecimalStringToNumberPrimitive((Diagram) newParentNode, this, copyInfo);
        }
        /// <summary>
        /// The outputs come first at indices 0 and 1, then the inputs: default at 2, offset at 3
        /// and the string at 4.
        /// </summary>
        public Terminal ValueOutTerminal => Terminals[0];

        public Terminal OffsetOutTerminal => Terminals[1];

        public Terminal DefaultValueTerminal => Terminals[2];

        public Terminal OffsetInTerminal => Terminals[3];

        public Terminal StringInTerminal => Terminals[4];

        /// <summary>
        /// Only the string entry uses TerminalUsage.Data, and the number output uses
        /// ConnectableInTerm. The offset-past-number output and the default and offset inputs are
        /// marked TerminalUsage.Error.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>()
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "number",
                Direction = Direction.Output,
                Usage = TerminalUsage.ConnectableInTerm,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "offset past number",
                Direction = Direction.Output,
                Usage = TerminalUsage.Error,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "default (0 I32)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Error,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "offset",
                Direction = Direction.Input,
                Usage = TerminalUsage.Error,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "string",
                Direction = Direction.Input,
                Usage = TerminalUsage.Data,
                DataType = SolvaNia.String,
            },
        };

        /// <summary>
        /// These repeat the accessors above under other names. DefaultTerminal is
        /// DefaultValueTerminal, NumberTerminal is ValueOutTerminal, OffsetPastNumberTerminal is
        /// OffsetOutTerminal, OffsetTerminal is OffsetInTerminal, and StringTerminal is
        /// StringInTerminal.
        /// </summary>
        public Terminal DefaultTerminal => Terminals[2];
        public Terminal NumberTerminal => Terminals[0];
        public Terminal OffsetPastNumberTerminal => Terminals[1];
        public Terminal OffsetTerminal => Terminals[3];
        public Terminal StringTerminal => Terminals[4];

        public override int ResourceId => 1184;
    }
}
