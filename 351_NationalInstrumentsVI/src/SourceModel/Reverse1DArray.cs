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
	/// Reverses the input 1D Array.
	/// </summary>
	public class Reverse1DArray : Primitive
	{
		/// <summary>
		/// LabVIEW's script name for this primitive.
		/// </summary>
		private const string ElementName = "Reverse1DArray";

		/// <summary>
		/// Two slots: index 0 is the reversed output and index 1 is the input array.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		/// <summary>
		/// Prevents a default instance of the <see cref="Reverse1DArray"/> class from being created.
		/// </summary>
		private Reverse1DArray()
		{
			// Both terminals use a 1D double array, so the declared types only accept that element
			// type.
			var outputTerminal = new NodeTerminal(
				Direction.Output,
				SolvaNia.DoubleArray1D,
				"reversed array");
			var inputTerminal = new NodeTerminal(
				Direction.Input,
				SolvaNia.DoubleArray1D,
				"array");

			_terminals = ReadOnlyList.Create(outputTerminal,
				inputTerminal);

			// Gives the node its 40 by 20 icon geometry during construction.
			SetIconViewGeometry();
		}

		/// <summary>
		/// Gets the output NodeTerminal for the "reversed array" operation result.
		/// </summary>
		public NodeTerminal OutputTerminal => _terminals[0];

		/// <summary>
		/// Gets the input NodeTerminal for the array operand.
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
		///  Create a Reverse1DArray instance.
		/// </summary>
		/// <param name="elementCreateInfo">
		/// The context of this node's creation.
		/// </param>
		/// <returns>
		/// The newly created Reverse1DArray instance.
		/// </returns>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static Reverse1DArray Create(IElementCreateInfo elementCreateInfo)
		{
			Reverse1DArray element = new Reverse1DArray();
			element.Initialize(elementCreateInfo);

			return element;
		}

		/// <summary>
		/// Accepts a IVirtualInstrumentVisitor.
		/// </summary>
		/// <param name="visitor">Visitor whose 'visit' method is to be executed.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// A VI visitor gets the dedicated callback; any other visitor goes through the base
			// implementation.
			var viVisitor = visitor as IVirtualInstrumentVisitor;
			if (viVisitor != null)
			{
				viVisitor.VisitReverse1DArray(this);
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
			// A template hint re-lays out the icon or list view; a bounds hint only rearranges the
			// list view outputs.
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
		/// Sets the geometric representation of a Reverse1DArray node (when not expanded).
		/// </summary>
		private void SetIconViewGeometry()
		{
			// Icon is 40 wide and 20 high; both terminals sit on one row at y = 5, output on the
			// right edge and input on the left.
			Bounds = new SMRect(Left, Top, 40, 20);

			var terms = _terminals.OfType<NodeTerminal>().ToArray();

			terms[0].Hotspot = new SMPoint(40, 5);
			terms[1].Hotspot = new SMPoint(0, 5);
		}
	}
}
