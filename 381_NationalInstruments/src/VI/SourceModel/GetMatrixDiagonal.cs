/*
 * Defines a growable diagram node with one 2D double matrix input. Each vertical chunk adds a row
 * index input, a column index input and a 2D double output. The constructor adds the matrix
 * terminal before any chunk exists, so it sits at component index 0 and each chunk's three
 * terminals follow it in order. Help lookup and terminal kind names work out a terminal's role
 * from its position modulo three. The layout members compute margins and chunk heights for each
 * template, EnsureView re-places terminals when the template changes, and BuildDfirNode passes the
 * chunk count to the compiled node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.Shell.Editor;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
	public class GetMatrixDiagonal : VerticalGrowNode, IViewVerticalGrowNode, IViewElement, IVerticalGrowNode, IGrowNode, NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{
		/// <summary>
		/// The argument 1 matches the single chunk the constructor creates.
		/// </summary>
		public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<GetMatrixDiagonal>(1);
		public static readonly PropertySymbol NodeTerminalsPropertySymbol =
			ExposeReadOnlyVariableNodeTerminalsProperty<GetMatrixDiagonal>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

		private const string MatrixTerminalIdentifier = "matrix";
		private const string RowTerminalIdentifier = "row";
		private const string ColumnTerminalIdentifier = "column";
		private const string DiagonalTerminalIdentifier = "diagonal";
		private const string MatrixTerminalHelpId = "matrix";
		/// <summary>
		/// Only the matrix input is fixed: FixedTerminalCount returns this value, and it is
		/// subtracted from component indices before the modulo-three role lookup.
		/// </summary>
		private const int FixedInputTerminalCount = 1;
		private const int FixedOutputTerminalCount = 0;
		/// <summary>
		/// Each chunk holds exactly three terminals in the order row, column, output, and all the
		/// modulo arithmetic below depends on this count and order.
		/// </summary>
		private const int NumberOfGrowableTerminals = 3;
		private const string ElementName = "GetMatrixDiagonal";

		/// <summary>
		/// The XML parser calls this to rebuild the node, and Init applies the creation info after
		/// the constructor has built the default terminals and first chunk.
		/// </summary>
		[XmlParserFactoryMethod(GetMatrixDiagonal.ElementName, VisualInstrument.Namespace)]
		public static GetMatrixDiagonal Create(IElementCreateInfo elementCreateInfo)
		{
			var element = new GetMatrixDiagonal();
			element.Init(elementCreateInfo);
			return element;
		}

		public override System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return System.Xml.Linq.XName.Get(ElementName, VisualInstrument.Namespace);
			}
		}

		protected GetMatrixDiagonal()
		{
			Width = 40;
			// The matrix terminal must be added before the first chunk is created so that it stays
			// at index 0, which MatrixTerminal and the index arithmetic rely on. The height is
			// recalculated only once that chunk exists.
			AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, MatrixTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Regular, fullTerminalOffsetWithinIcon: 0, yOffset: 5)));
			this.SetVerticalChunkCount(1, GrowNodeResizeDirection.DoNotSpecify);
			this.RecalculateNodeHeight();
		}

		/// <summary>
		/// Relies on the matrix terminal being the first node terminal.
		/// </summary>
		public Terminal MatrixTerminal { get { return NodeTerminals.ElementAt(0); } }
		public IEnumerable<Terminal> GrowableInputTerminals { get { return InputTerminals.Skip(1); } }
		/// <summary>
		/// No outputs are fixed, so every output belongs to some chunk.
		/// </summary>
		public IEnumerable<Terminal> GrowableOutputTerminals { get { return OutputTerminals.Skip(0); } }

		public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
		{
			// Document as much as we can; use fallthrough to generic node/param help where appropriate.
			if (terminal.Owner != this)
			{
				// Only terminals owned by this node can be documented.
				throw new InvalidOperationException();
			}
			string matchingTerminalId = String.Empty;
			int helpIndex = -1;
			if (terminal == MatrixTerminal)
			{
				matchingTerminalId = MatrixTerminalHelpId;
			}
			else
			{
				// Component index minus the fixed count, modulo three, gives the role within a
				// chunk. For example, the second chunk's column input is at component index 5, and
				// (5 - 1) % 3 = 1, so column help is used.
				var terminalTypeIndex = (ListHelper.IndexOf(Components, terminal) - FixedTerminalCount) % NumberOfGrowableTerminals;
				if (terminalTypeIndex == 1)
				{
					matchingTerminalId = ColumnTerminalIdentifier;
				}
				else if (terminalTypeIndex == 0)
				{
					matchingTerminalId = RowTerminalIdentifier;
				}
				else
				{
					// Remainder 2 is the chunk's output terminal.
					matchingTerminalId = "matrix diagonal";
				}
			}
			return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, matchingTerminalId, helpIndex);
		}

		public override void EnsureView(EnsureViewHints hints)
		{
			// A template change rebuilds the geometry: the width and matrix hotspot are chosen for
			// the view, then the terminals are arranged and the height becomes their extent plus
			// the bottom margin.
			if (hints.HasTemplateHint())
			{
				// Arrange terminals.
				if (Template == ViewElementTemplate.IconView)
				{
					Width = 40;
					NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Regular, fullTerminalOffsetWithinIcon: 0, yOffset: 5);
				}
				else
				{
					Width = 150;
					NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
				}
				Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Normal) + BottomMargin;
			}
			else if (hints.HasBoundsHint())
			{
				// A bounds change alone only re-lays the list view outputs.
				this.ArrangeListViewOutputs();
			}
		}

		/// <summary>
		/// Builds the suffix for TerminalSpecificKind with the same modulo-three rule as help
		/// lookup. For example, the first chunk's row input at component index 1 gives (1 - 1) % 3
		/// = 0, which yields ".index (row)".
		/// </summary>
		private string TerminalHelpIdentifier(Terminal terminal)
		{
			if (terminal == MatrixTerminal)
			{
				return '.' + MatrixTerminalIdentifier;
			}
			else
			{
				var terminalIndex = ListHelper.IndexOf(Components, terminal) - FixedTerminalCount;
				if ((terminalIndex % NumberOfGrowableTerminals) == 0)
				{
					return ".index (row)";
				}
				else if ((terminalIndex % NumberOfGrowableTerminals) == 1)
				{
					return ".index (col)";
				}
				else
				{
					return ".diagonal";
				}
			}
		}

		public override string TerminalSpecificKind(Terminal terminal)
		{
			return this.SpecificKind + TerminalHelpIdentifier(terminal);
		}

		public override int FixedTerminalCount
		{
			get { return FixedInputTerminalCount; }
		}

		/// <summary>
		/// Every chunk has the same three terminals, whatever its index.
		/// </summary>
		public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
		{
			return NumberOfGrowableTerminals;
		}

		/// <summary>
		/// Called for each new chunk. The returned order row, column, output defines the
		/// modulo-three roles, and the output hotspot is placed at the current Width.
		/// </summary>
		public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
		{
			return new List<WireableTerminal>
            {
                new NodeTerminal(Direction.Input, PFTypes.Int32, RowTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Regular, fullTerminalOffsetWithinIcon: 1)),
                new NodeTerminal(Direction.Input, PFTypes.Int32, ColumnTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Regular, fullTerminalOffsetWithinIcon: 2)),
                new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, DiagonalTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Regular, Width, fullTerminalOffsetWithinIcon: 0))
            };
		}

		public override int MinimumVerticalChunkCount
		{
			get
			{
				// 3 / 3 evaluates to 1, so the node cannot shrink below one chunk.
				return NumberOfGrowableTerminals / NumberOfGrowableTerminals;
			}
		}

		/// <summary>
		/// Icon view gives 2 * 10 = 20, and list view gives 30 + 15 = 45.
		/// </summary>
		public float TopMargin
		{
			get
			{
				if (Template != ViewElementTemplate.ListView)
				{
					return (2 * TerminalHeight);
				}
				else
				{
					return 30 + TerminalHeight;
				}
			}
		}

		/// <summary>
		/// This is zero in icon view and the footer height in list view; EnsureView adds it to the
		/// arranged terminal height.
		/// </summary>
		public float BottomMargin
		{
			get
			{
				if (Template != ViewElementTemplate.ListView)
				{
					return 0;
				}
				else
				{
					return ListViewFooterHeight;
				}
			}
		}

		/// <summary>
		/// 20 in icon view and 30 in list view.
		/// </summary>
		public float GetVerticalChunkHeight(int chunkIndex)
		{
			return TerminalHeight * 2;
		}

		/// <summary>
		/// Chunk n starts at the top margin plus n fixed chunk heights.
		/// </summary>
		public float OffsetForVerticalChunk(int chunkIndex)
		{
			return TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
		}

		/// <summary>
		/// In icon view with two chunks and fixed chunk height h, this gives 20 + 2h + 0.
		/// </summary>
		public float NodeHeightForVerticalChunkCount(int chunkCount)
		{
			return TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + BottomMargin;
		}

		/// <summary>
		/// TopMargin and chunk height both scale from this value: 15 in list view, 10 otherwise.
		/// </summary>
		public float TerminalHeight
		{
			get
			{
				return (Template == ViewElementTemplate.ListView ? 15 : 10);
			}
		}

		public float TerminalHotspotVerticalOffset
		{
			get
			{
				return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Regular);
			}
		}

		public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Dfir.Plugin.IPluginNodeDfirBuilderHelper helper)
		{
			// The compiled node gets the current chunk count, which is the number of row, column
			// and output groups on the node; terminalInfo and helper are not used.
			return Dfir.GetMatrixDiagonalNode.Create(null, VerticalChunkCount);
		}
	}
}
