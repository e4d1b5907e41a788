using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Dfir node corresponding to ScanStringForTokens
    /// </summary>
    public sealed class ScanStringForTokensPrimitive : Primitive
    {
        /// <summary>
        /// The order of this list fixes each terminal's index, and the accessor properties below
        /// read Terminals by those indices, so reordering entries here moves every accessor onto a
        /// different terminal. Outputs come first, then inputs.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo     { Name = "token index", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Int32 },
            new CommonPluginNodeTerminalInfo     { Name = "token string", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.String },
            new CommonPluginNodeTerminalInfo    { Name = "offset past token", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Int32 },
            new CommonPluginNodeTerminalInfo     { Name = "string out", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.String },
            new CommonPluginNodeTerminalInfo     { Name = "use cached delim/oper data? (F)", Direction = Direction.Input, Usage = TerminalUsage.OptionalInput, DataType = SolvaNia.Boolean },
            new CommonPluginNodeTerminalInfo { Name = "allow empty tokens? (F)", Direction = Direction.Input, Usage = TerminalUsage.OptionalInput, DataType = SolvaNia.Boolean },
            new CommonPluginNodeTerminalInfo  { Name = "delimiters (\\s,\\t,\\r,\\n)", Direction = Direction.Input, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.StringArray1D},
            new CommonPluginNodeTerminalInfo              { Name = "operators (none)", Direction = Direction.Input, Usage = TerminalUsage.OptionalInput, DataType = SolvaNia.StringArray1D},
            new CommonPluginNodeTerminalInfo          { Name = "offset", Direction = Direction.Input, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Int32 },
            new CommonPluginNodeTerminalInfo              { Name = "input string", Direction = Direction.Input, Usage = TerminalUsage.Input, DataType = SolvaNia.String }
        };

        /// <summary>
        /// The terminal list is shared by every instance and passed to the base class, which builds
        /// this node's terminals from it.
        /// </summary>
        private ScanStringForTokensPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
            
        }

        /// <summary>
        /// The copy constructor defers all state to the base copy, since this node carries no
        /// fields of its own.
        /// </summary>
        private ScanStringForTokensPrimitive(Diagram newParentDiagram, ScanStringForTokensPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// The constructors are private, so nodes are made only through this factory or by copying.
        /// </summary>
        public static ScanStringForTokensPrimitive Create(Diagram diagram)
        {
            return new ScanStringForTokensPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Each node type dispatches to its own visitor method, so adding a primitive means
            // adding a matching method on INodeVisitor.
            visitor.VisitScanStringForTokensPrimitive(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram; any other node type makes this cast throw
            // InvalidCastException.
            return new ScanStringForTokensPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the "token index" terminal from the terminal list.
        /// </summary>
        public Terminal TokenIndexTerminal => Terminals[0];
        /// <summary>
        /// Gets the "token string" terminal from the terminal list.
        /// </summary>
        public Terminal TokenStringTerminal => Terminals[1];
        /// <summary>
        /// Gets the "offset past token" terminal from the terminal list.
        /// </summary>
        public Terminal OffsetOutTerminal => Terminals[2];
        /// <summary>
        /// Gets the "string out" terminal from the terminal list.
        /// </summary>
        public Terminal StringOutTerminal => Terminals[3];
        /// <summary>
        /// Gets the "use cached delim/oper data? (F)" terminal from the terminal list.
        /// </summary>
        public Terminal UseCacheTerminal => Terminals[4];
        /// <summary>
        /// Gets the "allow empty tokens? (F)" terminal from the terminal list.
        /// </summary>
        public Terminal AllowEmptyTokensTerminal => Terminals[5];
        /// <summary>
        /// Gets the "delimiters (\\s,\\t,\\r,\\n)" terminal from the terminal list.
        /// </summary>
        public Terminal DelimitersTerminal => Terminals[6];
        /// <summary>
        /// Gets the "operators (none)" terminal from the terminal list.
        /// </summary>
        public Terminal OperatorsTerminal => Terminals[7];
        /// <summary>
        /// Gets the "offset" terminal from the terminal list.
        /// </summary>
        public Terminal OffsetInTerminal => Terminals[8];
        /// <summary>
        /// Gets the "input string" terminal from the terminal list.
        /// </summary>
        public Terminal StringInTerminal => Terminals[9];

        public override int ResourceId => 8101;

        public Terminal InputStringTerminal => Terminals[9];
    }
}
