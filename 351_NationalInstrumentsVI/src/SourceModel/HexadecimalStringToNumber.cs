using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using SMRect = NationalInstruments.Core.SMRect;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Primitive node for converting a hex string back to a number
	/// </summary>
	public class HexadecimalStringToNumber : Primitive
	{
		/// <summary>Node element name.</summary>
		private const string ElementName = "HexadecimalStringToNumber";

		/// <summary>
		/// The terminals are fixed at five; the accessors and SetIconViewGeometry depend on this
		/// order.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		/// <summary>
		/// Private so that instances are made only through Create, which also runs Initialize.
		/// </summary>
		private HexadecimalStringToNumber()
        {
            // number right lower
            NodeTerminal valueOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Int32, "number");
            // offset past number right upper
            NodeTerminal offsetOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Int32, "offset past number");
			// default left lower
            NodeTerminal defaultValueTerminal = new NodeTerminal(Direction.Input, SolvaNia.UInt32, "default (0 U32)");
			// offset left middle
			NodeTerminal offsetInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int32, "offset");
			// string left upper
			NodeTerminal stringInTerminal = new NodeTerminal(Direction.Input, SolvaNia.String, "string");

            // The order here sets the indices used by every terminal accessor and by the icon
            // hotspots.
            _terminals = ReadOnlyList.Create(valueOutTerminal, offsetOutTerminal, defaultValueTerminal, offsetInTerminal, stringInTerminal);

			// Geometry is set at construction so that a new node already has icon bounds and
			// hotspots.
			SetIconViewGeometry();
		}

		/// <summary>
		/// Gets the output terminal.
		/// </summary>
		public NodeTerminal ValueOutTerminal
		{
			get { return _terminals[0] ; }
		}

		/// <summary>
		/// Gets the output terminal.
		/// </summary>
		public NodeTerminal OffsetOutTerminal
		{
			get { return _terminals[1]; }
		}

		/// <summary>
		/// Gets the input terminal.
		/// </summary>
		public NodeTerminal DefaultValueTerminal
		{
			get { return _terminals[2]; }
		}

		/// <summary>
		/// Gets the input terminal.
		/// </summary>
		public NodeTerminal OffsetInTerminal
		{
			get { return _terminals[3]; }
		}

		/// <summary>
		/// Gets the input terminal.
		/// </summary>
		public NodeTerminal StringInTerminal
		{
			get { return _terminals[4]; }
		}

		/// <summary>
		/// Gets the components of this element.
		/// </summary>
		public override IEnumerable<Element> Components
		{
			get { return _terminals; }
		}

		/// <summary>
		/// Gets the element name for parsing code (deserialization).
		/// </summary>
		/// <value>An <see cref="XName"/>.</value>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}

		/// <summary>
		/// Creates an instance of this class.
		/// </summary>
		/// <param name="elementCreateInfo">Information about the element.</param>
		/// <returns>An instance of this element.</returns>
		[XmlParserFactoryMethod("HexadecimalStringToNumber", "http://www.ni.com/LabVIEW.VI")]
		public static HexadecimalStringToNumber Create(IElementCreateInfo elementCreateInfo)
		{
			// Initialize runs after the constructor so that terminals exist before element data is
			// applied.
			HexadecimalStringToNumber result = new HexadecimalStringToNumber();
			result.Initialize(elementCreateInfo);
			return result;
		}

		/// <summary>
		/// Accepts a visitor.
		/// </summary>
		/// <param name="visitor">A visitor.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Visitors that do not know this node fall back to the base handling.
			IVirtualInstrumentVisitor instrumentVisitor = visitor as IVirtualInstrumentVisitor;
			if (instrumentVisitor != null)
			{
				instrumentVisitor.VisitHexadecimalStringToNumber(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <summary>
		/// Called to ensure node and terminal geometry and other view information corresponds to
		/// the node and terminal model.
		/// </summary>
		/// <param name="hints">Hints about what changes will have happened to the model before this method is called.</param>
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
				ArrangeListViewOutputs();
			}
		}

		/// <summary>
		/// Sets the icon view geometry.
		/// </summary>
		private void SetIconViewGeometry()
		{
			// Left and Top are kept, and only the size is reset to 40 by 40.
			Bounds = new SMRect(Left, Top, 40, 40);

			// Outputs sit on the right edge at x 40 and inputs on the left edge at x 0; the higher
			// y value is lower on the icon.
			NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
			terminals[0].Hotspot = new SMPoint(40,25);
			terminals[1].Hotspot = new SMPoint(40, 5);
			terminals[2].Hotspot = new SMPoint(0, 25);
			terminals[3].Hotspot = new SMPoint(0, 15);
			terminals[4].Hotspot = new SMPoint(0, 5);
		}
	}
}
