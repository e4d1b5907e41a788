/*
 * Defines a growable node that joins a variable number of 1D double-array inputs into one 2D
 * double-array output. It builds on VerticalGrowNode: the single fixed output is always at
 * terminal index 0, and each vertical chunk adds exactly one input after it. The layout overrides
 * (margins, chunk height, offsets and node height) depend on whether the template is icon or list
 * view. The AppendMode property is recorded in the transaction system so it can be undone. The
 * property is copied onto the BuildMatrixNode created for compiling, together with the chunk
 * count.
 */
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using System.Xml.Linq;
using NationalInstruments.Restricted.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.SourceModel
{
	public class BuildMatrix : VerticalGrowNode, IDfirBuilderNodeProvider
	{
		private const string MatrixOutTerminalIdentifier = "appended matrix";
		private const string ElementTerminalIdentifier = "element";
		private const string MatrixOutTerminalHelpId = "appended matrix";
		/// <summary>
		/// Number of terminals that don't grow. It also serves as the minimum chunk count, the
		/// offset of the first growable terminal, and one past the output's index.
		/// </summary>
		private const int FixedOutputTerminalCount = 1;	
		
		protected BuildMatrix()
		{
			Width = 40;
			AddComponent(new NodeTerminal(Direction.Output, SolvaNia.DoubleArray2D, MatrixOutTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width)));
			// Starts with one input chunk, so the node always has at least one element terminal,
			// which EnsureView relies on.
			this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Grow);
			this.RecalculateNodeHeight();
		}
		
		private const string ElementName = "BuildMatrix";
		private BuildMatrixMode _mode;
		
		/// <summary>
		/// Serialized as an enum, with the enum's default as the default value.
		/// </summary>
		public static readonly PropertySymbol AppendModePropertySymbol = Element.ExposeStaticProperty<BuildMatrix>(
				"AppendMode",
				obj => obj.AppendMode,
				(obj, value) => obj.AppendMode = (BuildMatrixMode)value,
				PropertySerializers.CreateEnumSerializer<BuildMatrixMode>(), default(BuildMatrixMode));

		public BuildMatrixMode AppendMode
		{
			get { return _mode; }
			set
			{
				// Setting the same value does nothing. A change is enlisted with the old and new
				// values, and the undo/redo callback writes the field directly so it doesn't
				// enlist again.
				var oldValue = _mode;
				if (_mode != value)
				{
					_mode = value;
					TransactionRecruiter.EnlistPropertyItem(this, nameof(AppendMode), 
					oldValue, _mode, 
					(mode, _) =>
					{
						_mode = mode;
					}, 
					TransactionHints.Semantic);

				}
			}
		}
	   
		public static readonly PropertySymbol VerticalChunkCountPropertySymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<BuildMatrix>(FixedOutputTerminalCount);

		public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

		/// <summary>
		/// With one fixed terminal this is index 0, the output.
		/// </summary>
		public NodeTerminal MatrixOutTerminal => NodeTerminals.ElementAt(FixedOutputTerminalCount - 1);
		/// <summary>
		/// Skips the fixed output. For example, index 0 gives the first element input at terminal
		/// index 1.
		/// </summary>
		public NodeTerminal GetGrowableTerminal(int index) => this.NodeTerminals.ElementAt(FixedOutputTerminalCount + index);

		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static BuildMatrix Create(IElementCreateInfo elementCreateInfo)
		{
			var node = new BuildMatrix();
			node.Initialize(elementCreateInfo);
			return node;
		}


		public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
		{
			// Only this node's own terminals are documented. A foreign terminal throws.
			if (terminal.Owner != this)
			{
				throw new InvalidOperationException();
			}

			string resourceName;
			int elementNumber = -1;
			if (terminal == MatrixOutTerminal)
			{
				resourceName = MatrixOutTerminalHelpId;
			}
			else
			{
				// Turns the terminal's component position into an element number by subtracting
				// the fixed count. For example, a terminal at position 3 becomes element 2.
				elementNumber = Components.IndexOf(terminal) - FixedTerminalCount;
				resourceName = "element {0}";
			}

			return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceName, elementNumber);
		}

		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint())
			{
				if (Template == ViewElementTemplate.Icon)
				{
				Width = 40;
				// Sets hotspots for the output and the first element input only. ArrangeTerminals
				// then places the inputs, and its result plus the bottom margin becomes the
				// height.
				this.NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width);
				this.NodeTerminals.ElementAt(FixedOutputTerminalCount).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small);
				}
				else
				{
					// List view widens the node to 150 and uses hotspots below the list header.
					Width = 150;
					this.NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight);
					this.NodeTerminals.ElementAt(FixedOutputTerminalCount).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight);
				}
				Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Inputs) + BottomMargin;
			}
			else if (hints.HasBoundsHint())
			{
				ArrangeListViewOutputs();
			}
		}

		private string TerminalHelpIdentifier(Terminal terminal)
		{
			// The output gets ".appended matrix" and every input shares ".element".
			// TerminalSpecificKind appends this to SpecificKind.
			return Equals(terminal, MatrixOutTerminal) ? 
				FormattableString.Invariant($".{MatrixOutTerminalIdentifier}") : 
				FormattableString.Invariant($".{ElementTerminalIdentifier}");
		}

		public override string TerminalSpecificKind(Terminal terminal)
		{
			return String.Concat(SpecificKind, TerminalHelpIdentifier(terminal));
		}

		public override int FixedTerminalCount => FixedOutputTerminalCount;
		/// <summary>
		/// One terminal per chunk, so the number of inputs equals the chunk count.
		/// </summary>
		public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex) { return 1; }
		public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
		{
			// Each new chunk gets a fresh 1D double-array input with a small-size input hotspot.
			return new List<WireableTerminal> { new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, ElementTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small)) };
		}

		public override int MinimumVerticalChunkCount { get { return FixedOutputTerminalCount; } }

		public override float TopMargin
		{
			get
			{
				var  ret = 0;
				if (Template == ViewElementTemplate.ListView)
				{
					// In list view this is 30 + 15 = 45. In icon view there is no top margin.
					ret = 30 + (int)TerminalHeight;
				}
				return ret;
			}
		}

		public override float BottomMargin
		{
			get
			{
				var ret = 0f;
				if (Template == ViewElementTemplate.ListView)
				{
				   
					ret = ListViewFooterHeight;
				}
				return ret;
			}
		}

		/// <summary>
		/// Truncates TerminalHeight: 15 in list view, 10 in icon view.
		/// </summary>
		public override float GetVerticalChunkHeight(int chunkIndex) { return (int)TerminalHeight;}
		public override float OffsetForVerticalChunk(int chunkIndex)
		{
			// Chunks are stacked below the top margin. In icon view the top margin is 0, so chunk
			// 2 starts at 2 times the fixed chunk height.
			return TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
		}
		public override float NodeHeightForVerticalChunkCount(int chunkCount)
		{
			// In icon view both margins are 0, so the height is just the chunk count times the
			// chunk height.
			return TopMargin + chunkCount*(this.GetFixedSizeVerticalChunkHeight()) + BottomMargin;
		}
		public override float TerminalHeight => 
			(Template == ViewElementTemplate.ListView) ? 15 : 10;

		public override float TerminalHotspotVerticalOffset => TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small);
		
		#region Dfir node creation
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// The compiled node gets the current chunk count and append mode. Changes made after
			// building are not carried over.
			var ret = BuildMatrixNode.Create(null, VerticalChunkCount);
			ret.AppendMode = AppendMode;
			return ret;
		}
		#endregion

		/// <summary>
		/// Variable terminals property, because the terminal list grows and shrinks with the chunk
		/// count.
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<BuildMatrix>(
				PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);
	}
}
