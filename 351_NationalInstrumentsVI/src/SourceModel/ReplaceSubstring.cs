using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Replaces a substring of a string.
	/// This class has properties that describe the graphical appearance of its instances.
	/// </summary>
	public class ReplaceSubstring : Primitive
	{
		/// <summary>
		/// LabVIEW's script name for this primitive.
		/// </summary>
		private const string ElementName = "ReplaceSubstring";

		/// <summary>
		/// Unlike the release nodes, outputs come first here: indexes 0 and 1 are outputs and 2 to
		/// 5 are inputs. The property accessors and hotspots depend on that order.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		/// <summary>
		/// Prevents a default instance of the <see cref="ReplaceSubstring"/> class from being created.
		/// </summary>
		private ReplaceSubstring()
		{
			var replacedStringTerminal = new NodeTerminal(
				Direction.Output,
				SolvaNia.String,
				"replaced substring")
			{ };
			var stringOutTerminal = new NodeTerminal(
				Direction.Output,
				SolvaNia.String,
				"result string");
			var lengthTerminal = new NodeTerminal(
				Direction.Input,
				SolvaNia.Int32,
				"length (len. of substring)")
			{ };
			var offsetInTerminal = new NodeTerminal(
				Direction.Input,
				SolvaNia.Int32,
				"offset");
			var replacementStringTerminal = new NodeTerminal(
				Direction.Input,
				SolvaNia.String,
				"substring");
			var stringInTerminal = new NodeTerminal(
				Direction.Input,
				SolvaNia.String,
				"string");

			// Index order: 0 replaced substring, 1 result string, 2 length, 3 offset, 4 substring,
			// 5 string.
			_terminals = ReadOnlyList.Create(replacedStringTerminal,
				stringOutTerminal,
				lengthTerminal,
				offsetInTerminal,
				replacementStringTerminal,
				stringInTerminal);

			// Gives the node icon geometry at construction, before any view hint.
			SetIconViewGeometry();
		}

		/// <summary>
		/// Gets the output NodeTerminal for the replacedString operation result.
		/// </summary>
		public NodeTerminal ReplacedStringTerminal => _terminals[0];

		/// <summary>
		/// Gets the output NodeTerminal for the stringOut.
		/// </summary>
		public NodeTerminal StringOutTerminal => _terminals[1];

		/// <summary>
		/// Gets the input NodeTerminal for the length.
		/// </summary>
		public NodeTerminal LengthTerminal => _terminals[2];

		/// <summary>
		/// Gets the input NodeTerminal for the offset in.
		/// </summary>
		public NodeTerminal OffsetInTerminal => _terminals[3];

		/// <summary>
		/// Gets the input NodeTerminal for the replacement string.
		/// </summary>
		public NodeTerminal ReplacementStringTerminal => _terminals[4];

		/// <summary>
		/// Gets the input NodeTerminal for the string in.
		/// </summary>
		public NodeTerminal StringInTerminal => _terminals[5];

		/// <summary>
		/// Gets the XName used to (de)serialize the element.
		/// </summary>
		/// <value>The name of the XML element.</value>
		public override XName XmlElementName =>
			XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

		/// <summary>
		/// Gets our children's SourceElements.
		/// </summary>
		/// <value>Our children's SourceElements.</value>
		public override IEnumerable<Element> Components => _terminals;


		/// <summary>
		///  Create a ReplaceSubstring instance.
		/// </summary>
		/// <param name="elementCreateInfo">
		/// The context of this node's creation.
		/// </param>
		/// <returns>
		/// The newly created ReplaceSubstring instance.
		/// </returns>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static ReplaceSubstring Create(IElementCreateInfo elementCreateInfo)
		{
			ReplaceSubstring element = new ReplaceSubstring();
			element.Initialize(elementCreateInfo);

			return element;
		}

		/// <summary>
		/// Accepts a IVirtualInstrumentVisitor.
		/// </summary>
		/// <param name="visitor">Visitor whose 'visit' method is to be executed.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// A visitor that is not a VI visitor is handed to the base implementation, so generic
			// visitors still reach this node.
			var viVisitor = visitor as IVirtualInstrumentVisitor;
			if (viVisitor != null)
			{
				viVisitor.VisitReplaceSubstring(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <summary>
		/// This method creates the block diagram layout for this node if we are adding the node to the block diagram.
		/// </summary>
		/// <param name="hints">EnsureViewHints</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint())
			{
				if (Template == ViewElementTemplate.Icon)
				{
					SetIconViewGeometry();
				}
				else
				{
					ArrangeListView();
				}
			}
			else if (hints.HasBoundsHint())
			{
				// If we are just reacting to a change of one or more of our terminal's connectivity
				ArrangeListViewOutputs();
			}
		}

		/// <summary>
		/// Sets the geometric representation of a ReplaceSubstring node (when not expanded).
		/// </summary>
		private void SetIconViewGeometry()
		{
			// Icon is 40 by 40; inputs are on the left at x = 0 and outputs on the right at x =
			// 40.
			Bounds = new SMRect(Left, Top, 40, 40);

			NodeTerminal[] terms = _terminals.OfType<NodeTerminal>().ToArray();

			// Result string takes the top right (y = 5) and the replaced substring sits below it
			// at y = 25.
			terms[0].Hotspot = new SMPoint(40, 25);
			terms[1].Hotspot = new SMPoint(40, 5);
			// Inputs run bottom to top in list order: length at y = 35, offset at 25, substring at
			// 15 and string at the top at y = 5.
			terms[2].Hotspot = new SMPoint(0, 35);
			terms[3].Hotspot = new SMPoint(0, 25);
			terms[4].Hotspot = new SMPoint(0, 15);
			terms[5].Hotspot = new SMPoint(0, 5);
		}
	}
}
