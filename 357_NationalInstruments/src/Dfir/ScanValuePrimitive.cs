using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Dfir node corresponding to ScanValue
    /// </summary>
    public sealed class ScanValuePrimitive : Primitive
    {
        /// <summary>
        /// Terminal indices follow this order: the two outputs at 0 and 1, then default, format
        /// string and string at 2 to 4, matching the accessors below.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo     { Name = "value", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Double },
            new CommonPluginNodeTerminalInfo     { Name = "output string", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.String },
            new CommonPluginNodeTerminalInfo     { Name = "default (0 dbl)", Direction = Direction.Input, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Double },
            new CommonPluginNodeTerminalInfo      { Name = "format string", Direction = Direction.Input, Usage = TerminalUsage.Input, DataType = SolvaNia.String },
            new CommonPluginNodeTerminalInfo      { Name = "string", Direction = Direction.Input, Usage = TerminalUsage.Input, DataType = SolvaNia.String }
        };

        /// <summary>
        /// All instances build their terminals from the one shared static list.
        /// </summary>
        private ScanValuePrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
            
        }

        /// <summary>
        /// The copy has no extra state to carry over beyond what the base constructor copies.
        /// </summary>
        private ScanValuePrimitive(Diagram newParentDiagram, ScanValuePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static ScanValuePrimitive Create(Diagram diagram)
        {
            // Creation goes only through this factory because both constructors are private.
            return new ScanValuePrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitScanValuePrimitive(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram and throws otherwise.
            return new ScanValuePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the "value" terminal from the terminal list.
        /// </summary>
        public Terminal ValueOutTerminal => Terminals[0];
        /// <summary>
        /// Gets the "output string" terminal from the terminal list.
        /// </summary>
        public Terminal RemainingStringTerminal => Terminals[1];
        /// <summary>
        /// Gets the "default (0 dbl)" terminal from the terminal list.
        /// </summary>
        public Terminal DefaultValueTerminal => Terminals[2];
        /// <summary>
        /// Gets the "format string" terminal from the terminal list.
        /// </summary>
        public Terminal FormatStringTerminal => Terminals[3];
        /// <summary>
        /// Gets the "string" terminal from the terminal list.
        /// </summary>
        public Terminal StringInTerminal => Terminals[4];

        public Terminal DefaultTerminal => Terminals[2];
        public Terminal OutputStringTerminal => Terminals[1];
        public Terminal StringTerminal => Terminals[4];
        public Terminal ValueTerminal => Terminals[0];

        public override int ResourceId => 1534;
    }
}
