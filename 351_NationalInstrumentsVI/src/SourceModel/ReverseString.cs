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
	/// Reverses the input String.
	/// This class has properties that describe the graphical appearance of its instances.
	/// </summary>
	public class ReverseString : Primitive
	{
		/// <summary>
		/// LabVIEW's script name for this primitive.
		/// </summary>
		private const string ElementName = "ReverseString";

		/// <summary>
		/// Two slots: index 0 is the reversed output and index 1 is the input string.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		/// <summary>
		/// Prevents a default instance of the <see cref="ReverseString"/> class from being created.
		/// </summary>
		private ReverseString()
		{
			// Both terminals are typed as strings, so the output has the same type as the input.
			var outputTerminal = new NodeTerminal(
				Direction.Output,
				SolvaNia.String,
				"reversed");
			var inputTerminal = new NodeTerminal(
				Direction.Input,
				SolvaNia.String,
				"string");

			// Output first, then input; OutputTerminal and InputTerminal read these positions
			// directly.
			_terminals = ReadOnlyList.Create(outputTerminal,
				inputTerminal);

			// Applies the 30 by 10 icon geometry as soon as the node is constructed.
			SetIconViewGeometry();
		}

		/// <summary>
		/// Gets the output NodeTerminal for the "reversed" operation result.
		/// </summary>
		public NodeTerminal OutputTerminal => _terminals[0];

		/// <summary>
		/// Gets the input NodeTerminal for the string operand.
		/// </summary>
		public NodeTerminal InputTerminal => _terminals[1];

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
		///  Create a ReverseString instance.
		/// </summary>
		/// <param name="elementCreateInfo">
		/// The context of this node's creation.
		/// </param>
		/// <returns>
		/// The newly created ReverseString instance.
		/// </returns>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static ReverseString Create(IElementCreateInfo elementCreateInfo)
		{
			ReverseString element = new ReverseString();
			element.Initialize(elementCreateInfo);

			return element;
		}

		/// <summary>
		/// Accepts a IVirtualInstrumentVisitor
		/// </summary>
		/// <param name="visitor">Visitor whose 'visit' method is to be executed.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Non-VI visitors fall through to the base implementation.
			var viVisitor = visitor as IVirtualInstrumentVisitor;
			if (viVisitor != null)
			{
				viVisitor.VisitReverseString(this);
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
			// Template hints select the icon or list layout; bounds-only hints refresh the list
			// view outputs.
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
		/// Sets the geometric representation of a ReverseString node (when not expanded).
		/// </summary>
		private void SetIconViewGeometry()
		{
			// Icon is only 30 wide and 10 high; both hotspots sit on its middle row at y = 5.
			Bounds = new SMRect(Left, Top, 30, 10);

			var terms = _terminals.OfType<NodeTerminal>().ToArray();
			// The output hotspot is on the right edge at x = 30, but the input is at x = 3 instead
			// of the left edge at 0.
			terms[0].Hotspot = new SMPoint(30, 5);
			terms[1].Hotspot = new SMPoint(3, 5);
		}
	}
}
