using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// A primitive element that represents the two terminal inverse tangent function node.
	/// </summary>
	public class InverseTangentXY : ConfigurablePrimitive
	{
		/// <summary>
		/// Must match the factory attribute name so that saved elements load as this type.
		/// </summary>
		private const string ElementName = "InverseTangentXY";
		/// <summary>
		/// Not readonly because AddParsedComponent swaps in the parsed output terminal.
		/// </summary>
		private IReadOnlyList<NodeTerminal> _terminals;

		/// <summary>
		/// The order is output (0), x (1), y (2). The accessors, AddParsedComponent and
		/// SetIconViewGeometry all index by these slots. Only the output is configurable.
		/// </summary>
		private InverseTangentXY()
		{
			var outputTerminal = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "atan2(y,x)");
			var xTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
			var yTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "y");
			_terminals = ReadOnlyList.Create<NodeTerminal>(outputTerminal, xTerminal, yTerminal);
			SetIconViewGeometry();
		}

		/// <summary>
		/// The output <see cref="NodeTerminal"/> of the inverse tangent element. 
		/// </summary>
		public NodeTerminal OutputTerminal => _terminals[0];

		/// <summary>
		/// The input x <see cref="NodeTerminal"/> of the inverse tangent element. 
		/// </summary>
		public NodeTerminal XTerminal => _terminals[1];

		/// <summary>
		/// The input y <see cref="NodeTerminal"/> of the inverse tangent element. 
		/// </summary>
		public NodeTerminal YTerminal => _terminals[2];

		/// <inheritdoc />
		public override IEnumerable<Element> Components => _terminals;

		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

		/// <inheritdoc />
		protected override void AddParsedComponent(Element component)
		{
			// Only a ConfigurableTerminal whose identifier matches the current output is taken. It
			// replaces slot 0 while x and y keep slots 1 and 2. Any other component leaves the
			// list unchanged.
			if (component is ConfigurableTerminal terminal &&
				_terminals[0].TerminalIdentifier == terminal.TerminalIdentifier)
			{
				_terminals = ReadOnlyList.Create<NodeTerminal>(terminal, _terminals[1], _terminals[2]);
				// Raises the insertion notification for the replacement, since the list is rebuilt
				// rather than changed in place.
				OnComponentInserted(terminal);
				return;
			}
		}

		/// <summary>
		/// Factory method to create a <see cref="InverseTangentXY"/> object.
		/// </summary>
		[XmlParserFactoryMethod("InverseTangentXY", "http://www.ni.com/LabVIEW.VI")]
		public static InverseTangentXY Create(IElementCreateInfo elementCreateInfo)
		{
			// Initialize runs after construction. Parsed components then arrive through
			// AddParsedComponent.
			var ele = new InverseTangentXY();
			ele.Initialize(elementCreateInfo);
			return ele;
		}

		/// <inheritdoc />
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Visitors that are not IVirtualInstrumentVisitor fall back to the base dispatch.
			if (visitor is IVirtualInstrumentVisitor syncActSigVisitor)
			{
				syncActSigVisitor.VisitInverseTangentXY(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <inheritdoc />
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint takes precedence over a bounds hint.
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
				ArrangeListViewOutputs();
			}
		}

		private void SetIconViewGeometry()
		{
			// The icon is 30 by 30. The output is at (30, 5) on the right edge. Both inputs sit on
			// the left edge, with y at (0, 5) placed above x at (0, 20).
			Bounds = new SMRect(Left, Top, 30, 30);
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();
			terminals[0].Hotspot = new SMPoint(30, 5);
			terminals[1].Hotspot = new SMPoint(0, 20);
			terminals[2].Hotspot = new SMPoint(0, 5);
		}

		/// <inheritdoc />
		public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
		{
			// The same capabilities are returned whichever terminal is passed.
			return ConfigurableTerminalCapabilities.InverseTangentXY;
		}
	}
}
