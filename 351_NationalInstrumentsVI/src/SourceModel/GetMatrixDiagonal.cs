/*
 * Defines a diagram node with one fixed input, a 2D double array, followed by a growable list of
 * chunks. Each chunk holds an Int32 row input, an Int32 column input and a 2D double array output.
 * The constructor adds the fixed input first and then one chunk through SetVerticalChunkCount, so
 * terminals follow a fixed order: the matrix, then repeating triples. Documentation and help
 * lookups recover a terminal's role from that order with a modulo of three. Layout overrides take
 * margins and chunk heights from the view template, and BuildDfirNode passes the chunk count to
 * the compiled node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
	
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.Restricted;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
	///<summary>
	/// GetMatrixDiagonal class
	///</summary>
    public class GetMatrixDiagonal : VerticalGrowNode, IDfirBuilderNodeProvider
    {
		#region Property Symbols

        /// <summary>
        /// Backing store reveal property for <see cref="VerticalChunkCount"/>
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol =
            ExposeVerticalChunkCountProperty<GetMatrixDiagonal>(1);

        /// <summary>
        /// PropertySymbol for node terminals, needed for attributes.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeReadOnlyVariableNodeTerminalsProperty<GetMatrixDiagonal>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);
		#endregion

        #region Private constant

        /// <summary>
        /// The row, column and diagonal identifiers name the chunk terminals, and the documentation
        /// lookup also uses them as resource names, so renaming one changes both.
        /// </summary>
        private const string MatrixInTerminalIdentifier = "matrix";
        private const string RowTerminalIdentifier = "row";
        private const string ColumnTerminalIdentifier = "column";
        private const string DiagonalTerminalIdentifier = "diagonal";
        private const string MatrixInTerminalHelpId = "matrix";
        /// <summary>
        /// One fixed input, the matrix, comes before every chunk; FixedTerminalCount returns this
        /// value, and the modulo arithmetic subtracts it.
        /// </summary>
        private const int FixedInputTerminalCount = 1;
        private const int FixedOutputTerminalCount = 0;
        /// <summary>
        /// This must equal the number of terminals CreateTerminalsForVerticalChunk builds, because
        /// both role lookups take component positions modulo this value.
        /// </summary>
        private const int NumberOfGrowableTerminals = 3;
		private const string ElementName = "GetMatrixDiagonal";
		#endregion
		
		/// <summary>
		/// Creates and initializes a new instance from the given create info.
		/// </summary>
        [XmlParserFactoryMethod("GetMatrixDiagonal", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static new GetMatrixDiagonal Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction builds the default matrix terminal and first chunk before Initialize
            // applies the create info.
            GetMatrixDiagonal newInstance = new GetMatrixDiagonal();
            newInstance.Initialize(elementCreateInfo);
            return newInstance;
        }

        /// <summary><see cref="Element.XmlElementName"/></summary>
        public override XName XmlElementName
        {
            // The element name and namespace must match the XmlParserFactoryMethod attribute on
            // Create so that saved nodes parse back to this type.
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }
		
		/// <summary>
		/// The default constructor.
		/// </summary>
		protected GetMatrixDiagonal()
		{
			Width = 40;
			// The matrix input must be added before any chunk, because MatrixInTerminal reads
			// NodeTerminals position 0 and the modulo lookups subtract one fixed terminal.
			var matrixIn = new NodeTerminal(Direction.Input, SolvaNia.DoubleArray2D, MatrixInTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0, 5));
            AddComponent(matrixIn);
			// Creates the first row/column/output chunk, which is also the minimum, and grows
			// downward; the height is then recalculated from the chunk layout overrides.
			this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Down);
			this.RecalculateNodeHeight();
		}
		
		#region Properties
		
        /// <summary>
        /// The only node in and output that is not growable, the matrixIn.
        /// </summary>
        public NodeTerminal MatrixInTerminal
        {
            // Depends on the constructor having added the matrix terminal before the chunk
            // terminals.
            get { return NodeTerminals.ElementAt(0); }
        }

        /// <summary>
        /// The growable input terminals
        /// </summary>
        public IEnumerable<NodeTerminal> GrowableInputTerminals
        {
            // Skips the single fixed input, so the result holds only the row and column inputs of
            // every chunk, two per chunk.
            get { return InputTerminals.Skip(FixedTerminalCount).Cast<NodeTerminal>(); }
        }

        /// <summary>
        /// The growable output terminals
        /// </summary>
        public IEnumerable<NodeTerminal> GrowableOutputTerminals
        {
            // No fixed outputs exist, so nothing is skipped and the result is every chunk's
            // output, one per chunk.
            get { return OutputTerminals.Skip(FixedOutputTerminalCount).Cast<NodeTerminal>(); }
        }
		
		#endregion

        /// <summary><see cref="Element.CreateDocumentationForTerminal"/></summary>
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Rejects terminals that belong to another node, so IndexOf below always finds the
            // terminal.
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            string terminalIdentifier = string.Empty;
            int loVariantReportIndex = -1;


            if (terminal == MatrixInTerminal)
            {
                terminalIdentifier = MatrixInTerminalIdentifier;
            }
            else
            {
                // Role comes from the position after the fixed matrix. With the matrix at
                // component 0 and chunk triples after it, components 1, 4, 7 give 0 (row), 2, 5, 8
                // give 1 (column), and 3, 6, 9 give 2 (output).
                int modFactor = (this.Components.IndexOf(terminal) - FixedTerminalCount) % NumberOfGrowableTerminals;

                if (modFactor == 1)
                {
                    terminalIdentifier = ColumnTerminalIdentifier;
                }
                else if (modFactor == 0)
                {
                    terminalIdentifier = RowTerminalIdentifier;
                }
                else
                {
                    // The output case uses this literal as the resource name rather than
                    // DiagonalTerminalIdentifier.
                    terminalIdentifier = "matrix diagonal";
                }
            }

            // -1 is passed as the report index for every terminal of this node.
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, terminalIdentifier, loVariantReportIndex);
        }

        /// <summary><see cref="Element.EnsureView"/></summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the width and matrix hotspot for the new view, and then
            // sets the height from the arranged terminals plus the bottom margin.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    // Icon view is 40 wide, the same as the constructor, and puts the matrix
                    // hotspot back at its icon position.
                    Width = 40;
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0, 5);
                }
                else
                {
                    // List view widens the node to 150 and moves the matrix hotspot below the list
                    // header.
                    Width = 150;
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
                }

                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Top) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds-only change keeps the width and just repositions the outputs.
                ArrangeListViewOutputs();
            }
        }

        private string TerminalHelpIdentifier(NationalInstruments.SourceModel.Terminal terminal)
        {
            string helpIdentifier;

            if (terminal == MatrixInTerminal)
            {
                helpIdentifier = ".matrix";
            }
            else
            {
                // This uses the same modulo mapping as CreateDocumentationForTerminal: remainder 0
                // is row, 1 is column and 2 is the output.
                int modFactor = ((Components.IndexOf(terminal) - FixedTerminalCount) % NumberOfGrowableTerminals);

                if(modFactor == 0)
                {
                    helpIdentifier = ".index (row)";
                }
                else if(modFactor == 1)
                {
                    helpIdentifier = ".index (col)";
                }
                else
                {
                    helpIdentifier = ".diagonal";
                }

            }
            return helpIdentifier;
        }


        /// <summary><see cref="Element.TerminalSpecificKind"/></summary>
        public override String TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // The result is the node kind with the role suffix, for example SpecificKind followed
            // by ".index (col)" for a column input.
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

		/// <see cref="IGrowNode.FixedTerminalCount"/>
        public override int FixedTerminalCount
        {
            get 
            { 
                // Only the matrix input counts as fixed; chunks never include it.
                return FixedInputTerminalCount;
            }
        }

        /// <see cref="VerticalGrowNode.GetNumberOfTerminalsInVerticalChunk"/>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // Every chunk has the same size, whatever its index.
            return NumberOfGrowableTerminals;
        }

        /// <see cref="VerticalGrowNode.CreateTerminalsForVerticalChunk"/>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Every chunk gets the same triple in this order: row, column, then output. The order
            // is what the modulo lookups decode, so reordering these entries would swap the
            // reported roles. The output hotspot uses Width as it is when the chunk is created.
            List<WireableTerminal> terminalList = new List<WireableTerminal>
            {
                new NodeTerminal(Direction.Input, SolvaNia.Int32, RowTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1)),
                new NodeTerminal(Direction.Input, SolvaNia.Int32, ColumnTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2)),
                new NodeTerminal(Direction.Output, SolvaNia.DoubleArray2D, DiagonalTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, this.Width, 0))
            };

            return terminalList;
        }

        /// <summary><see cref="VerticalGrowNode.MinimumVerticalChunkCount" /></summary>
        public override int MinimumVerticalChunkCount
        {
            // Shrinking stops at one chunk, so at least one row/column/output triple always
            // exists.
            get { return 1; }
        }

		/// <summary><see cref="VerticalGrowNode.TopMargin"/></summary>
        public override float TopMargin
        {
            get
            {
                // Icon view reserves two terminal heights above the first chunk: 2 × 10 = 20.
                if (Template != ViewElementTemplate.ListView)
                {
                    return 2 * TerminalHeight;
                }
                // List view reserves 30 plus one terminal height: 30 + 15 = 45.
                return 30 + TerminalHeight;
            }
        }

		/// <summary><see cref="VerticalGrowNode.BottomMargin"/></summary>
        public override float BottomMargin
        {
            get
            {
                if (Template != ViewElementTemplate.ListView)
                {
                    return 0.0f;
                }
                // Only list view adds a footer below the last chunk.
                return this.ListViewFooterHeight;
            }
        }

		/// <summary><see cref="VerticalGrowNode.GetVerticalChunkHeight"/></summary>
        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            // A chunk is two terminal rows tall: 20 in icon view and 30 in list view.
            return TerminalHeight * 2;
        }

		/// <summary><see cref="VerticalGrowNode.OffsetForVerticalChunk"/></summary>
        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            // Chunk positions step by the fixed chunk height h from the top margin; in icon view,
            // chunk 2 starts at 20 + 2h.
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

		/// <summary><see cref="VerticalGrowNode.NodeHeightForVerticalChunkCount"/></summary>
        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // Total height is the top margin, all chunks and the footer; for three chunks in list
            // view that is 45 + 3h + ListViewFooterHeight.
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }

		/// <summary><see cref="VerticalGrowNode.TerminalHeight"/></summary>
        public override float TerminalHeight
        {
            get
            {
                // List view rows are 15 tall and icon view rows are 10, which drives both margins
                // and the chunk height.
                return Template == ViewElementTemplate.ListView ? 15 : 10;
            }
        }

		/// <summary><see cref="VerticalGrowNode.TerminalHotspotVerticalOffset"/></summary>
		public override float TerminalHotspotVerticalOffset
        {
            get
            {
                // Every terminal here is created with TerminalSize.Small, so the offset matches
                // that size.
                return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small);
            }
        }
		
		#region IDfirBuilderNodeProvider

        /// <see cref="IDfirBuilderNodeProvider.BuildDfirNode"/>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// The compiled node is built from the current chunk count, so its shape follows how
			// many row/column/output groups the user has added.
			return Dfir.GetMatrixDiagonalNode.Create(null, this.VerticalChunkCount);
		}

		#endregion        
    }
}
