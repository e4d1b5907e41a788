#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Restricted;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Node to perform a regular expression matching operation on an input string.
    /// </summary>
    public class MatchRegularExpression : VerticalGrowNode, IDfirBuilderNodeProvider
    {
        private const string StringInTerminalIdentifier = "inputString";

        private const string RegularExpressionTerminalIdentifier = "regExpression";

        private const string OffsetInTerminalIdentifier = "offset";

        private const string ErrorInTerminalIdentifier = "errorIn";

        private const string UseMultilineMatchTerminalIdentifier = "multiline?";

        private const string IgnoreCaseTerminalIdentifier = "ignoreCase";

        private const string BeforeMatchTerminalIdentifier = "beforeMatch";

        private const string AfterMatchTerminalIdentifier = "afterMatch";

        private const string WholeMatchTerminalIdentifier = "wholeMatch";

        private const string OffsetOutTerminalIdentifier = "offsetPastMatch";

        private const string ErrorOutTerminalIdentifier = "errorOut";

        private const string SubmatchTerminalIdentifier = "submatch";

        private const string InputStringTerminalHelpId = "input string";

        private const string RegularExpressionTerminalHelpId = "regular expression";

        private const string ErrorInTerminalHelpId = "error in";

        private const string IgnoreCaseTerminalHelpId = "ignore case";

        private const string BeforeMatchTerminalHelpId = "before match";

        private const string AfterMatchTerminalHelpId = "after match";

        private const string WholeMatchTerminalHelpId = "whole match";

        private const string OffsetPastMatchTerminalHelpId = "offset past match";

        private const string ErrorOutTerminalHelpId = "error out";

        /// <summary>
        /// Describes the VerticalChunkCount property.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<MatchRegularExpression>(1);

        private const int FixedOutputTerminalCount = 5;

        /// <summary>
        /// The number of fixed node terminals which are not optional.
        /// </summary>
        private const int FixedCgOutputTerminalCount = 5;

        /// <summary>
        /// Describes the NodeTerminals property
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<MatchRegularExpression>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        private readonly Dictionary<NationalInstruments.SourceModel.Terminal, string> _helpIds;

        /// <inheritdoc/>
        public override System.Xml.Linq.XName XmlElementName
        {
            get
            {
                return System.Xml.Linq.XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        private const string ElementName = "MatchRegularExpression";

        /// <summary>
        /// Creates a new instance of this node.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        /// <returns>The node that was created.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static MatchRegularExpression Create(IElementCreateInfo elementCreateInfo)
        {
            MatchRegularExpression newNode = new MatchRegularExpression();
            // This factory is what the XML parser calls for the element name below. The instance
            // is initialized from the create info after construction.
            newNode.Initialize(elementCreateInfo);
            return newNode;
        }

        /// <summary>
        /// Called when a new instance of this class is created by the C# "new" keyword.  This method is overridden in derived
        /// classes to initially populate the instance with components, terminals, or other related aspects of the node instance.
        /// </summary>
        protected MatchRegularExpression()
        {
            // Width must be set before the outputs are added, because each output hotspot is
            // placed using Width.
            Width = 40.0f;

            // Input terminals
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.String, StringInTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.DataNodeRegularSize)));
            // Input rows here are 0, 1, 3 and 4, so row 2 is left empty on the left edge. The two
            // Boolean inputs go on the top edge instead.
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.String, RegularExpressionTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.DataNodeRegularSize, 1)));
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.Int32, OffsetInTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.DataNodeRegularSize, 3)));
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.Error, ErrorInTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.DataNodeRegularSize, 4)));
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.Boolean, IgnoreCaseTerminalIdentifier, TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.DataNodeRegularSize, 1)));
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.Boolean, UseMultilineMatchTerminalIdentifier, TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.DataNodeRegularSize, 2)));

            // Output terminals
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.String, BeforeMatchTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DataNodeRegularSize, Width, 0)));
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.String, WholeMatchTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DataNodeRegularSize, Width, 1)));
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.String, AfterMatchTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DataNodeRegularSize, Width, 2)));
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.Int32, OffsetOutTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DataNodeRegularSize, Width, 3)));
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.Error, ErrorOutTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DataNodeRegularSize, Width, 4)));

            // Create the help lookup dictionary
            _helpIds = new Dictionary<Terminal, string>();
            // These lookups go through the index-based accessors, so the dictionary can only be
            // filled after all eleven terminals exist. The offset-in and multiline terminals have
            // no entry, so TerminalSpecificKind hands them to the base class.
            _helpIds.Add(StringInTerminal, InputStringTerminalHelpId);
            _helpIds.Add(RegularExpressionTerminal, RegularExpressionTerminalHelpId);
            _helpIds.Add(ErrorInTerminal, ErrorInTerminalHelpId);
            _helpIds.Add(IgnoreCaseTerminal, IgnoreCaseTerminalHelpId);
            _helpIds.Add(BeforeStringTerminal, BeforeMatchTerminalHelpId);
            _helpIds.Add(AfterStringTerminal, AfterMatchTerminalHelpId);
            _helpIds.Add(MatchStringTerminal, WholeMatchTerminalHelpId);
            _helpIds.Add(OffsetOutTerminal, OffsetPastMatchTerminalHelpId);
            _helpIds.Add(ErrorOutTerminal, ErrorOutTerminalHelpId);
            
            // Mark the Input Terminals as Required
            StringInTerminal.Usage = TerminalUsage.Required;
            // Only the string and the regular expression must be wired. Offset and error in are
            // left unassigned.
            RegularExpressionTerminal.Usage = TerminalUsage.Required;
            OffsetInTerminal.Usage = TerminalUsage.Unassigned;
            ErrorInTerminal.Usage = TerminalUsage.Unassigned;
            
            // Initialize this node as a vertical grow node:
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.None);
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// The node terminal for the String In port.
        /// </summary>
        public NodeTerminal StringInTerminal
        {
            get
            {
                // All the terminal accessors index NodeTerminals by position, so they depend on
                // the order of AddComponent calls in the constructor. Inputs are 0–5, fixed
                // outputs are 6–10, and submatches come after 10.
                return NodeTerminals.ElementAt(0);
            }
        }

        /// <summary>
        /// The node terminal for the Regular Expression In port.
        /// </summary>
        public NodeTerminal RegularExpressionTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(1);
            }
        }

        /// <summary>
        /// The node terminal for the Offset In port.
        /// </summary>
        public NodeTerminal OffsetInTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(2);
            }
        }

        /// <summary>
        /// The node terminal for the Error In port
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(3);
            }
        }

        /// <summary>
        /// The node terminal for the Ignore Case In port.
        /// </summary>
        public NodeTerminal IgnoreCaseTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(4);
            }
        }

        /// <summary>
        /// The node terminal for the Use Multiline? port.
        /// </summary>
        public NodeTerminal UseMultilineMatchTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(5);
            }
        }

        /// <summary>
        /// The node terminal for the Before Match port.
        /// </summary>
        public NodeTerminal BeforeStringTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(6);
            }
        }

        /// <summary>
        /// The node terminal for the After Match port.
        /// </summary>
        public NodeTerminal AfterStringTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(8);
            }
        }

        /// <summary>
        /// The node terminal for the Match port.
        /// </summary>
        public NodeTerminal MatchStringTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(7);
            }
        }

        /// <summary>
        /// The node terminal for the Offset out port.
        /// </summary>
        public NodeTerminal OffsetOutTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(9);
            }
        }

        /// <summary>
        /// The node terminal for the Error Out.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(10);
            }
        }

        /// <summary>
        /// The number of node terminals in the fixed portion of the node.
        /// </summary>
        public int FixedCGOptTerminalCount
        {
            get
            {
                // This returns the same value of 5 used to skip the fixed outputs in
                // ValueOutTerminals.
                return FixedCgOutputTerminalCount;
            }
        }

        /// <summary>
        /// Gets the node terminals for the submatch output ports.
        /// </summary>
        public IEnumerable<NodeTerminal> ValueOutTerminals
        {
            get
            {
                // This skips the five fixed outputs (before, whole, after, offset, error), so only
                // the submatch outputs remain.
                return OutputTerminals.Skip(FixedOutputTerminalCount).Cast<NodeTerminal>();
            }
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Documentation is only built for this node's own terminals; a terminal owned by
            // another node throws rather than being looked up.
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            string helpId;
            int optIndex = -1;

            if (terminal == StringInTerminal)
            {
                helpId = InputStringTerminalHelpId;
            }
            else if (terminal == RegularExpressionTerminal)
            {
                helpId = RegularExpressionTerminalHelpId;
            }
            else if (terminal == OffsetInTerminal)
            {
                helpId = OffsetInTerminalIdentifier;
            }
            else if (terminal == ErrorInTerminal)
            {
                helpId = ErrorInTerminalHelpId;
            }
            else if (terminal == UseMultilineMatchTerminal)
            {
                helpId = "multiline";
            }
            else if (terminal == IgnoreCaseTerminal)
            {
                helpId = IgnoreCaseTerminalHelpId;
            }
            else if (terminal == BeforeStringTerminal)
            {
                helpId = BeforeMatchTerminalHelpId;
            }
            else if (terminal == MatchStringTerminal)
            {
                helpId = WholeMatchTerminalHelpId;
            }
            else if (terminal == AfterStringTerminal)
            {
                helpId = AfterMatchTerminalHelpId;
            }
            else if (terminal == OffsetOutTerminal)
            {
                helpId = OffsetPastMatchTerminalHelpId;
            }
            else if (terminal == ErrorOutTerminal)
            {
                helpId = ErrorOutTerminalHelpId;
            }
            else
            {
                // Anything not matched above is a submatch terminal. Submatches follow the 11
                // fixed terminals, so the first one sits at component index 11 and gets number 1
                // (11 - 11 + 1), filling the "{0}" in its help id.
                int optionalIndex = Components.IndexOf(terminal) - FixedTerminalCount;
                optIndex = optionalIndex + 1;
                helpId = "submatch {0}";
            }

            // optIndex stays -1 for every fixed terminal and only carries a number for submatches.
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, helpId, optIndex);
        }

        /// <summary>
        /// Called to ensure that the node's view is correctly initialized.
        /// </summary>
        /// <param name="hints">Hints describing the reason for the view being ensured.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // Switching templates changes Width, and output hotspots depend on Width. So
                    // every fixed terminal's hotspot is rebuilt here rather than only the changed
                    // ones.
                    Width = 40.0f;
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.DataNodeRegularSize);
                    NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.DataNodeRegularSize, 1);
                    NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.DataNodeRegularSize, 3);
                    NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.DataNodeRegularSize, 4);
                    NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.DataNodeRegularSize, 1);
                    NodeTerminals.ElementAt(5).Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.DataNodeRegularSize, 2);
                    NodeTerminals.ElementAt(6).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DataNodeRegularSize, Width, 0);
                    NodeTerminals.ElementAt(7).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DataNodeRegularSize, Width, 1);
                    NodeTerminals.ElementAt(8).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DataNodeRegularSize, Width, 2);
                    NodeTerminals.ElementAt(9).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DataNodeRegularSize, Width, 3);
                    NodeTerminals.ElementAt(10).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DataNodeRegularSize, Width, 4);

                }
                else
                {
                    // In list view the inputs use rows 0, 1, 3, 4, 5 and 6, keeping the same gap
                    // at row 2 as the icon layout.
                    Width = 150.0f;
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
                    NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 1);
                    NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 3);
                    NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 4);
                    NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 5);
                    NodeTerminals.ElementAt(5).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 6);
                    NodeTerminals.ElementAt(6).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 0);
                    NodeTerminals.ElementAt(7).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width,ListViewHeaderHeight, 1);
                    NodeTerminals.ElementAt(8).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 2);
                    NodeTerminals.ElementAt(9).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 3);
                    NodeTerminals.ElementAt(10).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 4);
                }
                // Height is computed only after every hotspot has been reassigned, since
                // ArrangeTerminals works from those positions. In list view the footer is added
                // through BottomMargin.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Top) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                // Arrange the output side of view so it is consistent with the size. 
                ArrangeListViewOutputs();
            }
        }

        /// <inheritdoc/>
        public override int FixedTerminalCount
        {
            get
            {
                // This is 6 inputs plus 5 fixed outputs. Submatch terminals are counted from this
                // index.
                return 11;
            }
        }

        /// <summary>
        /// Gets the number of terminals in the vertical chunk at specified index.
        /// </summary>
        /// <param name="chunkIndex">0-based index of the vertical chunk.</param>
        /// <returns>The number of vertical terminals in a specific chunk.</returns>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // Each vertical chunk holds exactly one submatch output.
            return 1;
        }

        /// <summary>
        /// Create a list of terminals for the vertical chunk at the specified index.
        /// </summary>
        /// <param name="chunkIndex">0-based index of the collection.</param>
        /// <returns>Ordered terminals in the chunk.</returns>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // chunkIndex is not used. Every chunk gets the same single String output at relative
            // row 0, and the grow node places it through OffsetForVerticalChunk.
            return new List<WireableTerminal>
                {
                    new NodeTerminal(Direction.Output, SolvaNia.String, SubmatchTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DataNodeRegularSize, Width, 0))
                };
        }

        /// <summary>
        /// Returns the minimum number of vertical chunks that the user can set.
        /// </summary>
        public override int MinimumVerticalChunkCount
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns the size of the area in the node above the vertical chunks
        /// </summary>
        public override float TopMargin
        {
             get
             {
                 // This reserves room for six terminal rows above the submatches. For example, the
                 // icon view gives 10 * 6 = 60, and the list view gives 30 + 15 * 6 = 120.
                 return (Template != ViewElementTemplate.ListView) ?  (TerminalHeight * 6) : 30 + (TerminalHeight * 6);
             }
        }

        /// <summary>
        /// Returns the size of the area below vertical chunks that is taken up by additional node furniture
        /// </summary>
        public override float BottomMargin
        {
             get
             {
                 return (Template != ViewElementTemplate.ListView) ? 0 : ListViewFooterHeight;
             }
        }

        /// <summary>
        /// Get the height of a single vertical chunk element
        /// </summary>
        public override float GetVerticalChunkHeight(int chunkIndex)
        {             
            return TerminalHeight;
        }

        /// <summary>
        /// Returns the offset from the top of the node of the specified vertical chunk index.
        /// </summary>
        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            // For example, in icon view with the fixed chunk height, chunk 2 starts at 60 + 2 *
            // chunkHeight.
            return TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
        }

        /// <inheritdoc />
        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // This is the same top margin plus one chunk height per submatch, plus the list-view
            // footer. The icon view adds no bottom margin.
            return TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + BottomMargin;
        }

        /// <summary>
        /// Gets the terminal height.
        /// </summary>
        public override float TerminalHeight
        {
            get
            {
                // List view rows are taller (15) than icon rows (10). TopMargin and chunk height
                // both scale with this.
                return Template == ViewElementTemplate.ListView ? 15 : 10;
            }
        }

        /// <inheritdoc/>
        public override float TerminalHotspotVerticalOffset
        {
            get { return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.DataNodeRegularSize); }
        }

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(
            PluginNodeTerminalInfo terminalInfo,
            NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Only the chunk count, which is the number of submatch outputs, is passed to the
            // dataflow node. The terminal info and helper are not used.
            return MatchRegularExpressionNode.Create(null, VerticalChunkCount);
        }
        
        private bool IsSubmatchTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            // A terminal not on this node gives -1 here, which is never greater than error out's
            // index, so it is not treated as a submatch.
            int terminalIndex = NodeTerminals.ToList<Terminal>().IndexOf(terminal);
            int submatchStartIndex = NodeTerminals.IndexOf(ErrorOutTerminal);
            // Every terminal after error out (index 10) is a submatch.
            return (terminalIndex > submatchStartIndex);
        }

        /// <summary>
        /// Returns the block diagram element specific kind of the terminal.
        /// </summary>
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            string helpId;
            // Fixed terminals with a help id take their kind from that id. Submatches share one
            // kind, and anything else falls through to the base class.
            if (_helpIds.TryGetValue(terminal, out helpId))
            {
                return this.SpecificKind + "." + helpId;
            }
            
            if (IsSubmatchTerminal(terminal))
            {
                return this.SpecificKind + ".submatch";
            }

            return base.TerminalSpecificKind(terminal);
        }
    }
}
#pragma warning restore 1591
