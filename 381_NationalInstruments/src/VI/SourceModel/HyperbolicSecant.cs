using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Source model for the HyperbolicSecant element
	/// </summary>
	public class HyperbolicSecant : Primitive
	{
		/// <summary>
		/// The name of the HyperbolicSecant element
		/// </summary>
		public const string ElementName = "HyperbolicSecant";

		/// <summary>
		/// Holds exactly two terminals, output first and input second; the icon layout indexes them
		/// in that order.
		/// </summary>
		private readonly TwoItemEnumerable<Element> _terminals;

		/// <summary>
		/// Protected constructor. Use a factory method. See Parser.
		/// </summary>
		protected HyperbolicSecant()
		{
			// The output is created before the input so it lands in Item0, which
			// SetIconViewGeometry treats as the output.
			NodeTerminal hyperbolicSecantOutput = new NodeTerminal(Direction.Output, PFTypes.Double, "sech(x)");
			NodeTerminal hyperbolicSecantX = new NodeTerminal(Direction.Input, PFTypes.Double, "x");
			_terminals = new TwoItemEnumerable<Element>
			{
				Item0 = hyperbolicSecantOutput,
				Item1 = hyperbolicSecantX
			};
			// Sets a default 30 by 30 icon and terminal hotspots so a new node has geometry before
			// any view hint arrives.
			SetIconViewGeometry();
		}

		/// <summary>
		/// Returns the set of child element of this element.
		/// </summary>
		public override IEnumerable<Element> Components
		{
			get { return _terminals; }
		}

		/// <summary>
		/// XName for this element
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}
		
		/// <summary>
		/// Returns the kind of HyperbolicSecant primitive
		/// </summary>
		public override PrimitiveKind Kind { get { return PrimitiveKind.HyperbolicSecant; } }

		/// <summary>
		/// Creates a source model element from an XML element.
		/// </summary>
		/// <param name="elementCreateInfo">The create information, including the parser and XML element.</param> 
		[XmlParserFactoryMethod("HyperbolicSecant", "http://www.ni.com/LabVIEW.VI")]
		public static HyperbolicSecant Create(IElementCreateInfo elementCreateInfo)
		{
			HyperbolicSecant element = new HyperbolicSecant();
			// Init runs after the constructor, so values read from the XML replace the defaults
			// the constructor set.
			element.Init(elementCreateInfo);
			return element;
		}

		/// <inheritdoc />
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint redoes the whole layout; a bounds hint alone only rearranges the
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
				ArrangeListViewOutputs();
			}
		}
		private void SetIconViewGeometry()
		{
			Bounds = new SMRect(Left, Top, 30, 30);
			// OfType keeps the enumeration order, so index 0 is the output and index 1 the input.
			NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
			nodeTerminals[0].Hotspot = new SMPoint(30,5);   // output
			nodeTerminals[1].Hotspot = new SMPoint(0,5);    // input  
		}
	}
}
