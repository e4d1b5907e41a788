using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.Utilities;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// The InitializeArray returns <paramref name="array"/> whose every 
	/// <paramref name = "element" /> entry is initialized to the value of <paramref name="element"/>.
	/// Each entry of <paramref name = "dimension size" /> determines the size of the initialized array in its dimension.
	/// If you wire only one value to <paramref name = "element" /> and one value to <paramref name = "dimension size" />, InitializeArray returns a 1D array.
	/// If you wire only one value to <paramref name = "element" /> and m values to <paramref name = "dimension size" />, InitializeArray returns an m-D array.
	/// </summary>
	public class InitializeArray : VerticalGrowNode, IViewVerticalGrowNode
	{
		private const string ElementTerminalIdentifier = "element";
		private const string InitializedArrayTerminalIdentifier = "outArray";
		private const string DimensionSizeTerminalDesc = "dimension size";

		private const string ElementName = "InitializeArray";
		/// <summary>
		/// Identifies the name of element. 
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(InitializeArray.ElementName, "http://www.vendor.example/LabVIEW.VI"); }
		}

		/// <summary>
		/// Identifies the name of function, 
		/// which is used to create a new <see cref="InitializeArray" /> object.
		/// </summary>
		/// <param name="elementCreateInfo">The interface of element create information.</param>
		/// <returns>A new <see cref="InitializeArray" /> object.</returns>
		[XmlParserFactoryMethod(InitializeArray.ElementName, "http://www.vendor.example/LabVIEW.VI")]
		public static InitializeArray Create(IElementCreateInfo elementCreateInfo)
		{
			var initializeArray = new InitializeArray();
			initializeArray.Init(elementCreateInfo);
			return initializeArray;
		}

		/// <summary>Initializes a new instance of <see cref="InitializeArray"/> with default configuration.</summary>
		protected InitializeArray()
		{
			Width = 40;

			// Add the terminals
			AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, ElementTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.DefaultSizeTerminal, 0)));

			AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, InitializedArrayTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DefaultSizeTerminal, Width, 0)));
						
			this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Outward);
			((IViewVerticalGrowNode)this).RecalculateNodeHeight();
		}

		/// <summary>Sets the new design time bounds.</summary>
		/// <param name="hints">Hints for ensuring the view's major element (arrow/list/decorators).</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint())
			{
				if (Template == ViewElementTemplate.Arrow)
				{
					Width = 40;
					Terminals.ElementAt(0).Hotspot = TerminalHotspots.Input1;
					Terminals.ElementAt(1).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DefaultSizeTerminal, Width, 0);
				}
				else
				{
					Width = 150;
					Terminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
					Terminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 0);
				}				
				
				Height = TerminalHotspots.ArrangeTerminals(this) + BottomMargin;
			}
			else if (hints.HasBoundsHint())
			{
				ArrangeListViewOutputs();
			}
		}

		/// <summary>Gets the input element terminal.</summary>
		/// <returns>The concrete subclass instance of <see cref="Terminal"/>.</returns>
		public Terminal GetElementTerminal()
		{
			return Terminals.ElementAt(0);
		}

		/// <summary>Gets the output initialized array terminal.</summary>
		/// <returns>The concrete subclass instance of <see cref="Terminal"/>.</returns>
		public Terminal GetInitializedArrayTerminal()
		{
			return Terminals.ElementAt(1);
		}
		/// <summary>Gets the ith input dimension size terminal.</summary>
		/// <param name="dimension">The 0-based chunk number of the dimension size terminal to return.
		/// </param>
		/// <returns>The concrete subclass instance of <see cref="Terminal"/>.</returns>
		public Terminal GetDimensionSizeTerminal(int dimension)
		{
			Verifier.Verify(dimension, dimension >= 0 && dimension < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "dimension");
			return Terminals.ElementAt(FixedTerminalCount + dimension);
		}

		/// <summary>Creates the name of a dimension size terminal in the given chunk.</summary>
		/// <param name="chunk">The chunk index (0-based).</param>
		/// <returns>The name of the dimension size terminal in the given chunk.</returns>
		public static string GetDimensionSizeTerminalName(int chunk)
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
			string terminalName;
			if (terminal == GetElementTerminal())
			{
				terminalName = ElementTerminalIdentifier;
			}
			else if (terminal == GetInitializedArrayTerminal())
			{
				terminalName = "initialized array";
			}
			else // terminal is an input dimension size terminal
			{
				terminalName = DimensionSizeTerminalDesc;
			}
			return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, terminalName);
		}

		private string TerminalHelpIdentifier(Terminal terminal)
		{
			if (terminal == GetElementTerminal())
			{
				return ".element";
			}
			else if (terminal == GetInitializedArrayTerminal())
			{
				return ".initialized array";
			}
			else // terminal is an input dimension size terminal
			{
				return ".dimension size";
			}
		}

		/// <summary>
		/// Gets the specific pattern for the terminal specific help identifier.
		/// </summary>
		/// <param name="terminal">The node terminal to get the terminal help identifier for.</param>
		/// <returns>The terminal specific help identifier for the given terminal.</returns>
		public override string TerminalSpecificKind(Terminal terminal)
		{
			return SpecificKind + TerminalHelpIdentifier(terminal);
		}

		/// <summary>
		/// Accepts an <see cref="IElementVisitor"/> and notifies it that it wantts
		/// to visit this element.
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
				vi.VisitInitializeArray(this);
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

		/// <summary>Creates the terminals that will be added to the node when this chunk
		/// is added.</summary>
		/// <param name="chunkIndex">The chunk index at which the terminals will be added.
		/// </param>
		/// <returns>The IList of <see cref="WireableTerminal" /> objects representing the created
		/// terminals.</returns>
		public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
		{
			List<WireableTerminal> terminals = new List<WireableTerminal>();
			terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, DimensionSizeTerminalDesc, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.DefaultSizeTerminal, 0)));
			return terminals;
		}

		/// <summary>Gets a value indicating the number of terminals in this node that are not
		/// owned by vertical chunks.</summary>
		public override int FixedTerminalCount
		{
			get
			{
				return 2;
			}
		}

		/// <summary>Gets the minimum number of chunks allowed.</summary>
		/// <value>The minimum number of vertical chunks allowed.</value>
		public override int MinimumVerticalChunkCount
		{
			get
			{
				return 1;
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

		/// <summary>
		/// Exposes the VerticalChunkCount property for programmatic access.
		/// </summary>
		public static readonly PropertySymbol VerticalChunkCountPropertySymbol =
			ExposeVerticalChunkCountProperty<InitializeArray>(1);

		/// <summary>Exposes the NodeTerminals property for programmatic access.</summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol =
			ExposeReadOnlyVariableNodeTerminalsProperty<InitializeArray>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);

		#region Implementation of IViewVerticalGrowNode

		/// <summary>
		/// Gets the vertical margin from the top of the growable area of the node
		/// before which none of the node is variable height.
		/// </summary>
		public float TopMargin
		{
			get
			{
				var viewElement = (IViewElement)this; // this allows us to always favor the ArrowView or the ListView in spite of the adhoc status
				return viewElement.Template != ViewElementTemplate.ListView ? TerminalHeight * 2 : ListViewHeaderHeight + TerminalHeight;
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

	}
}
