namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// Node that switches from one of its inputs to its output.
    /// </summary>
    public class Mux : VerticalGrowNode, IViewVerticalGrowNode, IDspNodeDfirGenerator
    {
        #region internal constants
        /// <summary>
        /// Used both as the XML element name and in the factory attribute, so renaming it changes
        /// the saved format.
        /// </summary>
        private const string ElementName = "Mux";
        #endregion

        #region construction && initialization

        private const string SelectTerminalId = "select";
        private const string OutputTerminalId = "output";
        private const int MinimumChunkCount = 2;

        /// <summary>
        /// Creates a Mux. This is used for serialization. To create a whole Mux, pass
        /// in the existing element to <see cref="Create"/>.
        /// </summary>
        public Mux()
        {
            // Width is set before the terminals are created because the select hotspot is placed
            // at Width / 2, which is 10 for a width of 20.
            Width = 20;

            // The select terminal is added first, so it is input index 0 and
            // InputTerminals.First(). Documentation, help ids and layout all depend on that order.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.UInt16, SelectTerminalId,
                new SMPoint(Width / 2, TerminalHotspots.SmallTerminalHotspotOffset)));

            // The output terminal is added second. Together with select, these are the two fixed
            // terminals that come before every chunk terminal in NodeTerminals.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.UInt16, OutputTerminalId,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0, 0, TerminalHotspots.SmallTerminalHotspotOffset)));

            // The chunk count is set only after the fixed terminals exist, so the growable inputs
            // are appended after them. Two chunks give two data inputs.
            this.SetVerticalChunkCount(MinimumChunkCount, GrowNodeResizeDirection.OutputToInput);
            // Height depends on the chunk count, so it is recalculated only after the count is
            // set.
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Serialization interface for creating a simple node.
        /// </summary>
        /// <param name="elementCreateInfo">The creation info.</param>
        /// <returns>The created node.</returns>
        [XmlParserFactoryMethod(ElementName, MultirateDiagram.Constants.DspDiagramDocument.Namespace)]
        public static Mux Create(
            IElementCreateInfo elementCreateInfo)
        {
            var result = new Mux();
            result.Init(elementCreateInfo);
            return result;
        }
        /// <summary>
        /// The XmlElementName of the node. Used for serialization.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, MultirateDiagram.Constants.DspDiagramDocument.Namespace); }
        }
        #endregion

        #region properties and public methods
        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(
            Terminal terminal)
        {
            // Input index 0 is the select terminal. Every other input gets the input name with a
            // number appended, and anything that is not an input is the output.
            return new DspNodeDocumentation(
                (terminal.Direction == Direction.Input)
                    ? ((terminal.Index == 0)
                        ? Resources.LocalizedStrings.Mux_select_Name
                        : (Resources.LocalizedStrings.Mux_input_name + (terminal.Index - 2)))
                    : Resources.LocalizedStrings.Mux_output_name);
        }

        /// <summary>
        /// Indicates that Mux has a fixed number of terminals on the left and right
        /// hand side.
        /// </summary>
        public override int FixedTerminalCount
        {
            get
            {
                // The two fixed terminals are select and output. CreateDfir subtracts this count
                // to get the number of data inputs.
                return 2;
            }
        }

        /// <summary>
        /// Returns the number of terminals to add for a given new input chunk.
        /// </summary>
        /// <param name="chunkIndex">The new chunk's index. Not the total
        /// number of terminals. For well behaved growable terminals, this will always
        /// be == 1.</param>
        /// <returns>The number of terminals to add.</returns>
        public override int GetNumberOfTerminalsInVerticalChunk(
            int chunkIndex)
        {
            // Each chunk is exactly one data input, so the chunk count and the data input count
            // stay equal.
            return 1;
        }

        /// <summary>
        /// Create input terminals to be added for the given vertical chunk. This
        /// should obey GetNumberOfTerminalsInVerticalChunk if overridden. The returned
        /// terminals shouldn't have hotspots. We'll assign hotspots after we insert
        /// terminals into the element.
        /// </summary>
        /// <param name="chunkIndex">Chunk index.</param>
        /// <returns>The set of terminals to insert.</returns>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(
            int chunkIndex)
        {
            // Chunk inputs use UInt16, the same type as the select and output terminals.
            var retVal = new List<WireableTerminal>
            {
                new NodeTerminal(
                    Direction.Input,
                    PFTypes.UInt16,
                    "element",
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0))
            };
            return retVal;
        }

        /// <summary>
        /// Indicates the minimum number of vertical chunks required for this node.
        /// </summary>
        public override int MinimumVerticalChunkCount
        {
            get
            {
                // Used by the constructor and by the chunk count property, so the node never
                // starts with fewer than two data inputs.
                return MinimumChunkCount;
            }
        }
        #endregion

        #region top-level rendering
        /// <summary>
        /// The space above the first chunk.
        /// </summary>
        public float TopMargin
        {
            get
            {
                // The extra 15 matches the 15-point offset that EnsureView passes when stacking
                // ListView inputs, so offsets computed here line up with the hotspots.
                return (Template == ViewElementTemplate.ListView)
                    ? ListViewHeaderHeight + 15
                    : 0;
            }
        }

        /// <summary>
        /// The space below the last chunk.
        /// </summary>
        public float BottomMargin
        {
            get
            {
                // The icon layout has no footer, so its height is just the stacked chunks.
                return (Template == ViewElementTemplate.ListView)
                    ? ListViewFooterHeight
                    : 0;
            }
        }

        /// <summary>
        /// Returns the vertical chunk height.
        /// </summary>
        /// <param name="chunkIndex">Chunk index.</param>
        /// <returns>The height of the chunk.</returns>
        public float GetVerticalChunkHeight(
            int chunkIndex)
        {
            // Every chunk has the same height, so chunkIndex does not affect the result.
            return TerminalHeight;
        }

        /// <summary>
        /// Returns the vertical offset for the given offset.
        /// </summary>
        /// <param name="chunkIndex">Chunk index.</param>
        /// <returns>The offset for the given chunk. This accounts for the height
        /// of the chunks as well as internal heights/offsets.</returns>
        public float OffsetForVerticalChunk(
            int chunkIndex)
        {
            // Example: in ListView with a header of 20, chunk 2 sits at 35 + 2 × chunk height. In
            // Icon the top margin is 0.
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        /// <summary>
        /// Return the node height if it contained a given number of chunks.
        /// </summary>
        /// <param name="chunkCount">The chunk count to use in the calculation.
        /// Can be different than the actual number of chunks.</param>
        /// <returns>The node height that would be occupied if the element had
        /// the given chunk count.</returns>
        public float NodeHeightForVerticalChunkCount(
            int chunkCount)
        {
            // Example: in Icon both margins are 0, so three chunks give 3 × chunk height.
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight()
                + BottomMargin;
        }

        /// <summary>
        /// Returns the terminal height to use for layout. This is a constant for
        /// this node.
        /// </summary>
        public float TerminalHeight
        {
            get
            {
                // ListView rows are 15 points tall and icon rows are 10.
                return Template == ViewElementTemplate.ListView
                    ? 15
                    : 10;
            }
        }

        /// <summary>
        /// The vertical offset of the hotspots in an unscaled terminal.
        /// </summary>
        public float TerminalHotspotVerticalOffset
        {
            get
            {
                return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small);
            }
        }
        #endregion

        #region serialization
        /// <summary>
        /// Returns the identifier for terminal help
        /// </summary> 
        /// <param name="terminal">Terminal to examine</param>
        /// <returns>Terminal path</returns>
        private static string TerminalHelpIdentifier(
            Terminal terminal)
        {
            if (terminal.Direction == Direction.Input)
            {
                // All data inputs share one help id; only the select terminal at index 0 gets its
                // own.
                return (terminal.Index == 0) ? ".selector" : ".input";
            }
            return ".output";
        }

        /// <summary>
        /// Gets the terminal specific type for the given terminal.
        /// </summary>
        /// <param name="terminal">The terminal in question.</param>
        /// <returns>Returns the befit type string.</returns>
        public override string TerminalSpecificKind(
            Terminal terminal)
        {
            // The result is the node's SpecificKind followed by the terminal's help suffix.
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }
        #endregion

        #region IViewElement
        /// <inheritdoc/>
        public override void EnsureView(
            EnsureViewHints hints)
        {
            // A template change does a full relayout, including width and height.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // Icon Layout:
                    //    -  Input terminals after the select terminal are stacked directly on top of
                    //       each other in a single vertical column.
                    //    -  The select terminal sits at the top middle of the icon and the output
                    //       terminal on the right side.
                    //    -  Icon width is 20 pts.
                    //    -  Icon height is dictated by the number of stacked terminals.

                    Width = 20;
                    // Input 0 is the select terminal, centred on the top edge of the icon.
                    InputTerminals.First().Hotspot = new SMPoint(Width / 2, TerminalHotspots.SmallTerminalHotspotOffset);
                    OutputTerminals.First().Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0, 0, TerminalHotspots.SmallTerminalHotspotOffset);
                    // Skip(2) passes over the select and output terminals at the start of
                    // NodeTerminals. This relies on MinimumChunkCount and FixedTerminalCount both
                    // being 2. The stacking starts at 0 because select sits on the top edge rather
                    // than in the column.
                    Height = TerminalHotspots.ArrangeTerminalsVertically(NodeTerminals.Skip(MinimumChunkCount), 0, TerminalSize.Small);
                }
                else
                {
                    // ListView Layout:
                    //    -  The select terminal (input 0) is rendered on the left side of the Node
                    //       below the header.
                    //    -  Output terminal (0) is rendered on the right side of the Node below the
                    //       header.
                    //    -  The remaining input terminals are stacked starting 15pts below the header.
                    //    -  Node width is 150pts and height is calculated based on the stacked
                    //       terminals plus the footer.

                    Width = 150;
                    InputTerminals.First().Hotspot =
                        TerminalHotspots.CreateInputTerminalHotspot(
                            TerminalSize.Small,
                            0,
                            0,
                            ListViewHeaderHeight);
                    OutputTerminals.First().Hotspot =
                        TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight);
                    // Height is the bottom of the stacked inputs plus the footer.
                    Height = TerminalHotspots.ArrangeTerminalsVertically(NodeTerminals.Skip(MinimumChunkCount), ListViewHeaderHeight + 15) + ListViewFooterHeight;
                }
            }
            else if (hints.HasBoundsHint())
            {
                // On a bounds change only the ListView hotspots are re-placed. Width is kept, so
                // the output hotspot follows a resized width, and height is not recomputed. In
                // Icon layout nothing changes.
                if (Template == ViewElementTemplate.ListView)
                {
                    InputTerminals.First().Hotspot =
                        TerminalHotspots.CreateInputTerminalHotspot(
                            TerminalSize.Small,
                            0,
                            0,
                            ListViewHeaderHeight);
                    OutputTerminals.First().Hotspot =
                        TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight);
                    // The returned height is deliberately ignored here, because the user-set
                    // bounds stay in effect.
                    TerminalHotspots.ArrangeTerminalsVertically(NodeTerminals.Skip(MinimumChunkCount), ListViewHeaderHeight + 15);
                }
            }
        }
        #endregion
        #region IDspNodeDfirGenerator members
        /// <summary>
        /// Creates the DFIR for this node.
        /// </summary>
        /// <param name="owningDiagram">Owning <see cref="Diagram"/> of the node.</param>
        /// <returns>DFIR node for this element.</returns>
        public NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // The number of data inputs is the total terminal count minus the two fixed ones. For
            // example, 4 terminals give a MuxNode with 2 inputs.
            return Dfir.Core.MuxNode.Create(owningDiagram, (uint)(Terminals.Count() - FixedTerminalCount));
        }
        #endregion

        /// <summary>
        /// Used to configure the NodeTerminals property on the Mux.
        /// The NodeTerminals property is a special readonly property
        /// that has access to all of the instance's terminals in their
        /// serialized order.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            ExposeReadOnlyVariableNodeTerminalsProperty<Mux>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        /// <summary>
        /// Symbol used to expose an index for availabe VerticalChunkCounts
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol
            VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<Mux>(MinimumChunkCount);
    }
}
