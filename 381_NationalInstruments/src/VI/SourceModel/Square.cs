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
	/// Source model for the Square element
	/// </summary>
	[ExportOverloadInformation("NI:Square")]
	public class Square : ConfigurablePrimitive
	{
		/// <summary>
		/// The name of the Square element
		/// </summary>
		public const string ElementName = "Square";

		/// <summary>
		/// Not readonly, because AddParsedComponent replaces Item0 with the configurable output
		/// read from the file.
		/// </summary>
		private TwoItemEnumerable<Element> _terminals;

		/// <summary>
		/// Protected constructor. Use a factory method. See Parser.
		/// </summary>
		protected Square()
		{
			// Item0 must be the configurable output; parsing matches against it and the icon
			// layout treats index 0 as the output.
			_terminals = new TwoItemEnumerable<Element>
			{
				Item0 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, "x^2"), 
				Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x")
			};

			// Sets a default 30 by 30 icon so a new node has geometry before any view hint
			// arrives.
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
		/// Adds a child component to the Square element
		/// </summary>
		/// <param name="component">The child component to add</param>
		/// <remarks>Only for use by the Parser</remarks>
		protected override void AddParsedComponent(Element component)
		{
			// Only a configurable terminal whose identifier matches the current output replaces
			// it; any other parsed component is ignored.
			var configurableTerminal = component as ConfigurableTerminal;
			if (configurableTerminal != null && ((NodeTerminal)_terminals.Item0).TerminalIdentifier == configurableTerminal.TerminalIdentifier)
			{
				_terminals.Item0 = configurableTerminal;
				// Raised after the swap so listeners see the terminal that now sits in Item0.
				OnComponentInserted(_terminals.Item0);
			}
		}

		/// <summary>
		/// Returns the kind of Square primitive
		/// </summary>
		public override PrimitiveKind Kind { get { return PrimitiveKind.Square; } }

		/// <summary>
		/// Creates a source model element from an XML element.
		/// </summary>
		/// <param name="elementCreateInfo">The create information, including the parser and XML element.</param> 
		[XmlParserFactoryMethod("Square", "http://www.ni.com/LabVIEW.VI")]
		public static Square Create(IElementCreateInfo elementCreateInfo)
		{
			Square element = new Square();
			// Init runs after the constructor, so a parsed output terminal replaces the default
			// one through AddParsedComponent.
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
			// This works only while the configurable output is also a NodeTerminal; the cast in
			// AddParsedComponent relies on the same thing.
			NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
			// Both hotspots sit at height 15, the vertical middle of the 30-pixel icon.
			nodeTerminals[0].Hotspot = new SMPoint(30,15);  // settable output
			nodeTerminals[1].Hotspot = new SMPoint(0,15);   // input  
		}

		/// <inheritdoc />
		public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
		{
			// Every terminal passed in gets the same capabilities, since the output is the only
			// configurable one.
			return ConfigurableTerminalCapabilities.Square;
		}
	}
}
