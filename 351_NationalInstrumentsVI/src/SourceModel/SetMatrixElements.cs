using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.Restricted;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The gconstructor is itself a growable element. The owner of the element will be responsible for calling the 
    /// grow methods whenever one of the supported "grow" gestures is completed. 
    /// </summary>
    public class SetMatrixElements : VerticalGrowNode, IGrowNode, IDfirBuilderNodeProvider
    {
        #region Constructors

        /// <summary>
        /// Terminals are added in a fixed order that every index lookup relies on: 0 is the matrix
        /// input and 1 is the matrix output. Each chunk then adds row, column and new element at
        /// indices 2, 3 and 4, then 5, 6 and 7, and so on.
        /// </summary>
        protected SetMatrixElements()
        {
            // Width is assigned first because the output hotspot on the next line is placed at the
            // right edge using Width.
            Width = 40f;
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.DoubleArray2D, MatrixInTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0.0f, 0)));
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.DoubleArray2D, MatrixOutTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1)));
            // The chunk count is set before the height is recalculated, so the initial height
            // includes the one required chunk.
            this.SetVerticalChunkCount(1);
            this.RecalculateNodeHeight();
        }
        #endregion

        #region Element overrides

        /// <summary>
        /// This name must match the XmlParserFactoryMethod attribute on Create, or saved diagrams
        /// will not load back into this type.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        #endregion

        #region Private Members

        private const string MatrixInTerminalIdentifier = "matrix";
        private const string RowTerminalIdentifier = "row";
        private const string ColumnTerminalIdentifier = "column";
        private const string NewElementTerminalIdentifier = "new element";
        private const string MatrixOutTerminalIdentifier = "output matrix";

        private const string MatrixInTerminalHelpId = "matrix";
        private const string MatrixOutTerminalHelpId = "output matrix";

        private const int FixedInputTerminalCount = 1;
        private const int NumberOfGrowableTerminals = 3;
        private const string ElementName = "SetMatrixElements";

        #endregion

        #region Terminal Accessors

        public NodeTerminal MatrixInTerminal
        {
            get
            {
                // This relies on the matrix input being the first terminal added in the
                // constructor.
                return NodeTerminals.ElementAt(0);
            }
        }

        public NodeTerminal MatrixOutTerminal
        {
            get
            {
                // This relies on the matrix output being the second terminal added, ahead of any
                // chunk terminals.
                return NodeTerminals.ElementAt(1);
            }
        }

        /// <summary>
        /// Exposes the set of terminals that could get added dynamically.
        /// </summary>
        public IEnumerable<NodeTerminal> GrowableInputTerminals
        {
            get
            {
                // Skip(1) drops only the matrix input. The output is not an input terminal, so
                // what remains is every row, column and element terminal in chunk order.
                return InputTerminals.Skip(1).Cast<NodeTerminal>();
            }
        }

        #endregion

        /// <summary>
        /// Element Create method, used for paste and load.
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns></returns>
        [XmlParserFactoryMethod("SetMatrixElements", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static SetMatrixElements Create(IElementCreateInfo elementCreateInfo)
        {
            // Paste and load go through this factory, so the constructor always installs the two
            // fixed terminals first.
            var element = new SetMatrixElements();
            element.Initialize(elementCreateInfo);
            return element;
        }

        #region IDocumentable

        /// <summary>
        /// This throws for a terminal owned by another element. The matrix input and output get
        /// fixed help names, and any other input is classified by its position within its chunk.
        /// </summary>
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Gets the documentation associated with the terminal.
        if(terminal.Owner != this)
            throw new InvalidOperationException();

        string resourceIdentifier = string.Empty;
        int verticalIndex = -1; // Not needed for the caller classes, since they set this anyway.
        // The matrix input is tested before the generic input branch, because it is also an input
        // and would otherwise be classified by position.
        if(terminal == MatrixInTerminal)
            resourceIdentifier = MatrixInTerminalHelpId;
        else if(terminal.Direction == Direction.Input)
        {
            // need to distinguish between the 3 kinds of possible growable terminals.
            int terminalPosition = (Components.IndexOf(terminal) - FixedTerminalCount) % NumberOfGrowableTerminals;
            // For example, component index 6 gives (6 - 2) % 3 = 1, which is the column input of
            // the second chunk.
            if(terminalPosition == 2)
                resourceIdentifier = NewElementTerminalIdentifier;
            else if(terminalPosition == 1)
                resourceIdentifier = ColumnTerminalIdentifier;
            else if(terminalPosition == 0)
                resourceIdentifier = RowTerminalIdentifier;

        }
        else
            resourceIdentifier = MatrixOutTerminalHelpId;

        return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceIdentifier, verticalIndex);
    }
        #endregion

        #region Dynamic Terminal Behaviour Overrides

        public override void EnsureView(EnsureViewHints hints)
        {
            // Called when the element is first created, or pasted etc. Also called immediately after CreateDynamicTerminalsOnTo
            // do a layout pass.
            if(hints.HasTemplateHint())
            {
                // Only the first chunk's inputs, at indices 2 to 4, get explicit hotspots here.
                // They always exist because the minimum chunk count is 1.
                if(Template == ViewElementTemplate.Standard)
                {
                    // Case when it is in the 30 x 40 box.
                    Width = 40f;

                    // Initial terminal hotspot locations.
                    this.NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0.0f, 0);
                    // The output hotspot uses the 40-unit width set just above.
                    this.NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1);
                    this.NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0.0f, 2);
                    this.NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0.0f, 3);
                    this.NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0.0f, 4);
                }
                else
                {
                    // Case when the diagram view template bit is chosen
                    Width = 150f;

                    // Hotspot locations
                    this.NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(this.ListViewHeaderHeight, 0);
                    // In list view the output is placed against the 150-unit width set just above.
                    this.NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, this.ListViewHeaderHeight, 1);
                    this.NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(this.ListViewHeaderHeight, 2);
                    this.NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(this.ListViewHeaderHeight, 3);
                    this.NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(this.ListViewHeaderHeight, 4);
                }

                // Adjust the output height after arranging the terminals.
                this.Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.CenteredOnLocation) + this.BottomMargin;
            } 
            else if(hints.HasBoundsHint())
            {
                // This element pastes and loads the right way so we don't need to do anything here but we could double check that the
                // bounds information, and positions are right and fix things if they aren't. The most common scenario for that to
                // happen may be drags and copies.
                this.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Derives the Help Identifer which will be used along with the main help context id to determine the .html file to open
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        private string TerminalHelpIdentifier(NationalInstruments.SourceModel.Terminal terminal)
        {
	    // This suffix is appended to SpecificKind to form the terminal's specific kind.
	    string terminalIdentifier;
        if(terminal == this.MatrixInTerminal)
            terminalIdentifier = ".matrix";
        else
        {
            // The position is computed before the output check, but the output must be tested
            // first. For index 1, (1 - 2) % 3 = -1 in C#, which matches neither 0 nor 1 and would
            // fall through to ".new element".
            int terminalPosition = Components.IndexOf(terminal) - FixedTerminalCount;
            if(terminal == this.MatrixOutTerminal)
                terminalIdentifier = ".output matrix";
            else if (terminalPosition % NumberOfGrowableTerminals == 0)
            {
                // The first terminal of each chunk is the row index.
                terminalIdentifier = ".index (row)";
            }
            else if (terminalPosition % NumberOfGrowableTerminals == 1)
            {
                // Need to distinguish which type of growable terminal we're talking about.
                terminalIdentifier = ".index (col)";
            }
            else
            {
                // Position 2 in a chunk is the value input, matching the third terminal created
                // for each chunk.
                terminalIdentifier = ".new element";
            }
        }

        // Terminals that are not the matrix input or output always get one of the three index or
        // value suffixes.
        return terminalIdentifier;
    }

        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        #endregion

        #region VerticalGrowNode Members
        // Grow Types Exposed By This Element

        /// <summary>
        /// Exposes the number of fixed terminals on top of which the growable terminals would be applied
        /// </summary>
        public override int FixedTerminalCount
        {
            // There are two fixed terminals, the matrix input and the matrix output. This count is
            // subtracted from a component index before taking the position within a chunk.
            get { return 2; }
        }

        /// <summary>
        /// Returns a constant value for the number of terminals in a given chunk for this element.
        /// </summary>
        /// <param name="chunkIndex"></param>
        /// <returns></returns>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // Every chunk has the same three terminals regardless of chunkIndex.
            return NumberOfGrowableTerminals;
        }

        /// <summary>
        /// Returns the terminals that needs to be added for a given chunk.
        /// </summary>
        /// <param name="chunkIndex"></param>
        /// <returns></returns>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // The order of these three terminals defines the position-modulo-3 mapping used for
            // help lookup. Reordering them would mislabel the help.
            return new List<WireableTerminal>
            {
                new NodeTerminal(Direction.Input, SolvaNia.Int32, RowTerminalIdentifier,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2)),
                new NodeTerminal(Direction.Input, SolvaNia.Int32, ColumnTerminalIdentifier,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3)),
                new NodeTerminal(Direction.Input, SolvaNia.Double, NewElementTerminalIdentifier,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 4))
                
            };
        }

        /// <summary>
        /// Min and max vertical chunks should be greater than 0. This method returns the minimum number of chunks that the element can represent.
        /// </summary>
        public override int MinimumVerticalChunkCount
        {
            // At least one chunk must exist, because EnsureView addresses terminals 2 to 4
            // directly.
            get { return 1; }
        }

        #endregion

        #region Geometry Overrides
        // Functions that are used to define the geometry of this gconstructor and layout the children terminals.
        #region VerticalGrowNode Members

        /// <summary>
        /// Overall top margin for the node. Outer terminals +1.
        /// </summary>
        public override float TopMargin
        {
            // In the standard view the top margin is 2 * 10 = 20. In list view it is 30 + 15 = 45.
            get { return (Template != ViewElementTemplate.List) ? 2 * TerminalHeight : (30f + TerminalHeight); }
        }

        /// <summary>
        /// Overall bottom margin for this node. 0.
        /// </summary>
        public override float BottomMargin
        {
            // Only the list view reserves a footer below the last chunk.
            get { return (Template != ViewElementTemplate.List) ? 0 : this.ListViewFooterHeight; }
        }

        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            // This is the height of the chunk. In this case this is the height of the 3 terminals that are in the chunk.
            return TerminalHeight * NumberOfGrowableTerminals;
        }

        /// <summary>
        /// Offset for chunk index. The offset needs to account for the fact that the outer terminals occupy 1 knot at the top.
        /// </summary>
        /// <param name="chunkIndex"></param>
        /// <returns></returns>
        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            // Chunks are stacked directly under the top margin, each one fixed chunk height below
            // the previous one.
            return this.TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }
        /// <summary>
        /// The height of this node with a specific chunk count. This method is used to dynamically
        /// calculate the height of the element if we want this to occur dynamically. 
        /// </summary>
        /// <param name="chunkCount"></param>
        /// <returns></returns>
        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // With a 30-unit chunk height in the standard view, three chunks give a height of 20 +
            // 90 + 0 = 110.
            return this.TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + this.BottomMargin;
        }

        public override float TerminalHeight
        {
            get
            {
                // Terminal height drives the top margin and the chunk height, so the template
                // determines the whole layout.
                return Template == ViewElementTemplate.List ? 15 : 10;
            }
        }

        /// <summary>
        /// Offset added to the center of a cell to get the center knot of the corresponding terminal.
        /// </summary>
        public override float TerminalHotspotVerticalOffset
        {
            get { return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small); }
        }
        #endregion
        #endregion
        // These methods are the ones that are associated with the IDfirBuilderNodeProvider interface.
        #region IDfirBuilderNodeProvider Members

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The chunk count is passed so the compiler node receives one row, column and value
            // triple per chunk.
            return SetMatrixElementsNode.Create(null, VerticalChunkCount);
        }

        #endregion
        // These are the property accessors.
        #region Properties
        // This serializes out the VerticalChunkCount property in the XML document for the element.
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<SetMatrixElements>(1);

        // This property will be used to serialize out the connected component terminals for this element's custom terminals.
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<SetMatrixElements>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        #endregion
    }

}
