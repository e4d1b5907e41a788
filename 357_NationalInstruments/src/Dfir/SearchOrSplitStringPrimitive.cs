/*
 * Declares a sealed diagram node with three outputs (an Int32 offset and two strings) and three
 * inputs (an Int32 offset, a search string and a string). It also has one Boolean setting,
 * MatchSingleCharacter, that is stored on the node rather than on a terminal. The setting starts
 * false on a new node, is carried over when the node is copied and raises a change notification
 * when its value changes. It also takes part in functional equivalence, so nodes that pass the
 * base comparison but differ in the setting are not equivalent. Terminal properties index into the
 * order of the static table.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Dfir node corresponding to SearchOrSplitString
    /// </summary>
    public sealed class SearchOrSplitStringPrimitive : Primitive, IHasMatchSingleCharacterProperty
    {
        /// <summary>
        /// Backing field for MatchSingleCharacter. Only the new-node constructor writes it
        /// directly; the copy path goes through the property so that a change is announced.
        /// </summary>
        private bool _matchSingleCharacter;
        
        /// <summary>
        /// The order of these entries defines the Terminals indexes read below: the outputs take
        /// indexes 0 to 2 and the inputs take 3 to 5.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo    { Name = "offset of match", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Int32 },
            new CommonPluginNodeTerminalInfo       { Name = "match + rest of string", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.String },
            new CommonPluginNodeTerminalInfo       { Name = "substring before match", Direction = Direction.Output, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.String },
            new CommonPluginNodeTerminalInfo          { Name = "offset (0)", Direction = Direction.Input, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.Int32 },
            new CommonPluginNodeTerminalInfo { Name = "search string/char (-)", Direction = Direction.Input, Usage = TerminalUsage.OutputAndControl, DataType = SolvaNia.String },
            new CommonPluginNodeTerminalInfo              { Name = "string", Direction = Direction.Input, Usage = TerminalUsage.Input, DataType = SolvaNia.String }
        };

        private SearchOrSplitStringPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
            _matchSingleCharacter = false;
        }

        private SearchOrSplitStringPrimitive(Diagram newParentDiagram, SearchOrSplitStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // This goes through the setter, and the field starts out false, so a notification is
            // raised only when the source node's value is true.
            MatchSingleCharacter = nodeToCopy.MatchSingleCharacter;
        }

        /// <inheritdoc />
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
                return false;

            var that = compareAgainst as SearchOrSplitStringPrimitive;

            // Only nodes that pass the base comparison reach this check. A differing flag alone is
            // enough to make the two nodes non-equivalent.
            if (this.MatchSingleCharacter != that.MatchSingleCharacter)
                return false;
            
            return true;
        }
        
        public static SearchOrSplitStringPrimitive Create(Diagram diagram)
        {
            return new SearchOrSplitStringPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitSearchOrSplitStringPrimitive(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SearchOrSplitStringPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Resource keys for the property's localized category, display name and description.
        /// </summary>
        [LocalizedCategory("StringOperationsCategory")]
        [LocalizedDisplayName("MatchSingleCharacterDisplayName")]
        [LocalizedDescription("MatchSingleCharacterDescription")]
        /// <summary>
        /// Flag to determine if a single character is used as the search/split string argument.
        /// </summary>
        public bool MatchSingleCharacter
        {
            get
            {
                return _matchSingleCharacter;
            }
            set
            {
                // Skipping equal values means listeners are not notified when nothing changed; for
                // example, setting false on a new node does nothing.
                if (_matchSingleCharacter != value)
                {
                    _matchSingleCharacter = value;
                    NotifyPropertyChange("MatchSingleCharacter");
                }
            }
        }

        /// <summary>
        /// Gets the "offset of match" terminal from the terminal list.
        /// </summary>
        public Terminal OffsetOutTerminal => Terminals[0];
        /// <summary>
        /// Gets the "match + rest of string" terminal from the terminal list.
        /// </summary>
        public Terminal MatchStringTerminal => Terminals[1];
        /// <summary>
        /// Gets the "substring before match" terminal from the terminal list.
        /// </summary>
        public Terminal BeforeStringTerminal => Terminals[2];
        /// <summary>
        /// Gets the "offset (0)" terminal from the terminal list.
        /// </summary>
        public Terminal OffsetInTerminal => Terminals[3];
        /// <summary>
        /// Gets the "search string/char (-)" terminal from the terminal list.
        /// </summary>
        public Terminal SearchStringTerminal => Terminals[4];
        /// <summary>
        /// Gets the "string" terminal from the terminal list.
        /// </summary>
        public Terminal StringInTerminal => Terminals[5];

        /// <summary>
        /// Aliases of the properties above. OffsetOfMatchTerminal and OffsetOutTerminal both return
        /// Terminals[0], and the same holds for each other pair.
        /// </summary>
        public Terminal MatchPlusRestOfStringTerminal => Terminals[1];
        public Terminal OffsetOfMatchTerminal => Terminals[0];
        public Terminal OffsetTerminal => Terminals[3];
        public Terminal SearchStringOrCharTerminal => Terminals[4];
        public Terminal StringTerminal => Terminals[5];
        public Terminal SubstringBeforeMatchTerminal => Terminals[2];

        public override int ResourceId => 1538;
    }
}
