using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A node for setting the diagonal of a matrix.
    /// </summary>
    /// <remarks>
    /// NodeTerminals Indexes
    /// 0) matrix (input)
    /// 1) output matrix (output)
    /// 2) index (row) (input) 
    /// 3) index (col) (input)
    /// 4) new diagonal (input)
    /// </remarks>
    public class SetMatrixDiagonal : VerticalGrowNode, IViewVerticalGrowNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// These identifiers name the terminals and double as help resource names for the row,
        /// column and new diagonal inputs in CreateDocumentationForTerminal.
        /// </summary>
        private const string MatrixTerminalIdentifier = "matrix";
        private const string RowTerminalIdentifier = "row";
        private const string ColumnTerminalIdentifier = "column";
        private const string NewDiagonalTerminalIdentifier = "new diagonal";
        private const string OutputMatrixTerminalIdentifier = "output matrix";
        
        private const string MatrixTerminalHelpId = "matrix";
        private const string OutputMatrixTerminalHelpId = "output matrix";

        /// <summary>
        /// One fixed input (the matrix) comes before the growable inputs. This value is also the
        /// starting chunk count passed to SetVerticalChunkCount and
        /// ExposeVerticalChunkCountProperty.
        /// </summary>
        private const int FixedInputTerminalCount = 1;
        private const int FixedOutputTerminalCount = 1;

        /// <summary>
        /// Each vertical chunk holds three inputs in the order row, column, new diagonal. Every
        /// modulo-3 mapping from terminal position to role depends on this order.
        /// </summary>
        private const int NumberOfGrowableTerminals = 3;

        private const string ElementName = "SetMatrixDiagonal";

        protected SetMatrixDiagonal()
        {
            // Width must be set before the output hotspot is created, because that hotspot is
            // placed at the node's right edge.
            Width = 40f;
            // The matrix terminal must be added first and the output second. MatrixTerminal,
            // OutputMatrixTerminal and the index-based hotspot updates in EnsureView read them by
            // position 0 and 1.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, MatrixTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small)));
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, OutputMatrixTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1)));

            // 1) Add the one fixed "Growable" terminal upon initialization
            // If we do this in another codepath, we would need also to update BackwardCompatibleDataItem
            this.SetVerticalChunkCount(FixedInputTerminalCount, GrowNodeResizeDirection.RelativeToTopLeft); // this will arrange the terminals for us.
            // Height is recomputed after the first chunk exists, so a new node is sized for one
            // row, column and value group.
            this.RecalculateNodeHeight();
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        #region Accessors

        public Terminal MatrixTerminal
        {
            get
            {
                // This relies on the constructor adding the matrix terminal first.
                return NodeTerminals.ElementAt(0);
            }
        }

        public Terminal OutputMatrixTerminal
        {
            get
            {
                // This relies on the output terminal being added second, right after the matrix.
                return NodeTerminals.ElementAt(1);
            }
        }

        public IEnumerable<Terminal> GrowableInputTerminals
        {
            get
            {
                // The first input is the matrix. Everything after it repeats in groups of three:
                // row, column, new diagonal.
                return InputTerminals.Skip(FixedInputTerminalCount);
            }
        }

        #endregion

        #region Construction

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static SetMatrixDiagonal Create(IElementCreateInfo elementCreateInfo)
        {
            // The parameterless constructor already adds the fixed terminals and the first chunk.
            // Init then applies the parsed or new element state on top of that.
            SetMatrixDiagonal setMatrixDiagonal = new SetMatrixDiagonal();
            setMatrixDiagonal.Init(elementCreateInfo);
            return setMatrixDiagonal;
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Create the documentation for the specified terminal.
        /// </summary>
        /// <param name="terminal">The terminal to create the documentation for.</param>
        /// <returns>The documentation for the specified terminal.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Ensure that the specified terminal belongs to this node.
            if (!ReferenceEquals(terminal.Owner, this))
            {
                // Help is looked up by this node's layout, so a terminal owned by another node
                // cannot be mapped.
                throw new InvalidOperationException();
            }

            string resourceId = string.Empty;
            int index = -1;

            if (ReferenceEquals(terminal, MatrixTerminal))
            {
                // This is a matrix terminal.
                resourceId = MatrixTerminalHelpId;
            }
            else if (terminal.Direction == Direction.Input)
            {
                // This is an input terminal.
                int inputIndex = (Components.IndexOf(terminal) - FixedTerminalCount) % NumberOfGrowableTerminals;
                if (inputIndex == 2)
                {
                    resourceId = NewDiagonalTerminalIdentifier;
                }
                else if (inputIndex == 1)
                {
                    resourceId = ColumnTerminalIdentifier;
                }
                else if (inputIndex == 0)
                {
                    resourceId = RowTerminalIdentifier;
                }
            }
            else
            {
                // This is an output terminal.
                resourceId = OutputMatrixTerminalHelpId;
            }
            // Only the input roles are distinguished by position. Both non-matrix fixed terminals
            // fall through to a single resource.
            return NationalInstruments.Restricted.VI.SourceModel.ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceId, index);
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // When hints has a template hint, we need to update the template of the children terminals
            if (hints.HasTemplateHint())
            {
                // The icon view uses a narrow node with small hotspots. Any other template gets
                // the wider list-view layout below.
                if (Template == ViewElementTemplate.Icon32Bit)
                {
                    Width = 40;
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small);
                    // The output hotspot depends on Width, so Width has to be updated first in
                    // each branch.
                    NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1);
                    NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0, 2);
                    NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0, 3);
                    NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0, 4);
                }
                else 
                {
                    // The list view needs room for labels, so the node widens to 150 and its
                    // hotspots are rebuilt relative to that width.
                    Width = 150;
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
                    NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 1);
                    NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 2);
                    NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 3);
                    NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 4);
                }
                // After the hotspots change, the terminals are re-laid out and the node height is
                // taken from that layout plus the template's footer.
                Height = TerminalHotspots.ArrangeTerminals(this) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds-only change keeps the template, so only the list-view outputs need to
                // be repositioned.
                ArrangeListViewOutputs();
            }
        }

        private string TerminalHelpIdentifier(NationalInstruments.SourceModel.Terminal terminal)
        {
            string identifierValue;
            if (terminal == MatrixTerminal)
            {
                identifierValue = ".matrix";
            }
            else if (terminal == OutputMatrixTerminal)
            {
                identifierValue = ".output matrix";
            }
            else
            {
                // This uses the same position arithmetic as CreateDocumentationForTerminal. A
                // remainder of 0, 1 or 2 selects row, column or new diagonal.
                int inputIndex = Components.IndexOf(terminal) - FixedTerminalCount;
                if (inputIndex%NumberOfGrowableTerminals == 0)
                {
                    identifierValue = ".index (row)";
                }
                else if (inputIndex%NumberOfGrowableTerminals == 1)
                {
                    identifierValue = ".index (col)";
                }
                else // inputIndex%NumberOfGrowableTerminals == 2
                {
                    identifierValue = ".new diagonal";
                }
            }
            return identifierValue;
        }

        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // The result is the node's kind plus a per-terminal suffix, for example the node kind
            // followed by ".index (row)".
            return this.SpecificKind + TerminalHelpIdentifier(terminal);
        }

        /// <summary>
        /// The fixed number of terminals this node has
        /// There are only two fixed NodeTerminals. A matrix terminal and an output matrix terminal
        /// The x,y indexes are in the growable section. 
        /// </summary>
        public override int FixedTerminalCount
        {
            get
            {
                // The matrix and the output matrix are the only fixed terminals. Subtracting 2
                // from a component position gives the offset into the growable groups.
                return 2;
            }
        }

        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // Every chunk has the same size. The chunk index is ignored.
            return NumberOfGrowableTerminals;
        }

        /// <summary>
        /// Returns a new list of the terminals that correspond to the given vertical chunk index.
        /// </summary>
        /// <param name="chunkIndex">The chunk index.</param>
        /// <returns>the wireable terminals</returns>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // We should create the 3 terminals fo the vertical chunk
            return new List<WireableTerminal>()
            {
                // The row index terminal
                new NodeTerminal(Direction.Input, PFTypes.Int32, RowTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2)),
                // The column index terminal
                new NodeTerminal(Direction.Input, PFTypes.Int32, ColumnTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3)),
                // The new element diagonal terminal
                new NodeTerminal(Direction.Input, PFTypes.Double, NewDiagonalTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 4))
            };
        }

        /// <summary>
        /// One fixed terminal upon initialization the minimum terminal count
        /// If we add them in other code path, we need also to update BackwardCompatibleDataItem
        /// </summary>
        public override int MinimumVerticalChunkCount
        {
            get
            {
                // At least one group of inputs always remains. This matches the single chunk added
                // in the constructor.
                return 1;
            }
        }

        #endregion
        
        /// <summary>
        /// Sets the top margin to be appropriate for the style used.
        /// </summary>
        public float TopMargin
        {
            get
            {
                // space for the two fixed input terminals (with 2 chunks of blank space)
                // unless we are listview
                return Template == ViewElementTemplate.ListView ? 30 + TerminalHeight : 2 * TerminalHeight; 
            }
        }
                
        /// <summary>
        /// Sets the bottom margin to be appropriate for the style used.
        /// </summary>
        public float BottomMargin
        {
            get
            {
                // Only the list view reserves space below the last chunk. The icon view adds
                // nothing.
                return Template == ViewElementTemplate.ListView ? ListViewFooterHeight : 0; 
            }
        }

        /// <summary>
        /// The intrinsic height of a vertical chunk.  Each see diagonal elements input terminals
        /// </summary>
        /// <param name="chunkIndex">The zero-based index of the vertical chunk to
        /// measure.</param>
        /// <returns>The intrinsic height.</returns>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            // Each set diagonal element input terminals is three terminal high
            return TerminalHeight * NumberOfGrowableTerminals; 
        }

        /// <summary>
        /// Calculate how much the vertical chunk located at the given index is offset from the
        /// top of the node.With fixed size input terminals
        /// </summary>
        /// <param name="chunkIndex">The index of the vertical chunk.</param>
        /// <returns>The offset from the top of the FunctionNode.  This does not
        /// include the dropdown height.</returns>
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // TopMargin + chunkIndex * Height of a element input terminal group 
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // In icon view with one 30-high chunk, the height is 20 + 30 + 0 = 50. In list view it
            // is 45 + 45 plus the footer.
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }

        /// <summary>
        /// Gets the height of a terminal so that we can correctly size and space the terminals.
        /// </summary>
        public float TerminalHeight
        {
            get
            {
                // Both margins and the chunk heights scale from this value, so changing it resizes
                // the whole node.
                return Template == ViewElementTemplate.ListView ? 15 : 10;
            }
        }

        /// <summary>
        /// Gets the height offset of the hotspot for the terminal within the terminal
        /// </summary>
        public float TerminalHotspotVerticalOffset
        {
            get
            {
                return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small);
            }
        }

        #region DfirBuilder

        /// <summary>
        /// Builds the <see cref="NationalInstruments.Dfir.Node"/> that corresponds to the <see cref="PluginNode.PluginNodeData"/>
        /// and associated <see cref="PluginNodeDataTerminalCollection"/>s so that the compiler can represent the functional flow of the VI.
        /// </summary>
        /// <param name="terminalInfo">
        /// An object of type <see cref="PluginNodeTerminalInfo"/> that provides information about the Dfir terminals on the node.
        /// This must be a <see cref="PluginNodeTerminalInfo"/> because that is what the compiler provides.
        /// </param>
        /// <param name="helper">An object of type <see cref="IPluginNodeDfirBuilderHelper"/> that provides services for building DFIR.</param>
        /// <returns>The <see cref="NationalInstruments.Dfir.Node"/> that this builds.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node only needs the chunk count, which tells it how many row, column
            // and value groups it will receive.
            return NationalInstruments.VI.Dfir.SetMatrixDiagonalNode.Create(null/*targetReference*/, VerticalChunkCount);
        }
        #endregion

        #region Element Properties
        // The set of ---this-class--- only properties

        // A property symbol for the number of chunks
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol =
            ExposeVerticalChunkCountProperty<SetMatrixDiagonal>(FixedInputTerminalCount);

        // The set of ---all inherited--- properties

        /// <summary>
        /// The static property symbol for the NodeTerminals[].
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeReadOnlyVariableNodeTerminalsProperty<SetMatrixDiagonal>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);
        #endregion
    }
}
