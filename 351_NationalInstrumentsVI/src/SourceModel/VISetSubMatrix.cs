using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.SourceModel
{
    #region Constructors

    /// <summary>
    /// Represents the explicit (manual) construction of a SetSubMatrix.  This should match
    /// the static Create() factory method.
    /// </summary>
    public partial class SetSubMatrix : VerticalGrowNode, IViewVerticalGrowNode, IViewElement, IVerticalGrowNode, IGrowNode
    {
        /// <summary>Constructor</summary>
        protected SetSubMatrix()
        {
            Width = 40;
            // The matrix input must be component 0 and the output component 1. MatrixInTerminal,
            // MatrixOutTerminal and the help index arithmetic all rely on that order.
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.DoubleArray2D, MatrixInTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0, 0)));
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.DoubleArray2D, MatrixOutTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1)));

            // initial chunk count is one (and not zero)
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.ShrinkAtTop);
            // Height depends on the chunk count just set, so it is computed after it.
            this.RecalculateNodeHeight();
        }
    }

    #endregion

    #region Overrides

    public partial class SetSubMatrix
    {
        /// <summary>
        /// Gets a value that uniquely identifies the type of the object that implements <see cref="Element" />.
        /// </summary>
        /// <value>
        /// The XML 'element' name that matches the partial. From this name, the XmlManager will locate the correct partial
        /// that holds the correct XmlParserFactoryMethodAttribute. It should be a combination of element and namespace.
        /// </value>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
    }

    #endregion

    #region Properties

    public partial class SetSubMatrix
    {
        /// <summary>
        /// Gets an element's "matrix" input terminal.
        /// </summary>
        /// <value>
        /// An element's "matrix" input terminal.
        /// </value>
        public NodeTerminal MatrixInTerminal => NodeTerminals.ElementAt(0);

        /// <summary>
        /// Gets an element's "matrix" output terminal.
        /// </summary>
        /// <value>
        /// An element's "matrix" output terminal.
        /// </value>
        public NodeTerminal MatrixOutTerminal => NodeTerminals.ElementAt(1);

        /// <summary>
        /// Gets an element's "chunk" terminals.
        /// </summary>
        /// <value>
        /// An element's "chunk" terminals.
        /// </value>
        public IEnumerable<NodeTerminal> GrowableInputTerminals => InputTerminals.Skip(1).Cast<NodeTerminal>();
    }

    #endregion

    #region Static Members

    public partial class SetSubMatrix
    {
        private const string MatrixInTerminalIdentifier = "matrix";
        private const string InitialRowTerminalIdentifier = "row 1";
        private const string FinalRowTerminalIdentifier = "row N";
        private const string InitialColumnTerminalIdentifier = "column 1";
        private const string FinalColumnTerminalIdentifier = "column N";
        private const string NewSubMatrixTerminalIdentifier = "new sub matrix";
        private const string MatrixOutTerminalIdentifier = "output matrix";
        private const string MatrixInTerminalHelpId = "matrix";
        private const string MatrixOutTerminalHelpId = "output matrix";

        // these constants are for readability
        private const int FixedInputTerminalCount = 1;
        private const int FixedOutputTerminalCount = 1;
        /// <summary>
        /// This must equal the number of terminals created per chunk in
        /// CreateTerminalsForVerticalChunk.
        /// </summary>
        private const int NumberOfGrowableTerminals = 5;

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        private const string ElementName = "SetSubMatrix";

        /// <summary>
        /// Gets the symbol that represents the VerticalChunkCount property.
        /// </summary>
        /// <value>
        /// The VerticalChunk count property symbol.
        /// </value>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<SetSubMatrix>(1);

        /// <summary>
        /// Gets the symbol that represents the variable NodeTerminals property.
        /// </summary>
        /// <value>
        /// The variable NodeTerminals property symbol.
        /// </value>
        public static new readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<SetSubMatrix>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        /// <summary>
        /// Creates an XML element.
        /// Do not call this constructor directly.  It is meant to be used only by XmlManager.
        /// </summary>
        [XmlParserFactoryMethod("SetSubMatrix", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static SetSubMatrix Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new SetSubMatrix();
            element.Initialize(elementCreateInfo);
            return element;
        }
    }

    #endregion

    #region Sizing

    public partial class SetSubMatrix
    {
        /// <summary>
        /// Gets the top distance from HotspotNode.top to the top vertical chunk's topmost terminal.
        /// </summary>
        /// <value>
        /// The top distance from HotspotNode.top to the top vertical chunk's topmost terminal.
        /// </value>
        public override float TopMargin => Template != ViewElementTemplate.List ? 2 * TerminalHeight : 30 + TerminalHeight;

        /// <summary>
        /// Gets the bottom distance from HotspotNode.bottom to the top vertical chunk's bottommost terminal.
        /// </summary>
        /// <value>
        /// The bottom distance from HotspotNode.bottom to the top vertical chunk's bottommost terminal.
        /// </value>
        public override float BottomMargin => Template != ViewElementTemplate.List ? 0 : ListViewFooterHeight;

        /// <summary>
        /// Gets the height of the requested vertical chunk index.
        /// </summary>
        /// <param name="chunkIndex">The chunk index.</param>
        public override float GetVerticalChunkHeight(int chunkIndex) => GetNumberOfTerminalsInVerticalChunk(0) * TerminalHeight;

        /// <summary>
        /// Gets the Y offset for the requested vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">The chunk index.</param>
        public override float OffsetForVerticalChunk(int chunkIndex) => TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());

        /// <summary>
        /// Gets the height of a node with the requested number of vertical chunks.
        /// </summary>
        /// <param name="chunkCount">The chunk count.</param>
        public override float NodeHeightForVerticalChunkCount(int chunkCount) => TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + BottomMargin;

        /// <summary>
        /// Gets a terminal's height.
        /// </summary>
        /// <value>
        /// A terminal's height.
        /// </value>
        public override float TerminalHeight => Template == ViewElementTemplate.List ? 15 : 10;

        /// <summary>
        /// Gets a distance from a terminal's bounds.Y to the terminal's hotspot.Y. This is an abstract base class property and
        /// all subclasses should override this.
        /// </summary>
        public override float TerminalHotspotVerticalOffset => TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small);
    }

    #endregion

    #region Terminals

    public partial class SetSubMatrix
    {
        /// <summary>
        /// Gets the number of fixed terminals.
        /// </summary>
        public override int FixedTerminalCount => FixedInputTerminalCount + FixedOutputTerminalCount;

        /// <summary>
        /// Gets the number of terminals in the requested vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">The chunk index.</param>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex) => NumberOfGrowableTerminals;

        /// <summary>
        /// Creates the input terminals for vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">The vertical chunk index to work with.</param>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex) => new List<WireableTerminal>
        {
            new NodeTerminal(Direction.Input, SolvaNia.Int32, InitialRowTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2)),
            new NodeTerminal(Direction.Input, SolvaNia.Int32, FinalRowTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3)),
            new NodeTerminal(Direction.Input, SolvaNia.Int32, InitialColumnTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 4)),
            new NodeTerminal(Direction.Input, SolvaNia.Int32, FinalColumnTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 5)),
            new NodeTerminal(Direction.Input, SolvaNia.Double, NewSubMatrixTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 6))
        };

        /// <summary>
        /// Gets the minimum vertical chunk count.
        /// </summary>
        /// <value>
        /// The minimum vertical chunk count.
        /// </value>
        public override int MinimumVerticalChunkCount => 1;

        /// <summary>
        /// Creates the help identifier for the given terminal.
        /// </summary>
        /// <param name="terminal">The terminal to consider.</param>
        private string TerminalHelpIdentifier(Terminal terminal)
        {
            if (terminal == MatrixInTerminal)
            {
                return "." + MatrixInTerminalHelpId;
            }

            if (terminal == MatrixOutTerminal)
            {
                return "." + MatrixOutTerminalHelpId;
            }

            // Each added chunk appends five inputs after the two fixed terminals, so the modulo
            // gives the position inside a chunk. For example, component 9 gives (9 - 2) % 5 = 2,
            // which is "column 1" of the second chunk.
            var index = (Components.IndexOf(terminal) - FixedTerminalCount) % NumberOfGrowableTerminals;

            switch (index)
            {
                case 0:
                    return ".row 1";
                case 1:
                    return ".row N";
                case 2:
                    return ".column 1";
                case 3:
                    return ".column N";
                default:
                    return ".new submatrix";
            }
        }

        /// <summary>
        /// Returns the internal name of a Node's terminal
        /// </summary>
        /// <param name="terminal">The terminal whose internal name is to be returned.</param>
        public override string TerminalSpecificKind(Terminal terminal) => SpecificKind + TerminalHelpIdentifier(terminal);
    }

    #endregion

    #region Documentation

    public partial class SetSubMatrix
    {
        /// <summary>
        /// Creates the documentation for the given terminal.
        /// </summary>
        /// <param name="terminal">The terminal to consider.</param>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Documentation is only produced for this node's own terminals. Indexing into
            // Components for a foreign terminal would give a meaningless position.
            if (terminal.Owner != this)
            {
                throw new System.InvalidOperationException();
            }

            var resourceName = string.Empty;
            var multipleLabelIndex = -1;

            if (terminal == MatrixInTerminal)
            {
                resourceName = MatrixInTerminalIdentifier;
            }
            else if (terminal.Direction == Direction.Input)
            {
                // This is the same position-in-chunk arithmetic as the help identifier. With 0 to
                // 4 mapping row 1, row N, column 1, column N and new sub matrix, one chunk layout
                // serves every repeated group.
                var index = ((Components.IndexOf(terminal) - FixedTerminalCount) % NumberOfGrowableTerminals);

                // Only one of these comparisons can match for a given index. If none matches,
                // resourceName stays empty and the lookup runs with an empty name.
                if (index == (NumberOfGrowableTerminals - 1))
                {
                    resourceName = NewSubMatrixTerminalIdentifier;
                }

                if (index == (NumberOfGrowableTerminals - 2))
                {
                    resourceName = FinalColumnTerminalIdentifier;
                }

                if (index == (NumberOfGrowableTerminals - 3))
                {
                    resourceName = InitialColumnTerminalIdentifier;
                }

                if (index == (NumberOfGrowableTerminals - 4))
                {
                    resourceName = FinalRowTerminalIdentifier;
                }

                if (index == (NumberOfGrowableTerminals - 5))
                {
                    resourceName = InitialRowTerminalIdentifier;
                }
            }
            else
            {
                resourceName = MatrixOutTerminalIdentifier;
            }

            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceName, multipleLabelIndex);
        }
    }

    #endregion

    #region EnsureView

    public partial class SetSubMatrix
    {
        /// <summary>
        /// Ensures proper terminal positioning has taken place.
        /// <list type="bullet">
        /// <item>
        ///   <term>PropertyChange</term>
        ///   <description>this method gets called by the framework right after an element's property has been changed.</description>
        /// </item>
        /// <item>
        ///   <term>PasteOperation</term>
        ///   <description>this method gets called by the paste operation after an element is pasted.</description>
        /// </item>
        /// <item>
        ///   <term>VisioImport</term>
        ///   <description>this method gets called by the Visio import after the document is imported.</description>
        /// </item>
        /// </list>
        /// </summary>
        /// <remarks>
        /// Override in derived class to handle default placement of variable element terminals.
        /// </remarks>
        /// <param name="hints">Refers to the scenario in which EnsureView gets called.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // Icon view
                    Width = 40;
                    // The icon layout fixes seven terminals by index, so it assumes exactly one
                    // chunk. Components beyond index 6 are placed only by ArrangeTerminals below.
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0, 0);     // 0 offset
                    NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1);    // 1 offset - right hand side
                    NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0, 2);     // 2 offset
                    NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0, 3);     // 3 offset
                    NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0, 4);     // 4 offset
                    NodeTerminals.ElementAt(5).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0, 5);     // 5 offset
                    NodeTerminals.ElementAt(6).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0, 6);     // 6 offset
                }
                else
                {
                    // List view
                    Width = 150;
                    // List hotspots are measured from below the header. The matrix output at index
                    // 1 is pinned to the right edge at the current Width.
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);      // 0 offset
                    NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 1);     // 1 offset - right hand side
                    NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 2);      // 2 offset
                    NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 3);      // 3 offset
                    NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 4);      // 4 offset
                    NodeTerminals.ElementAt(5).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 5);      // 5 offset
                    NodeTerminals.ElementAt(6).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 6);      // 6 offset
                }

                // terminal arrangement and the resultant node height are independent of the view
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.HotspotStream) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                // already size/sized properly, don't call RecalculateNodeHeight or TerminalHotspots.ArrangeTerminals like above, just make sure any list view output terminals are moved if necessary
                ArrangeListViewOutputs();
            }
        }
    }

    #endregion

    #region IDfirBuilderNodeProvider

    public partial class SetSubMatrix : IDfirBuilderNodeProvider
    {
        /// <summary>
        ///   Gets the DFIR node for this element.
        /// </summary>
        /// <param name="terminalInfo">Terminal info</param>
        /// <param name="helper">Helper classes for creating expression nodes and buffer node</param>
        /// <returns>
        /// The dfir node representing this element.
        /// </returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper) => Dfir.SetSubMatrixNode.Create(null, VerticalChunkCount);
    }

    #endregion

    #region Mutations

    /// <summary>
    /// Mutates icon view of the SetSubMatrix primitive.
    /// </summary>
    public class SetSubMatrixFirstChunkTerminalsHotspotMutation : NationalInstruments.SourceModel.Mutation.ForwardMutation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SetSubMatrixFirstChunkTerminalsHotspotMutation"/> class.
        /// </summary>
        /// <param name="version">Version for this mutation.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        public SetSubMatrixFirstChunkTerminalsHotspotMutation(string version, System.DateTime dateAdded) : base(version, dateAdded)
        {
        }

        /// <summary>
        /// If the element being mutated is one this mutation was designed to deal with, performs a forward mutation
        /// on it and returns true; otherwise, leaves the element untouched and returns false.
        /// </summary>
        /// <param name="rootElement">On entry, the root element of an XML file. On exit, the possibly new root element of the mutated XML file.</param>
        /// <param name="addedNamespaces">Holds a mapping of all newly-added XML namespaces and their gestation version numbers after this method returns, or null if no new namespaces were added.</param>
        public override bool MutateForward(
            ref XElement rootElement,
            out System.Collections.Generic.IDictionary<string, System.Version> addedNamespaces)
        {
            bool returnValue = false;

            foreach (XElement sourceElement in rootElement.Descendants(XName.Get("SetSubMatrix", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)))
            {
                // Check to see if the element is in 'List' Template
                XAttribute templateAttribute = sourceElement.Attribute(XName.Get("Template"));
                // Only list-template elements are rewritten; icon layouts are left alone. The
                // method reports true if any element changed.
                if (templateAttribute != null && templateAttribute.Value.Equals("List"))
                {
                    //Convert Terminals symbol of the element to an string array
                    var terminalsHotspots = sourceElement.Attribute("Terminals").Value.Split(',');
                    FindNewHotspotsForTerminals(terminalsHotspots);
                    sourceElement.Attribute("Terminals").Value = string.Join(",", terminalsHotspots);
                    returnValue = true;
                }
            }

            // This mutation only edits attribute values, so it never introduces namespaces.
            addedNamespaces = null;
            return returnValue;
        }

        /// <summary>
        /// Scan through the Terminals symbol string array and modify it accordingly.
        /// </summary>
        /// <param name="terminalsHotspots">Terminals symbol in string array format.</param>
        private static void FindNewHotspotsForTerminals(string[] terminalsHotspots)
        {
            //The first input terminal is "matrix". Since we want to modify the rest of the hotspots
            //staring with "row 1" we will start with the second input terminal.
            int initialTerminalIndex = 2;
            int finalTerminalIndex = 5;
            // The first rewritten terminal takes this location. Every later slot takes the
            // location read from the slot before it, so each value moves down by one terminal.
            int lastTerminalVerticalLocation = 50;

            // Modifying terminals hotspots
            for (int i = initialTerminalIndex; i <= finalTerminalIndex + 1; i++)
            {
                // Each entry is expected to carry its vertical location after a colon. A missing
                // colon gives -1, so the whole entry is parsed and a non-number throws.
                int locationBeginIndex = terminalsHotspots[i].IndexOf(':');
                int initialTerminalLocation = int.Parse(terminalsHotspots[i].Substring(locationBeginIndex + 1), System.Globalization.CultureInfo.InvariantCulture);
                int finalTerminalLocation = lastTerminalVerticalLocation;
                lastTerminalVerticalLocation = initialTerminalLocation;

                // Only the part after the colon is rewritten; the terminal name is kept.
                terminalsHotspots[i] = terminalsHotspots[i].Substring(0, locationBeginIndex + 1) +
                    finalTerminalLocation.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }

    #endregion
}
