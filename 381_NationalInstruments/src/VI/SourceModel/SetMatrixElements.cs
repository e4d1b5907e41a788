/*
 * Defines the diagram node that writes elements into a two-dimensional double matrix. It has one
 * fixed matrix input, one fixed output matrix and any number of growable groups of row, column and
 * new-element inputs. The constructor adds the two fixed terminals first, so they sit at
 * NodeTerminals indices 0 and 1, and CreateTerminalsForVerticalChunk supplies the three terminals
 * for each vertical chunk. Help ids and specific kinds are chosen from a terminal's position in
 * Components, taken modulo three after the two fixed terminals. EnsureView and the margin and
 * height members lay the node out for the default or list view template, and BuildDfirNode hands
 * the chunk count to the DFIR node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using Node = NationalInstruments.Dfir.Node;
using PFTypes = NationalInstruments.DataTypes.PFTypes;
using XmlNames = NationalInstruments.VI.SourceModel.VIConstants;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The view model for the SetMatrixElements node.
    /// </summary>
    public class SetMatrixElements : VerticalGrowNode, IViewVerticalGrowNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Terminal names used when the terminals are created; the help lookups below reuse the
        /// row, column and new-element names as help ids, and the matrix and output help ids have
        /// the same text as the terminal names.
        /// </summary>
        private const string MatrixTerminalIdentifier = "matrix";
        private const string RowTerminalIdentifier = "row";
        private const string ColumnTerminalIdentifier = "column";
        private const string NewElementTerminalIdentifier = "new element";
        private const string OutputMatrixTerminalIdentifier = "output matrix";
        private const string MatrixTerminalHelpId = "matrix";
        private const string OutputMatrixTerminalHelpId = "output matrix";
        private const int FixedInputTerminalCount = 1;
        private const int FixedOutputTerminalCount = 1;
        /// <summary>
        /// Size of one vertical chunk: row, column and new element. The help lookups take positions
        /// modulo this value, so it has to match the count of terminals returned by
        /// CreateTerminalsForVerticalChunk.
        /// </summary>
        private const int NumberOfGrowableTerminals = 3;
        /// <summary>
        /// Shared by XmlElementName and the XmlParserFactoryMethod attribute on Create, so the
        /// saved tag and the parser registration use the same name.
        /// </summary>
        private const string ElementName = "SetMatrixElements";

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SetMatrixElements"/> class.
        /// </summary>
        protected SetMatrixElements()
        {
            // Width is set before the terminals are added because the output hotspot is placed at
            // this width; EnsureView restores the same 40 for the default template.
            Width = 40;

            // Added first, so the matrix input is at NodeTerminals index 0, which MatrixTerminal
            // relies on.
            AddComponent(new NodeTerminal(
                Direction.Input,
                PFTypes.DoubleArray2D,
                MatrixTerminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0)));
            // Added second, at index 1, which OutputMatrixTerminal reads; input and output are
            // both typed as 2D double arrays.
            AddComponent(new NodeTerminal(
                Direction.Output,
                PFTypes.DoubleArray2D,
                OutputMatrixTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1)));

            // Starts with one chunk, the same value as MinimumVerticalChunkCount, and grows
            // downward.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Down);
            // Runs after the chunk count is set so the height is computed for that count; with the
            // default template the top margin is 2 × 10 = 20 and the bottom margin is 0.
            this.RecalculateNodeHeight();
        }
        #endregion

        #region PropertySymbol

        /// <summary>
        /// NodeTerminalsPropertySymbol exposed for testing purpose.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<SetMatrixElements>(
            PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        /// <summary>
        /// VerticalChunkCountPropertySymbol exposed for testing purpose.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<SetMatrixElements>(1);

        #endregion

        #region XmlElementName

        /// <summary>
        /// PolyVI: Get parsed XmlElementName of SetMatrixElements from the XElement.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Combines ElementName with the VI namespace, matching the name the factory
                // attribute on Create is registered under.
                return XName.Get(ElementName, XmlNames.NamespaceString);
            }
        }
        #endregion

        #region Terminals

        /// <summary>
        /// Gets matrix input terminal of the SetMatrixElementsNode.
        /// </summary>
        public Terminal MatrixTerminal
        {
            get
            {
                // Relies on the constructor order: index 0 is the matrix input.
                return NodeTerminals.ElementAt(0);
            }
        }

        /// <summary>
        /// Gets output terminal of the SetMatrixElementsNode.
        /// </summary>
        public Terminal OutputMatrixTerminal
        {
            get
            {
                // Index 1 is the output matrix, so chunk terminals begin after it.
                return NodeTerminals.ElementAt(1);
            }
        }

        /// <summary>
        /// Gets the collection of all the growable terminals. Includes the columns, rows and newElement terminals
        /// as grouped terminals.
        /// </summary>
        public IEnumerable<Terminal> GrowableInputTerminals => InputTerminals.Skip(1);
        #endregion

        #region Factory Method

        /// <summary>
        /// Create a SetMatrixElements function.
        /// </summary>
        /// <param name="elementCreateInfo"> The interface to define each element create informaiton.</param>
        /// <returns> SetMatrixElements.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNames.NamespaceString)]
        public static SetMatrixElements Create(IElementCreateInfo elementCreateInfo)
        {
            SetMatrixElements setMatrixElements = new SetMatrixElements();
            // The protected constructor only builds the default terminals; Init then applies
            // elementCreateInfo to that instance before it is returned.
            setMatrixElements.Init(elementCreateInfo);
            return setMatrixElements;
        }
        #endregion

        #region Help

        /// <summary>
        /// In order to create documentation for the terminal, use the help id and fetch the associated documentation from the documentation model.
        /// Create the help id by adding the element specific kind with the terminal label from the grow method which is the argument.
        /// </summary>
        /// <param name="terminal">The argument common to all grow nodes.</param>
        /// <returns>Documentation for the argument.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // The index arithmetic below is only meaningful for terminals that belong to this
            // node.
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            // Stays empty if no branch below matches, for example on a negative remainder, since
            // C# keeps the sign of the dividend in %.
            string terminalHelpId = string.Empty;
            int terminalIndex = -1;
            if (terminal == MatrixTerminal)
            {
                terminalHelpId = MatrixTerminalHelpId;
            }
            else if (terminal.Direction == Direction.Input)
            {
                // Example: a terminal at Components index 6 gives (6 - 2) % 3 = 1, the column
                // input of the second chunk; index 4 gives 2, a new element.
                int adjustedTerminalIndex = (Components.IndexOf(terminal) - FixedTerminalCount) % NumberOfGrowableTerminals;
                if (adjustedTerminalIndex == 2)
                {
                    terminalHelpId = NewElementTerminalIdentifier;
                }
                else if (adjustedTerminalIndex == 1)
                {
                    terminalHelpId = ColumnTerminalIdentifier;
                }
                else if (adjustedTerminalIndex == 0)
                {
                    terminalHelpId = RowTerminalIdentifier;
                }
            }
            else
            {
                // A terminal that is neither the matrix nor an input is treated as the output
                // matrix.
                terminalHelpId = OutputMatrixTerminalHelpId;
            }

            // The chosen help id is handed to the shared array documentation lookup together with
            // an index of -1.
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, terminalHelpId, terminalIndex);
        }
        #endregion

        #region V2

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds size and hotspots for the current template; a bounds hint
            // only rearranges list view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Default)
                {
                    // Width comes first because the output hotspot two lines down is placed at the
                    // right edge computed from it.
                    Width = 40;
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
                    NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1);
                    // Only indices 2 to 4, the first chunk's terminals, get explicit hotspots
                    // here.
                    NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0, 2);
                    NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0, 3);
                    NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0, 4);
                }
                else
                {
                    // List view is wider at 150, and its terminals are placed below the header by
                    // slot index.
                    Width = 150;
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
                    NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 1);
                    NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 2);
                    NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 3);
                    NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 4);
                }

                // Height is the value ArrangeTerminals returns plus the template's bottom margin:
                // 0 in default view, or the list view footer height.
                Height = TerminalHotspots.ArrangeTerminals(this) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                // Bounds-only changes leave terminal hotspots alone and only rearrange the list
                // view outputs.
                this.ArrangeListViewOutputs();
            }
        }
        #endregion

        #region private help function

        /// <summary>
        /// Generates the terminal help identifier for the given terminal.
        /// Possible results are
        /// ".matrix",
        /// ".output matrix",
        /// ".index (row)",
        /// ".index (col)",
        /// ".new element".
        /// </summary>
        /// <param name="terminal">The terminal for which we want to generate the identifier</param>
        private string TerminalHelpIdentifier(Terminal terminal)
        {
            string identifier;

            // The matrix is tested first, and the output is tested by identity before any modulo
            // case, so neither can fall into the growable branches.
            if (terminal == MatrixTerminal)
            {
                identifier = ".matrix";
            }
            else
            {
                // Position in Components minus the two fixed terminals; for example, index 5 gives
                // 3, and 3 % 3 = 0 selects row.
                int adjustedTerminalIndex = Components.IndexOf(terminal) - FixedTerminalCount;
                if (terminal == OutputMatrixTerminal)
                {
                    identifier = ".output matrix";
                }
                else if (adjustedTerminalIndex % NumberOfGrowableTerminals == 0)
                {
                    identifier = ".index (row)";
                }
                else if (adjustedTerminalIndex % NumberOfGrowableTerminals == 1)
                {
                    identifier = ".index (col)";
                }
                else
                {
                    // Remainder 2, and any other remainder including a negative one, ends up here.
                    identifier = ".new element";
                }
            }

            return identifier;
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Appends the dotted identifier to SpecificKind, for example ".index (col)" for a
            // column input.
            return this.SpecificKind + TerminalHelpIdentifier(terminal);
        }
        #endregion

        #region grow support

        /// <inheritdoc />
        public override int FixedTerminalCount
        {
            get
            {
                // The matrix input and the output matrix come before every chunk terminal; both
                // help lookups subtract this count.
                return 2;
            }
        }

        /// <inheritdoc />
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // Every chunk has the same three terminals, whatever chunkIndex is.
            return NumberOfGrowableTerminals;
        }

        /// <inheritdoc />
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // The order row, column, new element matters, because both help lookups map remainders
            // 0, 1 and 2 to these terminals in this order. Row and column are Int32, and the new
            // element is a double to match the double matrix.
            return new List<WireableTerminal>()
            {
                new NodeTerminal(
                    Direction.Input,
                    PFTypes.Int32,
                    RowTerminalIdentifier,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2)),
                new NodeTerminal(
                    Direction.Input,
                    PFTypes.Int32,
                    ColumnTerminalIdentifier,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3)),
                new NodeTerminal(
                    Direction.Input,
                    PFTypes.Double,
                    NewElementTerminalIdentifier,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 4))
            };
        }

        /// <inheritdoc />
        public override int MinimumVerticalChunkCount
        {
            get
            {
                // One chunk is the floor, matching the count set in the constructor.
                return 1;
            }
        }

        /// <inheritdoc/>
        public float TopMargin => Template == ViewElementTemplate.Default
            ? 2 * TerminalHeight
            : 30 + TerminalHeight;

        /// <inheritdoc/>
        public float BottomMargin => Template == ViewElementTemplate.Default
            ? 0.0f
            : ListViewFooterHeight;

        /// <inheritdoc/>
        public float GetVerticalChunkHeight(int chunkIndex) => TerminalHeight * 3;

        /// <inheritdoc/>
        public float OffsetForVerticalChunk(int chunkIndex) => TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();

        /// <inheritdoc/>
        public float NodeHeightForVerticalChunkCount(int chunkCount) => TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;

        /// <inheritdoc/>
        public float TerminalHeight => Template == ViewElementTemplate.Default ? 10 : 15;

        /// <inheritdoc/>
        public float TerminalHotspotVerticalOffset => TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small);
        #endregion

        #region IDfirBuilderNodeProvider
        /// <summary>
        /// Build the Dfir node.
        /// </summary>
        /// <param name="terminalInfo"> The terminal information for the node.</param>
        /// <param name="helper">The instance to help build DFIR nodes.</param>
        /// <returns> The created Dfir node.</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes the current VerticalChunkCount to the DFIR factory, so adding or removing a
            // chunk changes the argument the built node receives.
            return SetMatrixElementsNode.Create(null, VerticalChunkCount);
        }
        #endregion
    }
}
