using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Composition;
using NationalInstruments.DesignTools;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.Utilities;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// The Bundle class that has an input and an output cluster terminal.
	/// </summary>
	public class Bundle : VerticalGrowNode, IViewVerticalGrowNode
	{
		private const string InputClusterTerminalIdentifier = "inCluster";
		private const string OutputClusterTerminalIdentifier = "outCluster";
		private const string InputClusterTerminalDesc = "cluster";
		private const string OutputClusterTerminalDesc = "output cluster";
		private const string ElementTerminalDescription = "element";

		/// <summary>Initializes a new instance of <see cref="Bundle"/> with default configuration.</summary>
		public Bundle()
		{
			Width = 30;

			AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, InputClusterTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.DefaultSizeTerminal, 0)));
			AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, OutputClusterTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.DefaultSizeTerminal, Width, 0)));

			this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Outward);
			this.RecalculateNodeHeight();
		}

		/// <summary>Creates a new instance of <see cref="Bundle"/>.</summary>
		/// <param name="elementCreateInfo">An <see cref="IElementCreateInfo"/> to initialize Bundle's properties.</param>
		/// <returns>A new Bundle.</returns>
		public static Bundle Create(IElementCreateInfo elementCreateInfo)
		{
			Bundle bundle = new Bundle();
			bundle.Init(elementCreateInfo);
			return bundle;
		}

		/// <summary>Gets the input cluster terminal.</summary>
		/// <returns>The concrete subclass instance of <see cref="Terminal"/>.</returns>
		public Terminal GetInputClusterTerminal()
		{
			return Terminals.ElementAt(0);
		}

		/// <summary>Gets the output cluster terminal.</summary>
		/// <returns>The concrete subclass instance of <see cref="Terminal"/>.</returns>
		public Terminal GetOutputClusterTerminal()
		{
			return Terminals.ElementAt(1);
		}

		/// <summary>Gets the ith inner element terminal.</summary>
		/// <param name="chunkNumber">The 0-based chunk number of the element terminal to return.</param>
		/// <returns>The concrete subclass instance of <see cref="Terminal"/>.</returns>
		public Terminal GetElementTerminal(int chunkNumber)
		{
			Verifier.Verify(chunkNumber, chunkNumber >= 0 && chunkNumber < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunkNumber");
			return Terminals.ElementAt(FixedTerminalCount + chunkNumber);
		}

		/// <summary>Creates the name of an element terminal in the given chunk.</summary>
		/// <param name="chunk">The chunk index (0-based).</param>
		/// <returns>The name of the element terminal in the given chunk.</returns>
		public static string GetElementTerminalName(int chunk)
		{
			return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, 0);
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
				vi.VisitBundle(this);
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

		/// <summary>Gets the vertical margin from the top of the growable area of the node
		/// before which none of the node is variable height.</summary>
		public float TopMargin
		{
			get
			{
				return 10f;
			}
		}

		/// <summary>Gets the vertical margin from the bottom of the growable area of the
		/// node after which none of the node is variable height.</summary>
		public float BottomMargin
		{
			get
			{
				var viewElement = (IViewElement)this;
				if (viewElement.Template != ViewElementTemplate.ListView)
				{
					return 0.0f;
				}
				return ListViewFooterHeight;
			}
		}

		/// <summary>
		/// Gets the height at which the chunk should be laid out.
		/// </summary>
		/// <param name="chunkIndex">Index of the chunk.</param>
		/// <returns>The vertical height.</returns>
		public float GetVerticalChunkHeight(int chunkIndex)
		{
			return TerminalHeight;
		}

		/// <summary>Gets the vertical offset from the top of the node to the beginning of the indicated chunk.</summary>
		/// <param name="chunkIndex">Index of the chunk.</param>
		public float OffsetForVerticalChunk(int chunkIndex = 0)
		{
			return TopMargin + chunkIndex * ((IViewVerticalGrowNode)this).GetFixedSizeVerticalChunkHeight();
		}

		/// <summary>Gets the height needed to show the given number of chunks.</summary>
		/// <param name="chunkCount">The number of chunks.</param>
		/// <returns>The vertical height.</returns>
		public float NodeHeightForVerticalChunkCount(int chunkCount)
		{
			return TopMargin + chunkCount * ((IViewVerticalGrowNode)this).GetFixedSizeVerticalChunkHeight() + BottomMargin;
		}

		/// <summary>Gets the terminal height.</summary>
		public float TerminalHeight
		{
			get
			{
				var viewElement = (IViewElement)this;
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
		/// <summary>Exposes the VerticalChunkCount property for programmatic access.</summary>
		public static readonly PropertySymbol VerticalChunkCountProperty =
			ExposeStaticPropertyForLinkedContextPropagation("VerticalChunkCount",
															 (Bundle obj) => obj.VerticalChunkCount,
															 (Bundle obj, object value) => obj.SetVerticalChunkCount((int)value, GrowNodeResizeDirection.Outward),
															 PropertySerializers.IntegerSerializer);
		
		/// <summary>Creates the terminals that will be added to the node when this chunk
		/// is added.</summary>
		/// <param name="chunkIndex">The chunk index at which the terminals will be added.
		/// </param>
		/// <returns>The IList of <see cref="WireableTerminal" /> objects representing the created
		/// terminals.</returns>
		public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
		{
			List<WireableTerminal> terminals = new List<WireableTerminal>();
			terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, ElementTerminalDescription, TerminalHotspots.Input1));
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

	}
}
