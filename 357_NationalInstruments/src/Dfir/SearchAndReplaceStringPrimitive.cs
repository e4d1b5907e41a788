using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Dfir node corresponding to SearchAndReplaceString
    /// </summary>
    public sealed class SearchAndReplaceStringPrimitive : Primitive, IHasRegularExpressionProperty
    {
        /// <summary>
        /// This flag is node state rather than a terminal, so it has to be copied and compared
        /// explicitly; the base class does not see it.
        /// </summary>
        private bool _isRegularExpression;
        
        /// <summary>
        /// Inputs and outputs are interleaved in this list, so terminal indices do not group by
        /// direction. The accessors rely on exactly this order, for example result string at 4 and
        /// error out at 11.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo      { Name = "input string", Direction = Direction.Input, Usage = TerminalUsage.Input, DataType = SolvaNia.String },
            new CommonPluginNodeTerminalInfo     { Name = "replace all? (F)", Direction = Direction.Input, Usage = TerminalUsage.OptionalInput, DataType = SolvaNia.Boolean },
            new CommonPluginNodeTerminalInfo      { Name = "ignore case? (F)", Direction = Direction.Input, Usage = TerminalUsage.OptionalInput, DataType = SolvaNia.Boolean },
            new CommonPluginNodeTerminalInfo      { Name = "multiline? (F)", Direction = Direction.Input, Usage = TerminalUsage.OptionalInput, DataType = SolvaNia.Boolean },
            new CommonPluginNodeTerminalInfo      { Name = "result string", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.String },
            new CommonPluginNodeTerminalInfo       { Name = "search string", Direction = Direction.Input, Usage = TerminalUsage.Input, DataType = SolvaNia.String },
            new CommonPluginNodeTerminalInfo { Name = "replace string (\"\")", Direction = Direction.Input, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.String },
            new CommonPluginNodeTerminalInfo       { Name = "number of replacements", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Int32 },
            new CommonPluginNodeTerminalInfo          { Name = "offset (0)", Direction = Direction.Input, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Int32 },
            new CommonPluginNodeTerminalInfo   { Name = "offset past replacement", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Int32 },
            new CommonPluginNodeTerminalInfo           { Name = "error in (no error)", Direction = Direction.Input, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Error },
            new CommonPluginNodeTerminalInfo          { Name = "error out", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Error }
        };

        private SearchAndReplaceStringPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
            // A new node starts in plain-text matching mode, and no change notification is raised
            // during construction.
            _isRegularExpression = false;
        }

        private SearchAndReplaceStringPrimitive(Diagram newParentDiagram, SearchAndReplaceStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Assigning through the property instead of the field raises a change notification
            // whenever the copied value differs from the current field value.
            IsRegularExpression = nodeToCopy.IsRegularExpression;
        }

        /// <inheritdoc />
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            // The base comparison is checked first, and the cast below relies on it having already
            // rejected nodes of another type.
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
                return false;

            // If the base check did not guarantee the same node type, this as-cast could yield
            // null and the next line would throw.
            var that = compareAgainst as SearchAndReplaceStringPrimitive;

            // Two nodes that differ only in regex mode are not interchangeable, since the same
            // terminal inputs would be interpreted differently.
            if (this.IsRegularExpression != that.IsRegularExpression)
                return false;
            
            return true;
        }
        
        public static SearchAndReplaceStringPrimitive Create(Diagram diagram)
        {
            // The only public way to create a node, which starts in non-regex mode.
            return new SearchAndReplaceStringPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitSearchAndReplaceStringPrimitive(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy carries the regex flag over through the copy constructor.
            return new SearchAndReplaceStringPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// These attributes sit before the doc comment, so the summary is not attached to the
        /// property as XML documentation.
        /// </summary>
        [LocalizedCategory("StringOperationsCategory")]
        [LocalizedDisplayName("RegularExpressionDisplayName")]
        [LocalizedDescription("RegularExpressionDescription")]
        /// <summary>
        /// Flag to determine if the Search/Replace string is a regular expression.
        /// </summary>
        public bool IsRegularExpression
        {
            get
            {
                return _isRegularExpression;
            }
            set
            {
                // Notification is raised only on an actual change, so setting the same value again
                // does nothing.
                if (_isRegularExpression != value)
                {
                    _isRegularExpression = value;
                    // The notified name "RegularExpression" differs from the property name, so
                    // listeners must match this exact string.
                    NotifyPropertyChange("RegularExpression");
                }
            }
        }

        /// <summary>
        /// Gets the "input string" terminal from the terminal list.
        /// </summary>
        public Terminal StringInTerminal => Terminals[0];
        /// <summary>
        /// Gets the "replace all? (F)" terminal from the terminal list.
        /// </summary>
        public Terminal ReplaceAllTerminal => Terminals[1];
        /// <summary>
        /// Gets the "ignore case? (F)" terminal from the terminal list.
        /// </summary>
        public Terminal IgnoreCaseTerminal => Terminals[2];
        /// <summary>
        /// Gets the "multiline? (F)" terminal from the terminal list.
        /// </summary>
        public Terminal UseMultilineMatchTerminal => Terminals[3];
        /// <summary>
        /// Gets the "result string" terminal from the terminal list.
        /// </summary>
        public Terminal StringOutTerminal => Terminals[4];
        /// <summary>
        /// Gets the "search string" terminal from the terminal list.
        /// </summary>
        public Terminal SearchStringTerminal => Terminals[5];
        /// <summary>
        /// Gets the "replace string (\"\")" terminal from the terminal list.
        /// </summary>
        public Terminal ReplacementStringTerminal => Terminals[6];
        /// <summary>
        /// Gets the "number of replacements" terminal from the terminal list.
        /// </summary>
        public Terminal NumberOfReplacementsTerminal => Terminals[7];
        /// <summary>
        /// Gets the "offset (0)" terminal from the terminal list.
        /// </summary>
        public Terminal OffsetInTerminal => Terminals[8];
        /// <summary>
        /// Gets the "offset past replacement" terminal from the terminal list.
        /// </summary>
        public Terminal OffsetOutTerminal => Terminals[9];
        /// <summary>
        /// Gets the "error in (no error)" terminal from the terminal list.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[10];
        /// <summary>
        /// Gets the "error out" terminal from the terminal list.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[11];

        public override int ResourceId => 3914;

        public Terminal InputStringTerminal => Terminals[0];
        public Terminal IsMultilineTerminal => Terminals[3];
        public Terminal IsReplaceAllTerminal => Terminals[1];
        public Terminal ResultStringTerminal => Terminals[4];
    }
}
