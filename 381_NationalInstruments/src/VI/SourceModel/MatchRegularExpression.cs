using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.CompilerSerialization;
using NationalInstruments.Restricted.Compiler;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Element that represents a Match Regular Expression node
	/// </summary>
    public class MatchRegularExpression : VerticalGrowNode, IViewVerticalGrowNode, IDfirBuilderNodeProvider
    {
        private const string InputStringTeminalIdentifier = "inputString";
        private const string RegularExpressionterminalIdentifier = "regExpression";
        private const string OffsetTerminalIdentifier = "offset";
        private const string ErrorInTerminalIdentifier = "errorIn";
        private const string MultilineTerminalIdentifier = "multiline?";
        private const string IgnoreCaseTerminalIdentifier = "ignoreCase";
        private const string BeforeMatchTerminalIdentifier = "beforeMatch";
        private const string AfterMatchTerminalIdentifier = "afterMatch";
        private const string WholeMatchTerminalIdentifier = "wholeMatch";
        private const string OffsetPastMatchTerminalIdentifier = "offsetPastMatch";
        private const string ErrorOutTerminalIdentifier = "errorOut";
        private const string SubmatchTerminalIdentifier = "submatch";

        // help Ids
        private const string InputStringTerminalHelpId = "input string";
        private const string RegularExpressionTerminalHelpId = "regular expression";
        private const string ErrorInTerminalHelpId = "error in";
        private const string IgnoreCaseTerminalHelpId = "ignore case";
        private const string BeforeMatchTerminalHelpId = "before match";
        private const string AfterMatchTerminalHelpId = "after match";
        private const string WholeMatchTerminalHelpId = "whole match";
        private const string OffsetPastMatchTerminalHelpId = "offset past match";
        private const string ErrorOutTerminalHelpId = "error out";

        private const int FixedInputTerminalCount = 6;
        private const int FixedOutputTerminalCount = 5;
        private const int FixedCgOutputTerminalCount = 5;
        private readonly Dictionary<Terminal, string> _helpIds;

        private const string ElementName = "MatchRegularExpression";

		/// <summary>
		/// Elements can only be constructed by calling the Element.Create method.
		/// </summary>
		[XmlParserFactoryMethod("MatchRegularExpression", "http://www.ni.com/LabVIEW.VI")]
        public static MatchRegularExpression Create(IElementCreateInfo elementCreateInfo)
		{
			var element = new MatchRegularExpression();
			element.Init(elementCreateInfo);
			return element;
		}

        /// <summary>
        /// The name of the xml element used to persist this element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Constructs a MatchRegularExpression element.
        /// </summary>
        /// <remarks>
        /// This constructor is not intended for public use.  Construction of
        /// elements is done with NationalInstruments.SourceModel.Element.Create(Type, IElementCreateInfo)
        /// or NationalInstruments.SourceModel.Create.Element&lt;T&gt;(IElementCreateInfo).
        /// </remarks>
		protected MatchRegularExpression()
		{
            Width = 40;

            // The order of these AddComponent calls fixes the terminal indices the getters and
            // EnsureView use, so reordering them changes which terminal each property returns.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.String, InputStringTeminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.OneByOne, 0)));

            AddComponent(new NodeTerminal(Direction.Input, PFTypes.String, RegularExpressionterminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.OneByOne, 1)));

            // Left-side input hotspot slot 2 is skipped, so offset sits at slot 3 and error in at
            // slot 4.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Int32, OffsetTerminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.OneByOne, 3)));

            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, ErrorInTerminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.OneByOne, 4)));

            // Ignore case and multiline sit on the top edge, not the left side, in the compact
            // layout.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, IgnoreCaseTerminalIdentifier,
                TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.OneByOne, 1)));

            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, MultilineTerminalIdentifier,
                TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.OneByOne, 2)));

            AddComponent(new NodeTerminal(Direction.Output, PFTypes.String, BeforeMatchTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.OneByOne, Width, 0)));

            AddComponent(new NodeTerminal(Direction.Output, PFTypes.String, WholeMatchTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.OneByOne, Width, 1)));

            AddComponent(new NodeTerminal(Direction.Output, PFTypes.String, AfterMatchTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.OneByOne, Width, 2)));

            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Int32, OffsetPastMatchTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.OneByOne, Width, 3)));

            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, ErrorOutTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.OneByOne, Width, 4)));

            // Multiline and offset get no entry here, so TerminalSpecificKind sends them to the
            // base class rather than adding a help id suffix.
            _helpIds = new Dictionary<Terminal, string>();
            _helpIds.Add(InputStringTerminal, InputStringTerminalHelpId);
            _helpIds.Add(RegularExpressionTerminal, RegularExpressionTerminalHelpId);
            _helpIds.Add(ErrorInTerminal, ErrorInTerminalHelpId);
            _helpIds.Add(IgnoreCaseTerminal, IgnoreCaseTerminalHelpId);
            _helpIds.Add(BeforeMatchTerminal, BeforeMatchTerminalHelpId);
            _helpIds.Add(AfterMatchTerminal, AfterMatchTerminalHelpId);
            _helpIds.Add(WholeMatchTerminal, WholeMatchTerminalHelpId);
            _helpIds.Add(OffsetPastMatchTerminal, OffsetPastMatchTerminalHelpId);
            _helpIds.Add(ErrorOutTerminal, ErrorOutTerminalHelpId);

			// Input string and regular expression must be wired; offset and error in fall back to
			// defaults when left unwired. Ignore case and multiline keep whatever usage the
			// terminal has by default.
			InputStringTerminal.Usage = TerminalUsage.RequiresData;
            RegularExpressionTerminal.Usage = TerminalUsage.RequiresData;
            OffsetTerminal.Usage = TerminalUsage.HasDefault;
            ErrorInTerminal.Usage = TerminalUsage.HasDefault;

			// Initialize template with a single vertical chunk.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Down);
            this.RecalculateNodeHeight();
        }

        #region Terminals

        /// <summary>
        /// The input string terminal
        /// </summary>
        public Terminal InputStringTerminal
        {
            // Terminal order is fixed by the constructor: inputs 0-5 (string, regex, offset, error
            // in, ignore case, multiline), outputs 6-10 (before, whole, after, offset past, error
            // out), then one submatch per vertical chunk from 11 on. The index getters below
            // depend on that order.
            get { return NodeTerminals.ElementAt(0); }
        }

        /// <summary>
        /// The regex pattern terminal
        /// </summary>
        public Terminal RegularExpressionTerminal
        {
            get { return NodeTerminals.ElementAt(1); }
        }

        /// <summary>
        /// The offset position terminal
        /// </summary>
        public Terminal OffsetTerminal
        {
            get { return NodeTerminals.ElementAt(2); }
        }

        /// <summary>
        /// The error in terminal
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return NodeTerminals.ElementAt(3); }
        }

        /// <summary>
        /// The enable ignore case of if = not case sensitive terminal
        /// </summary>
        public Terminal IgnoreCaseTerminal
        {
            get { return NodeTerminals.ElementAt(4); }
        }

        /// <summary>
        /// The enable multi-line -> matches ^ and $ for each inner line terminal
        /// </summary>
        public Terminal MultilineTerminal
        {
            get { return NodeTerminals.ElementAt(5); }
        }

        /// <summary>
        /// The text before match terminal
        /// </summary>
        public Terminal BeforeMatchTerminal
        {
            get { return NodeTerminals.ElementAt(6); }
        }

        /// <summary>
        /// The text after match terminal
        /// </summary>
        public Terminal AfterMatchTerminal
        {
            // After match is index 8 and whole match is index 7, matching the constructor, which
            // adds whole match before after match.
            get { return NodeTerminals.ElementAt(8); }
        }

        /// <summary>
        /// The whole match terminal
        /// </summary>
        public Terminal WholeMatchTerminal
        {
            get { return NodeTerminals.ElementAt(7); }
        }

        /// <summary>
        /// The offset past the match terminal
        /// </summary>
        public Terminal OffsetPastMatchTerminal
        {
            get { return NodeTerminals.ElementAt(9); }
        }

        /// <summary>
        /// The error out terminal
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return NodeTerminals.ElementAt(10); }
        }

        /// <summary>
        /// Vertical chunk terminals start after these
        /// </summary>
        public int FixedCGOptTerminalCount
        {
            get { return FixedCgOutputTerminalCount; }
        }

        /// <summary>
        /// This returns the output terminals which are not part of the vertical chunks
        /// </summary>
        public IEnumerable<Terminal> ElementOutputTerminals
        {
            get
            {
                // Skips the five fixed outputs, so this yields only the submatch terminals added
                // by vertical chunks.
                return OutputTerminals.Skip(FixedCGOptTerminalCount);
            }
        }

        #endregion

        /// <summary>
        /// Creates the documentation for the provided terminal
        /// </summary>
        /// <param name="terminal">The terminal to get help for</param>
        /// <returns></returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Only terminals owned by this node can be documented, since the index arithmetic
            // below assumes the terminal is in this node's Components.
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            string helpident;
            // Stays -1 for fixed terminals; only submatch terminals pass a 1-based number to the
            // lookup.
            int i = -1;

            if (terminal == InputStringTerminal)
            {
                helpident = InputStringTerminalHelpId;
            }
            else if (terminal == RegularExpressionTerminal)
            {
                helpident = RegularExpressionTerminalHelpId;
            }
            else if (terminal == OffsetTerminal)
            {
                // Offset and multiline have no help id constant, so their identifier or a literal
                // is used as the resource name.
                helpident = OffsetTerminalIdentifier;
            }
            else if (terminal == ErrorInTerminal)
            {
                helpident = ErrorInTerminalHelpId;
            }
            else if (terminal == MultilineTerminal)
            {
                helpident = "multiline";
            }
            else if (terminal == IgnoreCaseTerminal)
            {
                helpident = IgnoreCaseTerminalHelpId;
            }
            else if (terminal == BeforeMatchTerminal)
            {
                helpident = BeforeMatchTerminalHelpId;
            }
            else if (terminal == WholeMatchTerminal)
            {
                helpident = WholeMatchTerminalHelpId;
            }
            else if (terminal == AfterMatchTerminal)
            {
                helpident = AfterMatchTerminalHelpId;
            }
            else if (terminal == OffsetPastMatchTerminal)
            {
                helpident = OffsetPastMatchTerminalHelpId;
            }
            else if (terminal == ErrorOutTerminal)
            {
                helpident = ErrorOutTerminalHelpId;
            }
            else
            {
                // Submatch terminals follow the 11 fixed terminals, so the first submatch at
                // component index 11 gives chunkIndex 0 and is shown as "submatch 1".
                int chunkIndex = ListHelper.IndexOf<Element>(Components, terminal) - FixedTerminalCount;
                i = 1 + chunkIndex;
                helpident = "submatch {0}";
            }

            // The format string "submatch {0}" is filled with i for submatch terminals.
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, helpident, i);
        }

        /// <summary>
        /// Ensures that Terminal locations are updated based
        /// on the current template.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds every fixed hotspot and the height; a bounds change only
            // rearranges the list view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Compact)
                {
                    Width = 40;
                    // These hotspot slots must match the ones used in the constructor, or
                    // switching back to compact would move terminals away from where they were
                    // created.
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.OneByOne, 0);
                    NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.OneByOne, 1);
                    NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.OneByOne, 3);
                    NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.OneByOne, 4);
                    NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.OneByOne, 1);
                    NodeTerminals.ElementAt(5).Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.OneByOne, 2);
                    NodeTerminals.ElementAt(6).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.OneByOne, Width, 0);
                    NodeTerminals.ElementAt(7).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.OneByOne, Width, 1);
                    NodeTerminals.ElementAt(8).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.OneByOne, Width, 2);
                    NodeTerminals.ElementAt(9).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.OneByOne, Width, 3);
                    NodeTerminals.ElementAt(10).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.OneByOne, Width, 4);
                }
                else
                {
                    Width = 150;
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
                    NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 1);
                    NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 3);
                    NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 4);
                    // In list view ignore case and multiline move from the top edge to left-side
                    // rows 5 and 6, below error in.
                    NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 5);
                    NodeTerminals.ElementAt(5).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 6);
                    NodeTerminals.ElementAt(6).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 0);
                    NodeTerminals.ElementAt(7).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 1);
                    NodeTerminals.ElementAt(8).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 2);
                    NodeTerminals.ElementAt(9).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 3);
                    NodeTerminals.ElementAt(10).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 4);
                }

                // Height comes from how the terminals are arranged, plus the footer in list view;
                // BottomMargin is 0 in other templates.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Center) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// The fixed number of terminals.  These will be at the start of the Terminals collection.
        /// </summary>
        public override int FixedTerminalCount
        {
            get
            {
                // 6 inputs plus 5 outputs gives 11 fixed terminals ahead of the submatch
                // terminals.
                return FixedInputTerminalCount + FixedOutputTerminalCount;
            }
        }

        /// <summary>
        /// Used to get the number of Terminals in the specified vertical chunk
        /// </summary>
        /// <param name="chunkIndex">The vertical chunk index</param>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // Each chunk holds exactly one submatch output, which the help numbering in
            // CreateDocumentationForTerminal relies on.
            return 1;
        }

        /// <summary>
        /// Used to create the Terminals in the specified vertical chunk.  In order to be available
        /// when the element is wired, the Terminal objects should be added to the Element.Components
        /// collection, but they don't have to be added in the same order as they appear in this
        /// NodeTerminal collection.
        /// </summary>
        /// <param name="chunkIndex">The vertical chunk index</param>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Every submatch terminal gets output slot 0 here; its final position is left to the
            // grow node layout.
            return new List<WireableTerminal>
            {
                new NodeTerminal(Direction.Output, PFTypes.String, SubmatchTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.OneByOne, Width, 0))
            };
        }

        /// <summary>
        /// Minimum number of vertical chunks
        /// </summary>
        public override int MinimumVerticalChunkCount
        {
            get { return 1; }
        }

		/// <summary>
		/// Gets the height of the top margin of the node.
		/// </summary>
		public float TopMargin
		{
            get
            {
                // The top margin spans the six fixed input rows, for example 6 × 10 = 60 in
                // compact; list view adds 30 for its header, giving 30 + 6 × 15 = 120.
                return Template != ViewElementTemplate.List
                    ? FixedInputTerminalCount * TerminalHeight
                    : 30f + FixedInputTerminalCount * TerminalHeight;
            }
		}

		/// <summary>
		/// Gets the height of the bottom margin of the node.
		/// </summary>
		public float BottomMargin
		{
			get
			{
                return Template != ViewElementTemplate.List
                    ? 0.0f
                    : ListViewFooterHeight;
			}
		}

		/// <summary>
		/// Gets the height of the vertical chunk with the specified index.
		/// </summary>
		/// <param name="chunkIndex"></param>
		public float GetVerticalChunkHeight(int chunkIndex)
		{
			return TerminalHeight;
		}

		/// <summary>
		/// Gets the distance from the top of the node to the top of the vertical chunk with the
		/// specified index.
		/// </summary>
		/// <param name="chunkIndex"></param>
		public float OffsetForVerticalChunk(int chunkIndex)
		{
			// Chunk n starts below the top margin, e.g. compact chunk 2 at 60 + 2 × chunk height.
			return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
		}

		/// <summary>
		/// Gets the height of the node with the specified number of vertical chunks.
		/// </summary>
		/// <param name="chunkCount"></param>
		public float NodeHeightForVerticalChunkCount(int chunkCount)
		{
			// Total height is margins plus one fixed-height row per chunk, e.g. compact with 3
			// chunks is 60 + 3 × chunk height + 0.
			return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
		}

        /// <summary>
        /// used from TerminalHotspots.ListViewTerminalHotspot, etc. Height of each terminal.
        /// </summary>
        public float TerminalHeight
        {
			// List view rows are taller (15) than compact rows (10); TopMargin and the chunk
			// height scale with this.
			get { return Template == ViewElementTemplate.List ? 15 : 10; }
        }

        /// <summary>
        /// Calculates the vertical offset from a terminal's hotspot to its anchor. This value
        /// should be added to the result of GetHotspotAt when moving or sizing a terminal.
        /// </summary>
        /// <returns></returns>
        public float TerminalHotspotVerticalOffset
        {
            get { return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.OneByOne); }
        }

        /// <summary>
        /// Property symbol that exposes the IVerticalChunkCountProvider interface.
        /// </summary>
		public static readonly PropertySymbol VerticalChunkCountPropertySymbol =
            VerticalGrowNode.ExposeVerticalChunkCountProperty<MatchRegularExpression>(1);

        /// <summary>
        /// Property symbol that exposes the INodeTerminalsProvider interface.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            Node.ExposeReadOnlyVariableNodeTerminalsProperty<MatchRegularExpression>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        /// <summary>
        /// Builds the node for code generation
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Dfir.Plugin.IPluginNodeDfirBuilderHelper helper)
        {
            // Only the chunk count is passed, so the code generation node sizes its submatch
            // outputs from VerticalChunkCount alone.
            return Dfir.MatchRegularExpressionNode.Create(null, VerticalChunkCount);
        }

        private bool IsSubmatchTerminal(Terminal terminal)
        {
            // Submatch terminals are any terminals that come after error out in NodeTerminals.
            var terminalIndex = ListHelper.IndexOf<Terminal>(NodeTerminals, terminal);
            var errorOutIndex = ListHelper.IndexOf<Terminal>(NodeTerminals, ErrorOutTerminal);
            return terminalIndex > errorOutIndex;
        }

        public override string TerminalSpecificKind(Terminal terminal)
        {
            string helpId;
            // Fixed terminals with a help id get a kind suffix from it; submatch terminals share a
            // single ".submatch" suffix whatever their index.
            if (_helpIds.TryGetValue(terminal, out helpId))
            {
                return SpecificKind + "." + helpId;
            }

            return IsSubmatchTerminal(terminal) ? SpecificKind + ".submatch" : base.TerminalSpecificKind(terminal);
        }
    }
}
