/*
 * Defines a growable diagram node with one 2D double matrix input. Each vertical chunk adds a row
 * index input, a column index input and an element output. The constructor adds the matrix
 * terminal first, so it holds component index 0 and each chunk's three terminals follow in order.
 * Help and kind lookups recover a terminal's role from that position modulo three, and help text
 * is keyed on direction for outputs. Layout members size the node per template, EnsureView
 * re-places terminals when the template changes, and BuildDfirNode passes the chunk count to the
 * compiled node.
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
	public class GetMatrixElements : VerticalGrowNode, IViewVerticalGrowNode, IViewElement, IVerticalGrowNode, IGrowNode, NationalInstruments.Compiler.IDfirBuilderNodeProvider
	{
		/// <summary>
		/// The argument 1 matches the one chunk the constructor creates.
		/// </summary>
		public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<GetMatrixElements>(1);
		public static readonly PropertySymbol NodeTerminalsPropertySymbol =
			ExposeReadOnlyVariableNodeTerminalsProperty<GetMatrixElements>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

		private const string MatrixTerminalIdentifier = "matrix";
		private const string RowTerminalIdentifier = "row";
		private const string ColumnTerminalIdentifier = "column";
		private const string ElementTerminalIdentifier = "element";
		private const string MatrixTerminalHelpId = "matrix";
		/// <summary>
		/// The matrix input is the only fixed terminal, and FixedTerminalCount returns this value
		/// for the index arithmetic.
		/// </summary>
		private const int FixedInputTerminalCount = 1;
		private const int FixedOutputTerminalCount = 0;
		/// <summary>
		/// Each chunk holds exactly three terminals, in the order row, column, element; the role
		/// lookups depend on both the count and the order.
		/// </summary>
		private const int NumberOfGrowableTerminals = 3;
		private const string ElementName = "GetMatrixElements";

		/// <summary>
		/// The XML parser uses this factory, and Init runs after the constructor has built the
		/// matrix terminal and first chunk.
		/// </summary>
		[XmlParserFactoryMethod(GetMatrixElements.ElementName, VisualInstrument.Namespace)]
		public static GetMatrixElements Create(IElementCreateInfo elementCreateInfo)
		{
			var element = new GetMatrixElements();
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

		protected GetMatrixElements()
		{
			Width = 40;
			// Adding the matrix terminal before setting the chunk count keeps it at index 0, as
			// MatrixTerminal and the modulo lookups require. The height is recalculated after the
			// chunk exists.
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
		/// There are no fixed outputs, so every output is growable.
		/// </summary>
		public IEnumerable<Terminal> GrowableOutputTerminals { get { return OutputTerminals.Skip(0); } }

		public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
		{
			// Document as much as we can; use fallthrough to generic node/param help where appropriate.
			if (terminal.Owner != this)
			{
				// Terminals from other nodes are rejected.
				throw new InvalidOperationException();
			}
			string matchingTerminalId = String.Empty;
			int helpIndex = -1;
			if (terminal == MatrixTerminal)
			{
				matchingTerminalId = MatrixTerminalHelpId;
			}
			else if (terminal.Direction == Direction.Input)
			{
				// For inputs, remainder 0 is row and 1 is column. For example, the third chunk's
				// row input is at component index 7, and (7 - 1) % 3 = 0.
				var terminalTypeIndex = (ListHelper.IndexOf(Components, terminal) - FixedTerminalCount) % NumberOfGrowableTerminals;
				if (terminalTypeIndex == 1)
				{
					matchingTerminalId = ColumnTerminalIdentifier;
				}
				if (terminalTypeIndex == 0)
				{
					matchingTerminalId = RowTerminalIdentifier;
				}
			}
			else // Output
			{
				// Every output terminal gets element help, whichever chunk it belongs to.
				matchingTerminalId = ElementTerminalIdentifier;
			}
			return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, matchingTerminalId, helpIndex);
		}

		public override void EnsureView(EnsureViewHints hints)
		{
			// On a template change, the width and matrix hotspot are chosen per view, the
			// terminals are arranged, and the height is their extent plus the bottom margin.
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
				// A bounds-only change just re-lays the list view outputs.
				this.ArrangeListViewOutputs();
			}
		}

		/// <summary>
		/// Uses the same modulo-three rule as help lookup. For example, the second chunk's output
		/// at component index 6 gives (6 - 1) % 3 = 2, which yields ".element".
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
					return ".element";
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
		/// The terminal count is the same for every chunk.
		/// </summary>
		public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
		{
			return NumberOfGrowableTerminals;
		}

		/// <summary>
		/// Called for each new chunk. The order row, column, element fixes the modulo-three roles,
		/// and the output hotspot uses the current Width.
		/// </summary>
		public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
		{
			return new List<WireableTerminal>
            {
                new NodeTerminal(Direction.Input, PFTypes.Int32, RowTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Regular, fullTerminalOffsetWithinIcon: 1)),
                new NodeTerminal(Direction.Input, PFTypes.Int32, ColumnTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Regular, fullTerminalOffsetWithinIcon: 2)),
                new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, ElementTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Regular, Width, fullTerminalOffsetWithinIcon: 1))
            };
		}

		public override int MinimumVerticalChunkCount
		{
			get
			{
				// 3 / 3 evaluates to 1, so at least one chunk always remains.
				return NumberOfGrowableTerminals / NumberOfGrowableTerminals;
			}
		}

		/// <summary>
		/// 20 in icon view (2 * 10) and 45 in list view (30 + 15).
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
		/// This adds the footer height in list view only, and EnsureView adds it to the arranged
		/// height.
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

		public float OffsetForVerticalChunk(int chunkIndex)
		{
			// Chunk n starts at the top margin plus n fixed chunk heights.
			return TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
		}

		public float NodeHeightForVerticalChunkCount(int chunkCount)
		{
			// For three chunks in list view with fixed chunk height h, this gives 45 + 3h plus the
			// footer height.
			return TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + BottomMargin;
		}

		/// <summary>
		/// The row height that TopMargin and chunk height are built from.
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
			// Only the chunk count reaches the compiled node; terminalInfo and helper are not
			// used.
			return Dfir.GetMatrixElementsNode.Create(null, VerticalChunkCount);
		}
	}
}
