/*
 * Models a block-diagram node with one array input on the left and a growable column of array
 * outputs on the right, one output per vertical chunk, and lays it out in either an icon or a
 * list-view template. The constructor adds the input first and then sets two chunks, so the input
 * always stays at terminal index 0 and the chunk outputs follow it in order. Layout is split
 * between two paths. EnsureView responds to template changes by resetting width, input hotspot and
 * height. The margin, chunk-height and offset overrides feed the vertical-grow base, which sizes
 * the node as TopMargin plus chunks plus BottomMargin. Documentation and help identifiers
 * distinguish only input versus output, so every chunk output shares one description.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI.Design;

namespace NationalInstruments.VI.SourceModel
{
	/// <include file='VISourceModel.doc.xml' path='doc/class[@name="DecimateArray"]/summary/node()'/>
	public class DecimateArray : VerticalGrowNode, IViewVerticalGrowNode
	{
		/// <summary>
		/// Local XML name shared by the parser factory attribute on Create and by XmlElementName,
		/// so reading and writing use the same element name and namespace.
		/// </summary>
		private const string ElementName = "DecimateArray";
		/// <summary>
		/// Gets the XmlElementName for a DecimateArray element.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
		}
		
		/// <summary>
		/// Creates a new instance of the DecimateArray class with the specified arguments.
		/// </summary>
		/// <param name="elementCreateInfo">Contains initial information about this element.</param>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static DecimateArray Create(IElementCreateInfo elementCreateInfo)
		{
			// Terminals are built by the protected constructor before Initialize receives the
			// create info, so the node already has its input and two chunk outputs at that point.
			var node = new DecimateArray();
			node.Initialize(elementCreateInfo);
			return node;
		}

		/// <summary>
		/// Identifier of the single input terminal; ElementsTerminalDescription below is given to
		/// every chunk output, so outputs are told apart by position, not by identifier.
		/// </summary>
		private const string ArrayTerminalIdentifier = "array";
		private const string ElementsTerminalDescription = "decimated array";

		/// <include file='VISourceModel.doc.xml' path='doc/class[@name="DecimateArray"]/constructor[@name="DecimateArray()"]/*' />
		protected DecimateArray()
		{
			// CreateTerminalsForVerticalChunk places each output hotspot at the current Width, so
			// the width is fixed here before any chunk terminals exist.
			Width = 40;

			// Added before the chunks so it occupies index 0, which ArrayInTerminal and the
			// FixedTerminalCount offset in GetElementsOutTerminal both rely on.
			AddComponent(new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, ArrayTerminalIdentifier, TerminalHotspots.Input1));
			// Two chunks matches MinimumVerticalChunkCount and the default given to
			// VerticalChunkCountPropertySymbol.
			this.SetVerticalChunkCount(2, GrowNodeResizeDirection.Both);
			// Height depends on the chunk count, so it is recomputed only after the count is set.
			RecalculateNodeHeight();
		}
		
		/// <include file='VISourceModel.doc.xml' path='doc/property[@name="ArrayInTerminal"]/summary/node()'/>
		public NodeTerminal ArrayInTerminal
		{
			get
			{
				return NodeTerminals.ElementAt(0);
			}
		}

		/// <include file='VISourceModel.doc.xml' path='doc/method[@name="GetElementsOutTerminal(System.Int32)"]/summary/node()'/>
		public NodeTerminal GetElementsOutTerminal(int chunk)
		{
			// chunk is zero-based and must be below VerticalChunkCount; with two chunks, chunk 1
			// maps to terminal index 2 because the input takes index 0 and each chunk holds
			// exactly one terminal.
			Verifier.Verify(
				chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
			return NodeTerminals.ElementAt(FixedTerminalCount + chunk);
		}
		
		/// <include file='VISourceModel.doc.xml' path='doc/method[@name="CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal)"]/*' />
		/// <exception cref="InvalidOperationException"><paramref name="terminal"/> is owned by a different element.</exception>
		public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
		{
			// Only this node's own terminals can be documented; a terminal from another element
			// throws rather than returning a wrong description.
			if (terminal.Owner != this)
			{
				throw new InvalidOperationException();
			}

			const string inResourceName = "array";
			const string outResourceName = "decimated array";
			// The choice is made by direction alone, so every decimated output, whatever its
			// chunk, gets the same documentation.
			return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, terminal.Direction == Direction.Input ? inResourceName : outResourceName);
		}

		private string TerminalHelpIdentifier(Terminal terminal)
		{
			const string array = ".array";
			const string decimatedArray = ".decimated array";
			// The suffix is appended to SpecificKind in TerminalSpecificKind, giving SpecificKind
			// followed by ".array" for the input and ".decimated array" for any output.
			return terminal.Direction == Direction.Input ? array : decimatedArray;
		}
		
		/// <include file='VISourceModel.doc.xml' path='doc/method[@name="TerminalSpecificKind(NationalInstruments.SourceModel.Terminal)"]/*' />
		public override string TerminalSpecificKind(Terminal terminal)
		{
			return SpecificKind + TerminalHelpIdentifier(terminal);
		}

		#region Element members

		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="Element.AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor)"]/*' />
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Visitors that know about this node type get the specific callback; any other visitor
			// falls back to the base handling.
			var vivisitor = visitor as IVirtualInstrumentVisitor;
			if (vivisitor != null)
			{
				vivisitor.VisitDecimateArray(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="Element.EnsureView(NationalInstruments.SourceModel.EnsureViewHints)"]/*' />
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template change resets width and input hotspot and then recomputes height from the
			// arranged terminals.
			if (hints.HasTemplateHint())
			{
				if (Template == ViewElementTemplate.None)
				{
					// The icon template is 40 wide with the input at its standard first input
					// hotspot; every other template uses the 150-wide list-view layout.
					Width = 40;
					ArrayInTerminal.Hotspot = TerminalHotspots.Input1;
				}
				else
				{
					Width = 150;
					ArrayInTerminal.Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
				}
				// Height is the bottom of the last terminal arranged from the top plus
				// BottomMargin, which adds the list footer only in the ArrayList template.
				Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Top) + BottomMargin;
			}
			else if (hints.HasBoundsHint())
			{
				// When only the bounds change, just the output hotspots are rearranged; width and
				// input position are left as they are.
				ArrangeListViewOutputs();
			}
		}

		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="IViewVerticalGrowNode.TopMargin"]/*' />
		public override float TopMargin
		{
			get
			{
				// One terminal row precedes the first chunk, and in the list template the header
				// is added as well, e.g. ListViewHeaderHeight + 15.
				return (Template != ViewElementTemplate.ArrayList) ? TerminalHeight : ListViewHeaderHeight + TerminalHeight;
			}
		}

		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="IViewVerticalGrowNode.BottomMargin"]/*' />
		public override float BottomMargin
		{
			get
			{
				return Template != ViewElementTemplate.ArrayList ? 0 : ListViewFooterHeight;
			}
		}

		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="IViewVerticalGrowNode.GetVerticalChunkHeight(System.Int32)"]/*' />
		public override float GetVerticalChunkHeight(int chunkIndex)
		{
			// Every chunk has the same height regardless of index, one terminal row.
			return TerminalHeight;
		}

		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="IViewVerticalGrowNode.OffsetForVerticalChunk(System.Int32)"]/*' />
		public override float OffsetForVerticalChunk(int chunkIndex)
		{
			// Chunk offsets grow linearly, so chunk i starts TopMargin plus i fixed chunk heights
			// from the top.
			return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
		}

		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="IViewVerticalGrowNode.NodeHeightForVerticalChunkCount(System.Int32)"]/*' />
		public override float NodeHeightForVerticalChunkCount(int chunkCount)
		{
			// For example, outside the list template two chunks give 10 + 2 × the fixed chunk
			// height + 0.
			return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
		}

		#endregion

		#region IViewVerticalGrowNode members

		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="ViewableVerticalGrowNode.TerminalHeight"]/*' />
		public override float TerminalHeight
		{
			get
			{
				// List-view rows are 15 tall and icon rows 10; TopMargin and
				// GetVerticalChunkHeight both derive from this value.
				return Template == ViewElementTemplate.ArrayList ? 15 : 10;
			}
		}
		
		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="ViewableVerticalGrowNode.TerminalHotspotVerticalOffset"]/*' />
		public override float TerminalHotspotVerticalOffset
		{
			get
			{
				return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small);
			}
		}

		#endregion

		#region IVerticalGrowNode members

		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="VerticalGrowNode.CreateTerminalsForVerticalChunk(System.Int32)"]/summary/node()' />
		public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
		{
			// Each chunk contributes exactly one output, matching
			// GetNumberOfTerminalsInVerticalChunk; its hotspot is set against the current Width,
			// and no row is given here.
			return new List<WireableTerminal>
			{
				new NodeTerminal(Direction.Output, SolvaNia.DoubleArray1D, ElementsTerminalDescription, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width))
			};
		}

		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="VerticalGrowNode.FixedTerminalCount"]/*' />
		public override int FixedTerminalCount
		{
			get
			{
				// Only the array input precedes the chunk outputs, so chunk terminals start at
				// index 1.
				return 1;
			}
		}

		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="VerticalGrowNode.MinimumVerticalChunkCount"]/*' />
		public override int MinimumVerticalChunkCount
		{
			get
			{
				return 2;
			}
		}

		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="VerticalGrowNode.GetNumberOfTerminalsInVerticalChunk(System.Int32)"]/*' />
		public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
		{
			return 1;
		}

		#endregion

		#region Exposed Symbols
		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="VerticalGrowNode.VerticalChunkCountPropertySymbol"]/*' />
		public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<DecimateArray>(2);

		/// <include file='VISourceModel.doc.xml' path='doc/member[@name="DecimateArray.NodeTerminalsPropertySymbol"]/*' />
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<DecimateArray>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);

		#endregion

	}
}
