/*
 * Models a delete-from-array node whose terminals come in a fixed block of four followed by one
 * index input per array dimension. The fixed block is array in, length, array out and deleted
 * portion, at indices 0 to 3. Rank controls the index block. Its setter inserts or removes index
 * terminals at the end of the block, re-stacks them vertically, updates height and records the
 * change in the transaction. EnsureView rebuilds all hotspots and the size for either the icon
 * template or the list-view template. The documentation lookup and help identifiers are derived
 * from which terminal is passed, with index terminals resolved by their position after the fixed
 * four.
 */
using System;
using System.Xml.Linq;
using System.Globalization;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.SourceModel
{
	/// <include file='VISourceModel.doc.xml' path='doc/class[@name="DeleteFromArray"]/summary/node()'/>
	public class DeleteFromArray : GrowNode, IRankAdaptiveNode
	{
		private const string ElementName = "DeleteFromArray";

		/// <summary>
		/// Gets the XmlElementName for a DeleteFromArray element.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
		}

		/// <summary>
		/// Index terminals are named index0, index1 and so on, always formatted with the invariant
		/// culture so the identifiers do not vary by locale.
		/// </summary>
		private const string _indexTerminalIdentifierFormat = "index{0}";

		private const string InputArrayTerminalIdentifier = "inArray";
		private const string LengthTerminalIdentifier = "length (1)";
		private const string OutputArrayTerminalIdentifier = "outArray";
		private const string DeletedPortionTerminalIdentifier = "deleted";
		/// <summary>
		/// Terminals at indices 0 to 3 are the fixed ones; index terminals start at this offset in
		/// GetIndexTerminal, the Rank setter, documentation lookup and EnsureView.
		/// </summary>
		private const int FixedTerminalCount = 4;
		private const int LengthTerminalDefaultValue = 1;
		/// <summary>
		/// Starts at 1 to match the single index terminal created by the constructor and the
		/// default of RankPropertySymbol.
		/// </summary>
		private int _rank = 1;

		/// <summary>
		/// Creates a new instance of the DeleteFromArray class with the specified arguments.
		/// </summary>
		/// <param name="elementCreateInfo">Contains initial information about this element.</param>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static DeleteFromArray Create(IElementCreateInfo elementCreateInfo)
		{
			var node = new DeleteFromArray();
			node.Initialize(elementCreateInfo);
			return node;
		}

		/// <include file='VISourceModel.doc.xml' path='doc/class[@name="DeleteFromArray"]/constructor[@name="DeleteFromArray()"]/*' />
		protected DeleteFromArray()
		{
			// Height covers 3 + Rank small rows: rows 0 and 2 hold the fixed terminals and index
			// terminals start at row 3, so Rank 1 gives four rows.
			Bounds = new SMRect(Left, Top, 40, TerminalHotspots.HeightForTerminalSize(TerminalSize.Small) * (3 + Rank));
			// The order of these AddComponent calls fixes the indices read by ArrayInTerminal,
			// LengthTerminal, ArrayOutTerminal and DeletedPortionTerminal.
			AddComponent(new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, InputArrayTerminalIdentifier,
				TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0)));
			AddComponent(new NodeTerminal(Direction.Input, SolvaNia.Int32, LengthTerminalIdentifier,
				TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2)));
			AddComponent(new NodeTerminal(Direction.Output, SolvaNia.DoubleArray1D, OutputArrayTerminalIdentifier,
				TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0)));
			AddComponent(new NodeTerminal(Direction.Output, SolvaNia.Double, DeletedPortionTerminalIdentifier,
				TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 2)));
			// The first index terminal is added last so it sits at FixedTerminalCount, where the
			// Rank setter appends further index terminals.
			string indexTerminalIdentifier = string.Format(CultureInfo.InvariantCulture, _indexTerminalIdentifierFormat, 0);
			AddComponent(new NodeTerminal(Direction.Input, SolvaNia.Int32, indexTerminalIdentifier,
				TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3)));
		}

		/// <include file='VISourceModel.doc.xml' path='doc/property[@name="ArrayInTerminal"]/summary/node()'/>
		public NodeTerminal ArrayInTerminal
		{
			get
			{
				return NodeTerminals.ElementAt(0);
			}
		}

		/// <include file='VISourceModel.doc.xml' path='doc/property[@name="LengthTerminal"]/summary/node()'/>
		public NodeTerminal LengthTerminal
		{
			get
			{
				return NodeTerminals.ElementAt(1);
			}
		}
		
		/// <include file='VISourceModel.doc.xml' path='doc/property[@name="ArrayOutTerminal"]/summary/node()'/>
		public NodeTerminal ArrayOutTerminal
		{
			get
			{
				return NodeTerminals.ElementAt(2);
			}
		}
		
		/// <include file='VISourceModel.doc.xml' path='doc/property[@name="DeletedPortionTerminal"]/summary/node()'/>
		public NodeTerminal DeletedPortionTerminal
		{
			get
			{
				return NodeTerminals.ElementAt(3);
			}
		}
		
		/// <include file='VISourceModel.doc.xml' path='doc/method[@name="GetIndexTerminal(System.Int32)"]/summary/node()'/>
		public NodeTerminal GetIndexTerminal(int dimension)
		{
			// dimension is zero-based and must be below Rank; dimension 1 of a 2D node returns
			// terminal index 5.
			Verifier.Verify(
				dimension, dimension >= 0 && dimension < Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");
			return NodeTerminals.ElementAt(FixedTerminalCount + dimension);
		}

		/// <include file='VISourceModel.doc.xml' path='doc/method[@name="CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal)"]/*' />
		/// <exception cref="InvalidOperationException"><paramref name="terminal"/> is owned by a different element.</exception>
		public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
		{
			if (terminal.Owner != this)
			{
				throw new InvalidOperationException();
			}
			string sourceTerminal;
			// Stays -1 unless the multi-dimensional branch supplies a substitution from the
			// named-index conversion.
			int terminalSubstitution = -1;
			if (terminal == ArrayInTerminal)
			{
				sourceTerminal = "array";
			}
			else if (terminal == ArrayOutTerminal)
			{
				sourceTerminal = "array w subset deleted";
			}
			else if (terminal == DeletedPortionTerminal)
			{
				sourceTerminal = "deleted portion";
			}
			else if (terminal == LengthTerminal)
			{
				sourceTerminal = LengthTerminalIdentifier;
			}
			else if (Rank == 1)
			{
				// Any terminal not matched above is an index terminal, and with a single dimension
				// the plain index resource is enough.
				sourceTerminal = "index";
			}
			else
			{
				// The index position is the terminal's component position minus the four fixed
				// terminals, e.g. the second index terminal gives 1, which is converted together
				// with Rank into a resource name and substitution.
				var indexTerminalIndexPair = ArrayDocumentationHelpers.HandleCommonNamedIndexConversion(Components.IndexOf(terminal) - FixedTerminalCount, Rank);
				sourceTerminal = indexTerminalIndexPair.ResourceName;
				terminalSubstitution = indexTerminalIndexPair.TerminalSubstitution;
			}
				
			return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, sourceTerminal, terminalSubstitution);
		}

		private string TerminalHelpIdentifier(Terminal terminal)
		{
			string sourceTerminal;
			if (terminal == ArrayInTerminal)
			{
				sourceTerminal = "array";
			}
			else if (terminal == ArrayOutTerminal)
			{
				sourceTerminal = "array with subset deleted";
			}
			else if (terminal == DeletedPortionTerminal)
			{
				sourceTerminal = "deleted portion";
			}
			else if (terminal == LengthTerminal)
			{
				sourceTerminal = "length";
			}
			else
			{
				sourceTerminal = "index";
			}

			// Every index terminal shares the ".index" suffix regardless of dimension; only the
			// documentation lookup distinguishes dimensions.
			return "." + sourceTerminal;
		}
		
		/// <include file='VISourceModel.doc.xml' path='doc/method[@name="TerminalSpecificKind(NationalInstruments.SourceModel.Terminal)"]/*' />
		public override string TerminalSpecificKind(Terminal terminal)
		{
			return SpecificKind + TerminalHelpIdentifier(terminal);
		}
		
		/// <summary>
		/// Returns the suggested literal value or null for the specified terminal if this element does not support default values for the terminal.
		/// </summary>
		/// <param name="terminal">The terminal for which to return the default value.</param>
		/// <returns>The suggested default value (may be null) or null if this element does not support default values for the specified terminal.</returns>
		public override object GetDefaultValueForTerminal(WireableTerminal terminal)
		{
			// Matching is by identifier, so only the length terminal gets the default of 1; every
			// other terminal defers to the base.
			if (terminal.TerminalIdentifier == LengthTerminalIdentifier)
			{
				return LengthTerminalDefaultValue;
			}
			return base.GetDefaultValueForTerminal(terminal);
		}

		#region Element members
		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="Element.EnsureView(NationalInstruments.SourceModel.EnsureViewHints)"]/*' />
		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint())
			{
				if (Template == ViewElementTemplate.None)
				{
					// The icon layout restores the 40-wide bounds for the current Rank before
					// re-placing every hotspot, so a node switched back from list view regains its
					// original shape.
					Bounds = new SMRect(Left, Top, 40, TerminalHotspots.HeightForTerminalSize(TerminalSize.Small) * (3 + Rank));
					var terminals = NodeTerminals.ToArray();
					terminals[0].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
					terminals[1].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
					terminals[2].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
					terminals[3].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 2);

					// Index terminals are stacked from three small terminal heights down, below
					// the rows used by the fixed terminals.
					TerminalHotspots.ArrangeTerminalsVertically(terminals.Skip(FixedTerminalCount), 3 * TerminalHotspots.SmallTerminalSize, TerminalSize.Small, TerminalVerticalPlacement.Top);
				}
				else
				{
					var terminals = NodeTerminals.ToArray();
					// In list view the two fixed inputs and two fixed outputs occupy list rows 0
					// and 1 on their respective sides.
					terminals[0].Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
					terminals[1].Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 1);
					terminals[2].Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 0);
					terminals[3].Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 1);
					for (uint i = FixedTerminalCount; i < terminals.Length; i++)
					{
						// Index terminals continue on the input side from list row 2, one row per
						// dimension.
						terminals[i].Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 2 + (i - FixedTerminalCount));
					}
					// Height is header plus 2 + Rank large rows plus footer; Rank 2 gives the
					// header, four large rows and the footer.
					Height = ListViewHeaderHeight + TerminalHotspots.LargeTerminalSize * (2 + Rank) + ListViewFooterHeight;
					Width = 150;
				}
			}
			else if (hints.HasBoundsHint())
			{
				ArrangeListViewOutputs();
			}
		}

		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="Element.AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor)"]/*' />
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			var vivisitor = visitor as IVirtualInstrumentVisitor;
			if (vivisitor != null)
			{
				vivisitor.VisitDeleteFromArray(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}
		#endregion

		#region IRankAdaptiveNode members
		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="IRankAdaptiveNode.Rank"]/*' />
		public int Rank
		{
			get
			{
				return _rank;
			}
			set
			{
				// Setting the same rank changes nothing and records no transaction item.
				if (_rank != value)
				{
					int oldRank = _rank;
					int newRank = value;
					int delta = newRank - oldRank;
					bool insert = true;
					// deleteIndex is the first index position that changes: the old rank when
					// growing, the new rank when shrinking.
					int deleteIndex = oldRank;
					if (delta < 0)
					{
						insert = false;
						deleteIndex = oldRank + delta;
					}

					if (insert)
					{
						// Growing from 1 to 3 inserts index1 at terminal index 5 and index2 at 6,
						// so new terminals always follow the existing index block.
						for (int i = 0; i < delta; i++)
						{
							int terminalIndex = FixedTerminalCount + deleteIndex + i;
							string indexTerminalIdentifier = string.Format(CultureInfo.InvariantCulture, _indexTerminalIdentifierFormat, oldRank + i);
							var terminal = new NodeTerminal(Direction.Input, SolvaNia.Int32, indexTerminalIdentifier);
							InsertTerminal(terminalIndex, terminal);
						}
					}
					else
					{
						// Shrinking removes at one fixed position repeatedly because each removal
						// shifts later terminals down; 3 to 1 removes the terminal at index 5
						// twice. Setting 0 removes every index terminal, since no range is checked
						// here.
						int terminalIndex = FixedTerminalCount + deleteIndex;
						for (int i = 0; i < System.Math.Abs(delta); i++)
						{
							RemoveComponent(Terminals.ElementAt(terminalIndex));
						}
					}

					// The new terminals have no hotspot of their own, so the whole index block is
					// re-stacked and its returned extent becomes the height for the current
					// template.
					if (Template == ViewElementTemplate.None)
					{
						Height = TerminalHotspots.ArrangeTerminalsVertically(NodeTerminals.Skip(FixedTerminalCount), 3 * TerminalHotspots.SmallTerminalSize, TerminalSize.Small, TerminalVerticalPlacement.Top);
					}
					else
					{
						Height = TerminalHotspots.ArrangeTerminalsVertically(NodeTerminals.Skip(FixedTerminalCount), ListViewHeaderHeight + 2 * TerminalHotspots.LargeTerminalSize, TerminalSize.Large, TerminalVerticalPlacement.Top) + ListViewFooterHeight;
					}
					_rank = newRank;
					// The undo and redo callback assigns the field directly rather than going
					// through this setter, so replaying it does not insert or remove terminals
					// again.
					TransactionRecruiter.EnlistPropertyItem(this, "Rank", oldRank, newRank, (r, _) => _rank = r, TransactionHints.Semantic);
				}
			}
		}
		#endregion

		#region Exposed Symbols
		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="DeleteFromArray.RankPropertySymbol"]/*' />
		public static readonly PropertySymbol RankPropertySymbol = Element.ExposeStaticProperty<DeleteFromArray>("Rank",
		obj => obj.Rank,
		(obj, value) => obj.Rank = (int)value,
		PropertySerializers.IntegerSerializer,
		1);

		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="DeleteFromArray.NodeTerminalsPropertySymbol"]/*' />
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<DeleteFromArray>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);
		#endregion
	}
}
