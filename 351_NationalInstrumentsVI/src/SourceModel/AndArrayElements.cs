/*
 * Defines a diagram node with a fixed pair of terminals: one input for a one-dimensional Boolean
 * array and one Boolean output. Unlike a configurable primitive, it adds no parsed-component
 * handling, so its terminal list is readonly and keeps the instances made in the constructor. The
 * XML factory constructs the node and then initializes it. EnsureView uses a 30-by-30 icon layout
 * for the default template and a list layout otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
	public class AndArrayElements : Primitive
	{
		private const string ElementName = "AndArrayElements";
		/// <summary>
		/// Index 0 is the output and index 1 the input; the properties and hotspot assignment
		/// depend on this order.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		private AndArrayElements()
		{
			var outputTerminal1 = new NodeTerminal(Direction.Output, SolvaNia.Boolean, "logical AND");
			var inputTerminal1 = new NodeTerminal(Direction.Input, SolvaNia.BooleanArray1D, "Boolean array");
			_terminals = ReadOnlyList.Create(outputTerminal1, inputTerminal1);
			// Icon geometry is applied before Initialize runs in Create.
			SetIconViewGeometry();
		}

		public NodeTerminal OutputTerminal => _terminals[0];

		public NodeTerminal InputTerminal => _terminals[1];

		public override IEnumerable<Element> Components
		{
			get
			{
				return _terminals;
			}
		}

		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI");
			}
		}

		[XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
		public static AndArrayElements Create(IElementCreateInfo elementCreateInfo)
		{
			var andArrayElements = new AndArrayElements();
			andArrayElements.Initialize(elementCreateInfo);
			return andArrayElements;
		}

		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
			{
				virtualInstrumentVisitor.VisitAndArrayElements(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint())
			{
				// A non-default template switches to the list layout.
				if (Template == ViewElementTemplate.Default)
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
				// A bounds-only hint rearranges just the outputs.
				ArrangeListViewOutputs();
			}
		}

		private void SetIconViewGeometry()
		{
			Bounds = new SMRect(Left, Top, 30, 30);
			var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
			// The output sits at the right edge midpoint (30,15) and the input at the left edge
			// midpoint (0,15) of the 30-by-30 box.
			nodeTerminals[0].Hotspot = new SMPoint(30, 15);
			nodeTerminals[1].Hotspot = new SMPoint(0, 15);
		}
	}
}
