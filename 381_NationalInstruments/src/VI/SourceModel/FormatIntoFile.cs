/*
 * Defines the FormatIntoFile block-diagram node. It has five fixed terminals: input file path,
 * format string and error in as inputs, and output file path and error out as outputs. After them
 * comes a vertically growable list of inputs, one terminal per chunk. The constructor adds the
 * fixed terminals in a set order, and the accessors, FixedTerminalCount and EnsureView all find
 * them by that index. Layout values (top margin, terminal height, bottom margin) depend on whether
 * the template is List or not. Help lookups map each terminal to a topic, and growable inputs are
 * numbered from 1.
 */
namespace NationalInstruments.VI.SourceModel
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Design;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Security.Permissions;

	using System.Xml.Linq;
	using Antlr.Runtime;
	using System.Linq.Expressions;
	using NationalInstruments;
	using NationalInstruments.Core;
	using NationalInstruments.DataTypes;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.VI.SourceModel.ErrorChecking;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;

	using NationalInstruments.Restricted;

	/// <summary>
	/// Represents a format string element.
	/// </summary>
	public class FormatIntoFile : VerticalGrowNode, NationalInstruments.SourceModel.IViewVerticalGrowNode
	{
		private const string InputFileTerminalIdentifier = "inputFile";
		private const string FormatStringTerminalIdentifier = "formatString";
		private const string ErrorInTerminalIdentifier = "errIn";
		private const string OutputFileTerminalIdentifier = "outputFile";
		private const string ErrorOutTerminalIdentifier = "errOut";
		private const string InputTerminalDesc = "input";
		private const string ElementName = "FormatIntoFile";
		private const string ElementNamespace = "http://www.ni.com/LabVIEW.VI";

		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(ElementName, ElementNamespace);

		/// <summary>
		/// Boilerplate factory method to create a new instance of an element and initialize its contents from an XML fragment.
		/// </summary>
		/// <param name="elementCreateInfo">Information about the element being constructed</param>
		[XmlParserFactoryMethod(ElementName, ElementNamespace)]
		public static FormatIntoFile Create(IElementCreateInfo elementCreateInfo)
		{
			var value = new FormatIntoFile();
			// Init fills the node from the XML fragment. By that point the constructor has already
			// built the five fixed terminals and one input chunk.
			value.Init(elementCreateInfo);
			return value;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FormatIntoFile"/> class.
		/// </summary>
		protected FormatIntoFile()
		{
			// Width is set first because the output hotspots below take Width as their x position.
			Width = 40;
			// The order of these five AddComponent calls fixes terminal indices 0 to 4, which the
			// accessors and FixedTerminalCount = 5 rely on. The last hotspot argument is the row:
			// input file uses row 0, format string sits on top at column 1, and error in uses row
			// 2.
			AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Path, InputFileTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Standard, 0)));
			AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.String, FormatStringTerminalIdentifier, TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Standard, 1)));
			AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Error, ErrorInTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Standard, 2)));
			AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Path, OutputFileTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Standard, Width, 0)));
			AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Error, ErrorOutTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Standard, Width, 2)));
			// One chunk adds a sixth terminal after the fixed five. The height can only be
			// recalculated after the chunk count is set, because it depends on that count.
			this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Bottom);
			this.RecalculateNodeHeight();
		}

		/// <summary>
		/// The Input file terminal.
		/// </summary>
		public Terminal InputFileTerminal
		{
			// This lookup by index is correct only while the constructor's terminal order is kept.
			get { return Terminals.ElementAt(0); }
		}

		/// <summary>
		/// The Format String terminal.
		/// </summary>
		public Terminal FormatStringTerminal
		{
			get { return Terminals.ElementAt(1); }
		}

		/// <summary>
		/// The error in terminal.
		/// </summary>
		public Terminal ErrorInTerminal
		{
			get { return Terminals.ElementAt(2); }
		}

		/// <summary>
		/// The Output file terminal.
		/// </summary>
		public Terminal OutputFileTerminal
		{
			get { return Terminals.ElementAt(3); }
		}

		/// <summary>
		/// The error out terminal.
		/// </summary>
		public Terminal ErrorOutTerminal
		{
			get { return Terminals.ElementAt(4); }
		}

		/// <inheritdoc/>
		public IEnumerable<Terminal> ElementInputTerminals
		{
			// Everything after the fixed five is a chunk input, so with two chunks this returns
			// the terminals at indices 5 and 6.
			get { return Terminals.Skip(FixedTerminalCount); }
		}

		/// <summary>
		/// Creates the specific input terminal name at the
		///  specified chunk number.
		/// </summary>
		/// <param name="chunkNumber">The chunk number</param>
		/// <returns>The terminal name for the given chunk number</returns>
		public string GetInputTerminalName(int chunkNumber)
		{
			// Column 0 is always used, because each chunk holds exactly one terminal (see
			// GetNumberOfTerminalsInVerticalChunk).
			return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunkNumber, 0);
		}

		#region ExposeNodeProperties

		/// <summary>
		/// Number of input chunks for the Format String element.
		/// </summary>
		public static readonly PropertySymbol VerticalChunkCountPropertySymbol =
			VerticalGrowNode.ExposeVerticalChunkCountProperty<FormatIntoFile>(1);

		/// <summary>
		/// Stub Implementation for property symbol on node terminals
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol =
			Node.ExposeReadOnlyVariableNodeTerminalsProperty<FormatIntoFile>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);
		#endregion

		#region Inherited Interfaces

		/// <inheritdoc/>
		public override NationalInstruments.SourceModel.IDocumentation CreateDocumentationForTerminal(Terminal terminal)
		{
			// Documentation is produced only for this node's own terminals; a terminal owned by
			// any other node throws.
			if (terminal.Owner != this)
			{
				throw new InvalidOperationException();
			}

			// The value -1 stays for the five fixed terminals; only growable inputs get a 1-based
			// number.
			int ioIndex = -1;
			string helpTopic;
			if (terminal == InputFileTerminal)
			{
				helpTopic = "input file";
			}
			else if (terminal == FormatStringTerminal)
			{
				helpTopic = "format string";
			}
			else if (terminal == ErrorInTerminal)
			{
				helpTopic = "error in";
			}
			else if (terminal == OutputFileTerminal)
			{
				helpTopic = "output file";
			}
			else if (terminal == ErrorOutTerminal)
			{
				helpTopic = "error out";
			}
			else
			{
				int numberOfInputsPassed = FixedTerminalCount;

				// This is the position among Components minus 5. For example, component index 6
				// gives 1, so ioIndex is 2, and that is passed with the "input {0}" topic.
				int index = ListHelper.IndexOf(Components, terminal) - numberOfInputsPassed;

				ioIndex = index + 1;

				helpTopic = "input {0}";
			}

			return NationalInstruments.Restricted.VI.SourceModel.ArrayDocumentationHelpers.CommonLookupFromResourceName(this, helpTopic, ioIndex);
		}

		/// <summary>
		/// Builds the suffix that TerminalSpecificKind appends to SpecificKind. All growable inputs
		/// share the one suffix ".input", whereas CreateDocumentationForTerminal gives each of them
		/// a number.
		/// </summary>
		private string TerminalHelpIdentifier(Terminal terminal)
		{
			string helpSuffix;
			if (terminal == InputFileTerminal)
			{
				helpSuffix = "input file";
			}
			else if (terminal == FormatStringTerminal)
			{
				helpSuffix = "format string";
			}
			else if (terminal == ErrorInTerminal)
			{
				helpSuffix = "error in";
			}
			else if (terminal == OutputFileTerminal)
			{
				helpSuffix = "output file";
			}
			else if (terminal == ErrorOutTerminal)
			{
				helpSuffix = "error out";
			}
			else
			{
				helpSuffix = InputTerminalDesc;
			}

			return "." + helpSuffix;
		}

		/// <summary>
		/// Gets the prefix for a terminal specific HRef.
		/// </summary>
		/// <param name="terminal">Terminal to query</param>
		/// <returns>The prefix of a terminal-specific HRef</returns>
		public override string TerminalSpecificKind(Terminal terminal)
		{
			return SpecificKind + TerminalHelpIdentifier(terminal);
		}

		/// <inheritdoc />
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template change rebuilds the whole layout, while a change that only carries a
			// bounds hint just rearranges the list-view outputs.
			if (hints.HasTemplateHint())
			{
				if (Template == ViewElementTemplate.Icon)
				{
					// The icon view restores the constructor's width and hotspots, indexed in
					// constructor order. ArrangeTerminals then works out the height.
					Width = 40;
					NodeTerminal[] terminals = NodeTerminals.ToArray();

					terminals[0].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Standard, 0);
					terminals[1].Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Standard, 1);
					terminals[2].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Standard, 2);

					terminals[3].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Standard, Width, 0);
					terminals[4].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Standard, Width, 2);

					Height = TerminalHotspots.ArrangeTerminals(this);
				}
				else
				{
					ArrangeListView();
				}
			}
			else if (hints.HasBoundsHint())
			{
				ArrangeListViewOutputs();
			}
		}

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// VI-aware visitors get VisitFormatIntoFile, with the base visit run before or after
			// it depending on BaseCalling; any other BaseCalling value skips the base visit. All
			// other visitors get only the base visit.
			var viVisitor = visitor as IVirtualInstrumentVisitor;
			if (viVisitor != null)
			{
				if (viVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
				{
					base.AcceptVisitor(visitor);
				}

				viVisitor.VisitFormatIntoFile(this);

				if (viVisitor.BaseCalling == ElementVisitorBaseCalling.After)
				{
					base.AcceptVisitor(visitor);
				}
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}
		#endregion

		#region ISingleVerticalChunkGrowNode Members

		/// <summary>
		/// Gets the top margin
		/// </summary>
		public float TopMargin
		{
			get
			{
				// Outside the list view, the fixed terminals take three rows, so chunks start
				// below them: 3 × 10 = 30.
				if (Template != ViewElementTemplate.List)
				{
					// Single element always gets displayed as 3 chunks.
					return TerminalHeight * 3;
				}
				else
				{
					return CalculateTopMarginForListView();
				}
			}
		}

		/// <summary>
		/// Gets the bottom margin
		/// </summary>
		public float BottomMargin
		{
			get
			{
				if (Template != ViewElementTemplate.List)
				{
					return 0;
				}
				else
				{
					// The list view reserves its footer below the last chunk; other templates add
					// nothing.
					return ListViewFooterHeight;
				}
			}
		}

		/// <inheritdoc/>
		public float GetVerticalChunkHeight(int chunkIndex)
		{
			return TerminalHeight;
		}

		/// <inheritdoc/>
		public float OffsetForVerticalChunk(int chunkIndex)
		{
			// Chunk offsets are the top margin plus whole chunk heights. In the icon view, with
			// chunk height h, chunk 2 starts at 30 + 2h.
			return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
		}

		/// <inheritdoc/>
		public float NodeHeightForVerticalChunkCount(int chunkCount)
		{
			// This is the total height: in the icon view, one chunk gives 30 + h + 0.
			return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
		}

		/// <summary>
		/// Gets the height of each terminal
		/// </summary>
		public float TerminalHeight
		{
			get
			{
				// List rows are 15 high and icon rows 10, so the top margin and the chunk layout
				// change along with the template.
				return Template == ViewElementTemplate.List ? 15 : 10;
			}
		}

		/// <inheritdoc/>
		public float TerminalHotspotVerticalOffset
		{
			get { return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Standard); }
		}

		/// <inheritdoc/>
		public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
		{
			// Each new chunk gets a single Double input named "input" at the Input1 hotspot. This
			// must stay consistent with the count of one per chunk returned below.
			return new List<WireableTerminal>
			{
				new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, InputTerminalDesc, TerminalHotspots.Input1)
			};
		}

		/// <inheritdoc/>
		public override int FixedTerminalCount => 5;

		/// <inheritdoc/>
		public override int MinimumVerticalChunkCount => 1;
		#endregion

		/// <inheritdoc />
		public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
		{
			// This must match the one terminal that CreateTerminalsForVerticalChunk builds, or
			// chunk indexing and ElementInputTerminals would no longer line up.
			return 1;
		}
	}
}
