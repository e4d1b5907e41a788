using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VIAnalysis;

namespace NationalInstruments.VI.SourceModel
{
    //**************************************************************************
    /// <summary>
    /// Class for the ScanFromString primitive.
    /// </summary>
    //**************************************************************************
    public class ScanFromString : VerticalGrowNode, IViewVerticalGrowNode
    {
        const int FixedInputTerminalCount = 4;
        const int FixedOutputTerminalCount = 3;
        const string ElementName = "ScanFromString";
        private static readonly string InputStringTerminalIdentifier = LocalizationHelpers.NotLocalized("inputString");
        private static readonly string FormatStringTerminalIdentifier = LocalizationHelpers.NotLocalized("formatString");
        private static readonly string InitialScanLocationTerminalIdentifier = LocalizationHelpers.NotLocalized("startLoc");
        private static readonly string ErrorInTerminalIdentifier = LocalizationHelpers.NotLocalized("errIn");
        private static readonly string RemainingStringTerminalIdentifier = LocalizationHelpers.NotLocalized("outString");
        private static readonly string OffsetPastScanTerminalIdentifier = LocalizationHelpers.NotLocalized("offsetPastScan");
        private static readonly string ErrorOutTerminalIdentifier = LocalizationHelpers.NotLocalized("errOut");
        private static readonly string DefaultTerminalDesc = LocalizationHelpers.NotLocalized("default (0 dbl)");
        private static readonly string OutputTerminalDesc = LocalizationHelpers.NotLocalized("output");

        /// <summary>Vertical chunk count property symbol</summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol =
            ExposeVerticalChunkCountProperty<ScanFromString>(1);

        /// <summary>NodeTerminals property symbol</summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeReadOnlyVariableNodeTerminalsProperty<ScanFromString>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        //**********************************************************************
        /// <summary>
        /// Gets the name of the element.
        /// </summary>
        //**********************************************************************
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrument.Namespace); }
        }

        //**********************************************************************
        /// <summary>
        /// Builds an instance of a ScanFromString
        /// </summary>
        /// <param name="elementCreateInfo">Information for creating a model element</param>
        /// <returns>An instance of ScanFromString</returns>
        //**********************************************************************
        [XmlParserFactoryMethod(ElementName, VirtualInstrument.Namespace)]
        public static ScanFromString Create(IElementCreateInfo elementCreateInfo)
        {
            ScanFromString scanFromStringNode = new ScanFromString();
            scanFromStringNode.Init(elementCreateInfo);
            return scanFromStringNode;
        }

        //**********************************************************************
        /// <summary>
        /// Constructor
        /// </summary>
        //**********************************************************************
        protected ScanFromString()
        {
            Width = 40;
            // Creation order fixes the NodeTerminals indices that the terminal properties and
            // EnsureView read by position: format string 0, input string 1, start location 2,
            // error in 3, remaining string 4, offset past scan 5, error out 6. Reordering these
            // calls silently rebinds every one of them. The identifier constants are not in index
            // order.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.String, FormatStringTerminalIdentifier, TerminalHotspots.CreateTopTerminalHotspot()));
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.String, InputStringTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(0)));
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.UInt32, InitialScanLocationTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(2)));
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, ErrorInTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(3)));
            // Output hotspots are placed from Width, so Width must be set before these lines run.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.String, RemainingStringTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(Width)));
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.UInt32, OffsetPastScanTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(Width, 2)));
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, ErrorOutTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(Width, 3)));

            InputStringTerminal.Usage = TerminalUsage.Required;
            FormatStringTerminal.Usage = TerminalUsage.Recommended;
            InitialScanLocationTerminal.Usage = TerminalUsage.Recommended;
            ErrorInTerminal.Usage = TerminalUsage.Recommended;

            // The node starts with one row, which matches MinimumVerticalChunkCount. The height is
            // then recomputed from that count.
            SetVerticalChunkCount(1, GrowNodeResizeDirection.Auto);
            this.RecalculateNodeHeight();
        }

        /// <summary> Input String Terminal </summary>
        public Terminal InputStringTerminal
        {
            // This is position 1 because the format string terminal was added first.
            get { return NodeTerminals.ElementAt(1); }
        }

        /// <summary> Format String Terminal </summary>
        public Terminal FormatStringTerminal
        {
            get { return NodeTerminals.ElementAt(0); }
        }

        /// <summary> Initial Scan Location Terminal </summary>
        public Terminal InitialScanLocationTerminal
        {
            get { return NodeTerminals.ElementAt(2); }
        }

        /// <summary> Error In Terminal</summary>
        public Terminal ErrorInTerminal
        {
            get { return NodeTerminals.ElementAt(3); }
        }

        /// <summary> Remaining String Terminal</summary>
        public Terminal RemainingStringTerminal
        {
            get { return NodeTerminals.ElementAt(4); }
        }

        /// <summary> Offset Past Scan Terminal</summary>
        public Terminal OffsetPastScanTerminal
        {
            get { return NodeTerminals.ElementAt(5); }
        }

        /// <summary> Error Out Terminal</summary>
        public Terminal ErrorOutTerminal
        {
            get { return NodeTerminals.ElementAt(6); }
        }

        /// <summary>
        /// Gets the terminals corresponding to LV element
        /// </summary>
        public IEnumerable<Terminal> ElementDefaultTerminals
        {
            // Chunk inputs follow the four fixed inputs, and chunk outputs follow the three fixed
            // outputs. These counts must match the constructor.
            get { return InputTerminals.Skip(FixedInputTerminalCount); }
        }

        /// <summary>
        /// Gets the terminals corresponding to LV element
        /// </summary>
        public IEnumerable<Terminal> ElementOutputTerminals
        {
            get { return OutputTerminals.Skip(FixedOutputTerminalCount); }
        }

        //**********************************************************************
        //    Implementation of IViewVerticalGrowNode
        //**********************************************************************
        #region IViewVerticalGrowNode Members

        public string GetDefaultTerminalIdentifier(int chunkNumber)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunkNumber, 0);
        }

        public string GetOutputTerminalIdentifier(int chunkNumber)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunkNumber, 1);
        }

        /// <summary>
        /// Create the description for a given terminal.
        /// </summary>
        /// <param name="terminal">one of the terminals owned by this node</param>
        /// <returns>IDocumentation object with documentation for the terminal and the Node</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Every lookup below compares against fixed terminals of this node and computes
            // positions inside this node's Components, so a terminal from another node is rejected
            // before any of that runs.
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }
            string terminalDesc;

            // Fixed terminals first
            if (terminal == InputStringTerminal)
            {
                terminalDesc = "input string";
            }
            else if (terminal == FormatStringTerminal)
            {
                terminalDesc = "format string";
            }
            else if (terminal == InitialScanLocationTerminal)
            {
                terminalDesc = "initial scan location";
            }
            else if (terminal == ErrorInTerminal)
            {
                terminalDesc = "error in";
            }
            else if (terminal == RemainingStringTerminal)
            {
                terminalDesc = "remaining string";
            }
            else if (terminal == OffsetPastScanTerminal)
            {
                terminalDesc = "offset past scan";
            }
            else if (terminal == ErrorOutTerminal)
            {
                terminalDesc = "error out";
            }
            else
            {
                // Otherwise the terminal is part of a vertical chunk
                int terminalIndex = Components.IndexOf(terminal) - FixedTerminalCount;
                return ArrayDocumentationHelpers.CommonLookupFromResourceName(this,
                    terminal.Direction == Direction.Input ? "default value {0}" : "output {0}",
                    1 + terminalIndex / 2);
            }

            // Fixed terminals are not numbered, so -1 is passed in place of a chunk number.
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, terminalDesc, -1);
        }

        //**********************************************************************
        /// <summary>
        /// Helper routine used by TerminalSpecificKind(...) sub-methods
        /// to get terminal-specific help key given this node & terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>A help verb string</returns>
        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Fixed terminals first
            string helpVerb;
            if (terminal == InputStringTerminal)
            {
                helpVerb = "input string";
            }
            else if (terminal == FormatStringTerminal)
            {
                helpVerb = "format string";
            }
            else if (terminal == InitialScanLocationTerminal)
            {
                helpVerb = "initial scan location";
            }
            else if (terminal == ErrorInTerminal)
            {
                helpVerb = "error in";
            }
            else if (terminal == RemainingStringTerminal)
            {
                helpVerb = "remaining string";
            }
            else if (terminal == OffsetPastScanTerminal)
            {
                helpVerb = "offset past scan";
            }
            else if (terminal == ErrorOutTerminal)
            {
                helpVerb = "error out";
            }
            else
            {
                // Otherwise the terminal is part of a vertical chunk
                helpVerb = terminal.Direction == Direction.Input ? "default value" : "output";
            }
            // The leading dot separates the key from SpecificKind when TerminalSpecificKind joins
            // them.
            return "." + helpVerb;
        }

        //**********************************************************************
        /// <summary>
        /// Get a terminal kind that is specific to the given terminal of this
        /// node.
        /// </summary>
        /// <param name="terminal">The terminal to get the kind for.</param>
        /// <returns>A kind string.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Every row shares the same help key regardless of its chunk, because
            // TerminalHelpIdentifier drops the chunk number.
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        //**********************************************************************
        /// <summary>
        /// Creates a view from the model.
        /// </summary>
        /// <param name="hints">A set of hints suggesting which parts of the
        /// view would be the most useful to create</param>
        /// <remarks>Note that any hints are merely advisory and may be ignored.</remarks>
        //**********************************************************************
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                // The decorated layout repeats the constructor's placement so that switching back
                // from the list view restores the icon positions.
                if (Template == ViewElementTemplate.Decorated)
                {
                    Width = 40;
                    // In the list view, indices 1, 2 and 3 go to list rows 3, 1 and 2, so the
                    // input string sits below start location and error in. This differs from the
                    // icon order.
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateTopTerminalHotspot();
                    NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(0);
                    NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(2);
                    NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(3);
                    NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(Width);
                    NodeTerminals.ElementAt(5).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(Width, 2);
                    NodeTerminals.ElementAt(6).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(Width, 3);
                }
                else
                {
                    // Width is set first because the list view output hotspots are placed from it.
                    Width = 150;
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight);
                    NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 3);
                    NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 1);
                    NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 2);
                    NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight);
                    NodeTerminals.ElementAt(5).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 1);
                    NodeTerminals.ElementAt(6).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 2);
                }

                // Height comes from the arranged terminals plus the footer margin. The footer
                // margin is zero for the decorated template.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Relaxed) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                // Only a bounds change, with no template change, re-lays out the list view
                // outputs. The fixed hotspots are kept.
                ArrangeListViewOutputs();
            }
        }

        //**********************************************************************
        /// <summary>
        /// AcceptVisitor method for IElementVisitor to visit this element.
        /// </summary>
        /// <param name="visitor">IElementVisitor visitor, the visitor</param>
        //**********************************************************************
        public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                // The base visit runs before or after VisitScanFromString depending on the
                // visitor's BaseCalling setting. With any other setting, the base is not called
                // for this kind of visitor.
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisit)
                {
                    base.AcceptVisitor(visitor);
                }
                viVisitor.VisitScanFromString(this);
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisit)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that are not VI visitors get only the base behaviour.
                base.AcceptVisitor(visitor);
            }
        }

        //**********************************************************************
        //    Implementation of IVerticalGrowNode
        //**********************************************************************
        #region IVerticalGrowNode Members

        //**********************************************************************
        /// <summary>
        /// Retrieve the Top Margin of a vertical grow node from the top of the node.
        /// </summary>
        //**********************************************************************
        public float TopMargin => (Template == ViewElementTemplate.Decorated) ? (4 * TerminalHeight) : (ListViewHeaderHeight + (4 * TerminalHeight));

        //**********************************************************************
        /// <summary>
        /// Retrieve the Bottom Margin of a vertical grow node from the bottom of the node.
        /// </summary>
        //**********************************************************************
        public float BottomMargin => (Template == ViewElementTemplate.Decorated) ? 0 : ListViewFooterHeight;

        //**********************************************************************
        /// <summary>
        /// Retrieves the height of a vertical chunk at the given index.
        /// </summary>
        /// <param name="chunkIndex">Index of a vertical chunk</param>
        /// <returns>Height of the chunk</returns>
        //**********************************************************************
        public float GetVerticalChunkHeight(int chunkIndex) => TerminalHeight;

        //**********************************************************************
        /// <summary>
        /// Fetches y-offset for the given vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">Index of the vertical chunk</param>
        /// <returns>Y-offset from the top in pixels</returns>
        //**********************************************************************
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // TopMargin reserves four terminal rows for the fixed inputs on the left, plus the
            // header in the list view. The decorated rows therefore start at 4 × 10 = 40. Each
            // later chunk is shifted by one fixed chunk height.
            return TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
        }

        //**********************************************************************
        /// <summary>
        /// Retrieves the height of a node for the given vertical chunk count.
        /// This method is used to validate the result of a resize operation.
        /// </summary>
        /// <param name="chunkCount">Count of vertical chunks</param>
        /// <returns>Height if this count of vertical chunks results
        /// in a vertical grow node</returns>
        //**********************************************************************
        public float NodeHeightForVerticalChunkCount(int chunkCount) =>
            TopMargin
            + (chunkCount * this.GetFixedSizeVerticalChunkHeight())
            + BottomMargin;
        #endregion // IVerticalGrowNode

        /// <summary>terminal height</summary>
        public float TerminalHeight => (Template == ViewElementTemplate.Decorated) ? 10 : 15;

        /// <summary>offset from the terminal bounds x-axis to terminal hotspot</summary>
        public float TerminalHotspotVerticalOffset => TerminalHotspots.HotspotVerticalOffsetForTerminalSize();

        //**********************************************************************
        /// <summary>
        /// Creates the vertical chunk terminals.
        /// </summary>
        /// <param name="chunkIndex">Index of the vertical chunk corresponding to the
        /// terminal</param>
        //**********************************************************************
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Each chunk adds exactly two terminals, an input then an output, to match
            // GetNumberOfTerminalsInVerticalChunk and the index/2 numbering in
            // CreateDocumentationForTerminal.
            IList<WireableTerminal> terminals = new List<WireableTerminal>();

            // New row terminals are typed Double, as the "default (0 dbl)" description states.
            // Their hotspots are repositioned later by the grow layout.
            NodeTerminal defaultTerminal = new NodeTerminal(
                Direction.Input, PFTypes.Double, DefaultTerminalDesc, TerminalHotspots.CreateInputTerminalHotspot());
            // The output hotspot uses the current Width, so a row added while the list view is
            // active is placed at that view's width.
            NodeTerminal outputTerminal = new NodeTerminal(
                Direction.Output, PFTypes.Double, OutputTerminalDesc, TerminalHotspots.CreateOutputTerminalHotspot(Width));

            terminals.Add(defaultTerminal);
            terminals.Add(outputTerminal);

            return terminals;
        }

        /// <summary>
        /// Gets a count of fixed terminals.
        /// </summary>
        public override int FixedTerminalCount => FixedInputTerminalCount + FixedOutputTerminalCount;

        /// <summary>
        /// Gets a minimum vertical chunk count.
        /// </summary>
        public override int MinimumVerticalChunkCount => 1;
        #endregion

        /// <summary>
        /// Determines number of terminals created in a vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">The chunk index.</param>
        /// <returns>The number of terminals in that chunk.</returns>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // This must stay equal to the number of terminals added in
            // CreateTerminalsForVerticalChunk, which is two.
            return 2;
        }
    }
}
