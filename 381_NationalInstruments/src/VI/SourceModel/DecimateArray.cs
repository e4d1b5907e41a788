using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Utilities;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// The DecimateArray that splits an input array into several
	/// decimated output arrays.
	/// </summary>
	public class DecimateArray : VerticalGrowNode, IViewVerticalGrowNode
	{
		private static readonly String ArrayTerminalIdentifier = LocalizationHelpers.NotLocalized("array");
		private static readonly String ElementsTerminalDesc = LocalizationHelpers.NotLocalized("decimated array");

		private const string ElementName = "DecimateArray";
		/// <summary>
		/// Identifies the name of element. 
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(DecimateArray.ElementName, "http://www.vendor.example/LabVIEW.VI"); }
		}

		/// <summary>
		/// Identifies the name of function, 
		/// which is used to create a new <see cref="DecimateArray" /> object.
		/// </summary>
		/// <param name="elementCreateInfo">The interface of element create information.</param>
		/// <returns>A new <see cref="DecimateArray" /> object.</returns>
		[XmlParserFactoryMethod(DecimateArray.ElementName, "http://www.vendor.example/LabVIEW.VI")]
		public static DecimateArray Create(IElementCreateInfo elementCreateInfo)
		{
			var decimateArray = new DecimateArray();
			decimateArray.Init(elementCreateInfo);
			return decimateArray;
		}

		/// <summary>Initializes a new instance of <see cref="DecimateArray"/> with default configuration.</summary>
		protected DecimateArray()
		{
			Width = 40;

			// Add the input terminal
			AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, ArrayTerminalIdentifier, TerminalHotspots.Input1));
			this.SetVerticalChunkCount(2, GrowNodeResizeDirection.Outward);
			// make sure the height of the node is correct
			((IViewVerticalGrowNode)this).RecalculateNodeHeight();
		}

		/// <summary>Gets the input array terminal.</summary>
		/// <returns>The concrete subclass instance of <see cref="Terminal"/>.</returns>
		public Terminal GetArrayTerminal()
		{
			return Terminals.ElementAt(0);
		}

		/// <summary>Gets the ith output elements terminal.</summary>
		/// <param name="elementsNum">The 0-based chunk number of the elements terminal to return.</param>
		/// <returns>The concrete subclass instance of <see cref="Terminal"/>.</returns>
		public Terminal GetElementsTerminal(int elementsNum)
		{
			Verifier.Verify(elementsNum, elementsNum >= 0 && elementsNum < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "elementsNum");
			return Terminals.ElementAt(FixedTerminalCount + elementsNum);
		}

		/// <summary>Creates the name of an elements terminal in the given chunk.</summary>
		/// <param name="chunk">The chunk index (0-based).</param>
		/// <returns>The name of the elements terminal in the given chunk.</returns>
		public static string GetElementTerminalName(int chunk)
		{
			return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, 0);
		}

		/// <summary>
		/// Creates the documentation for the given terminal.
		/// </summary>
		/// <param name="terminal">The terminal to create the documentation for.</param>
		/// <returns>Returns a IDocumentation object for the terminal.</returns>
		public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
		{
			if (terminal.Owner != this)
				throw new InvalidOperationException();
			string terminalName = terminal.Direction == Direction.Input ? "array" : "decimated array";
			return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, terminalName);
		}

		private string TerminalHelpIdentifier(Terminal terminal)
		{
			return terminal.Direction == Direction.Input ? ".array" :
														   ".decimated array";
		}

		/// <summary>
		/// Gets the specific pattern for the terminal specific help identifier.
		/// </summary>
		/// <param name="terminal">The node terminal to get the terminal help identifier for.</param>
		/// <returns>The terminal specific help identifier for the given terminal.</returns>
		/// <value>The specific kind pattern.</value>
		public override string TerminalSpecificKind(Terminal terminal)
		{
			return SpecificKind + TerminalHelpIdentifier(terminal);
		}
		
		/// <summary>
		/// Exposes the VerticalChunkCount property for programmatic access.
		/// </summary>
		public static readonly PropertySymbol VerticalChunkCountPropertySymbol =
			ExposeVerticalChunkCountProperty<DecimateArray>(2);

		/// <summary>Exposes the NodeTerminals property for programmatic access.</summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol =
			ExposeReadOnlyVariableNodeTerminalsProperty<DecimateArray>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);

		/// <summary>Creates the terminals that will be added to the node when this chunk
		/// is added.</summary>
		/// <param name="chunkIndex">The chunk index at which the terminals will be added.
		/// </param>
		/// <returns>The IList of <see cref="WireableTerminal" /> objects representing the created
		/// terminals.</returns>
		public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
		{
			List<WireableTerminal> terminals = new List<WireableTerminal>();
			terminals.Add(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, ElementsTerminalDesc, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DefaultSizeTerminal, Width, 0)));
			return terminals;
		}

		/// <summary>Gets a value indicating the number of terminals in this node that are not
		/// owned by vertical chunks.</summary>
		public override int FixedTerminalCount
		{
			get
			{
				return 1;
			}
		}

		/// <summary>Gets the minimum number of chunks allowed.</summary>
		/// <value>The minimum number of vertical chunks allowed.</value>
		public override int MinimumVerticalChunkCount
		{
			get
			{
				return 2;
			}
		}

		/// <summary>
		/// Gets the number of terminals in the indicated chunk.
		/// </summary>
		/// <param name="chunkIndex">Index of the chunk.</param>
		/// <returns>The number of terminals.</returns>
		public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
		{
			return 1;
		}

		#region Implementation of IViewVertialGrowNode

		/// <summary>
		/// Called to allow the element's view by informing the element of certain hints.
		/// </summary>
		/// <param name="hints">The hints being passed to the element.</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint())
			{
				if (Template == ViewElementTemplate.Arrow)
				{
					Width = 40;
					GetArrayTerminal().Hotspot = TerminalHotspots.Input1;
				}
				else
				{
					Width = 150;
					GetArrayTerminal().Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
				}

				Height = TerminalHotspots.ArrangeTerminals(this) + BottomMargin;
			}
			else if (hints.HasBoundsHint())
			{
				ArrangeListViewOutputs();
			}			
		}

		/// <summary>
		/// Gets the vertical margin from the top of the growable area of the node
		/// before which none of the node is variable height.
		/// </summary>
		public float TopMargin
		{
			get
			{
				var viewElement = (IViewElement)this; // this allows us to always favor the ArrowView or the ListView in spite of the adhoc status
				return viewElement.Template != ViewElementTemplate.ListView ? TerminalHeight : ListViewHeaderHeight + TerminalHeight;
			}
		}

		/// <summary>
		/// Gets the vertical margin from the bottom of the growable area of the
		/// node after which none of the node is variable height.
		/// </summary>
		public float BottomMargin
		{
			get
			{
				var viewElement = (IViewElement)this; // this allows us to always favor the ArrowView in spite of the adhoc status
				if (viewElement.Template != ViewElementTemplate.ListView)
				{
					return 0f;
				}
				return ListViewFooterHeight;

			}
		}

		/// <summary>Gets the height at which the chunk should be laid out.</summary>
		/// <param name="chunkIndex">Index of the chunk.</param>
		/// <returns>The vertical height.</returns>
		public float GetVerticalChunkHeight(int chunkIndex)
		{
			return TerminalHeight;
		}

		/// <summary>Gets the vertical offset from the top of the node to the beginning
		/// of the indicated chunk.</summary>
		/// <param name="chunkIndex">Index of the chunk.</param>
		/// <returns>The vertical offset from the top of the node.</returns>
		public float OffsetForVerticalChunk(int chunkIndex)
		{
			return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
		}

		/// <summary>Gets the height needed to show the given number of chunks.</summary>
		/// <param name="chunkCount">The number of chunks.</param>
		/// <returns>The vertical height.</returns>
		public float NodeHeightForVerticalChunkCount(int chunkCount)
		{
			return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
		}

		/// <summary>Gets the terminal height.</summary>
		public float TerminalHeight
		{
			get
			{
				var viewElement = (IViewElement)this; // this allows us to always favor the ArrowView or the ListView in spite of the adhoc status
				return viewElement.Template == ViewElementTemplate.ListView ? 15 : 10;
			}
		}

		/// <summary>Gets the vertical location of the terminal's hotspot origin.</summary>
		public float TerminalHotspotVerticalOffset
		{
			get
			{
				return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.DefaultSizeTerminal);
			}
		}

		#endregion

		/// <summary>
		/// Accepts an <see cref="IElementVisitor"/> and notifies it that it wants to visit this element.
		/// </summary>
		/// <param name="visitor">The <see cref="IElementVisitor"/> to visit this element.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			IVirtualInstrumentVisitor vi = visitor as IVirtualInstrumentVisitor;
			if (vi != null)
			{
				// if the visitor needs to call the base visit function, do it before
				if (vi.BaseCalling == ElementVisitorBaseCalling.BeforeVisit)
				{
					base.AcceptVisitor(visitor);
				}

				vi.VisitDecimateArray(this);

				// if the visitor needs to call the base visit function, do it after
				if (vi.BaseCalling == ElementVisitorBaseCalling.AfterVisit)
				{
					base.AcceptVisitor(visitor);
				}
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}
	}
}
