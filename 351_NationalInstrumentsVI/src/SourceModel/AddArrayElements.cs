/*
 * Defines a configurable diagram node with one input terminal for a one-dimensional double array
 * and one double output terminal, and it reports accumulation as the capability of its
 * configurable terminal. The terminals sit in a fixed two-slot list with the output first and the
 * input second. The XML factory builds the node with its default terminals and then initializes
 * it; during parsing, a persisted configurable terminal can take over the output slot. EnsureView
 * switches between a 30-by-30 icon layout and a list layout.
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
	[ExportOverloadInformation("NI:AddArrayElements")]
	public class AddArrayElements : ConfigurablePrimitive
	{
		internal const string ElementName = "AddArrayElements";

		/// <summary>
		/// Index 0 is always the output and index 1 the input; OutputTerminal, InputTerminal and
		/// SetIconViewGeometry all depend on this order.
		/// </summary>
		private IReadOnlyList<NodeTerminal> _terminals;

		private AddArrayElements()
		{
			var configurableTerminal1 = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "sum");
			var inputTerminal1 = new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, "numeric array");
			_terminals = ReadOnlyList.Create(configurableTerminal1, inputTerminal1);
			// Bounds and hotspots are set here, before Create calls Initialize.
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

		protected override void AddParsedComponent(Element component)
		{
			var configurableTerminal1 = component as ConfigurableTerminal;
			// Only a parsed ConfigurableTerminal whose identifier matches the current output
			// replaces it; any other component, including an input terminal, is ignored.
			if (configurableTerminal1 is not null && ((Terminal)_terminals[0]).TerminalIdentifier == ((Terminal)configurableTerminal1).TerminalIdentifier)
			{
				// The list is rebuilt rather than changed in place, so the input stays at index 1.
				_terminals = ReadOnlyList.Create((NodeTerminal)configurableTerminal1, _terminals[1]);
				OnComponentInserted(configurableTerminal1);
			}
		}

		[XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
		public static AddArrayElements Create(IElementCreateInfo elementCreateInfo)
		{
			var addArrayElements = new AddArrayElements();
			addArrayElements.Initialize(elementCreateInfo);
			return addArrayElements;
		}

		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
			{
				virtualInstrumentVisitor.VisitAddArrayElements(this);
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
				// The Default template gets the fixed icon geometry, and any other template gets
				// the list layout.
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
				// A bounds-only hint arranges just the outputs of the list view.
				ArrangeListViewOutputs();
			}
		}

		private void SetIconViewGeometry()
		{
			Bounds = new SMRect(Left, Top, 30, 30);
			var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
			// With a 30-by-30 box, (30,15) is the midpoint of the right edge for the output and
			// (0,15) the midpoint of the left edge for the input.
			nodeTerminals[0].Hotspot = new SMPoint(30, 15);
			nodeTerminals[1].Hotspot = new SMPoint(0, 15);
		}

		public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
		{
			// The same capability is returned whichever terminal is passed in.
			return ConfigurableTerminalCapabilities.Accumulate;
		}
	}
}
