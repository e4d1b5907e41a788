using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Represents the modelization of >= polymorphic VI.
	/// </summary>
	[ExportOverloadInformation("NI:IsGreaterOrEqual")]
	public class IsGreaterOrEqual : ComparisonNode
	{
	
	private const string ElementName = "IsGreaterOrEqual";
		private readonly IReadOnlyList<NodeTerminal> _terminals;
		
		private IsGreaterOrEqual()
		{
			// Terminal order is fixed: index 0 is the output, 1 is y and 2 is x; the accessor
			// properties and the hotspot assignments both depend on it.
			_terminals = ReadOnlyList.Create(
				new NodeTerminal(Direction.Output,SolvaNia.Boolean,"x >= y?"),
				new NodeTerminal(Direction.Input,SolvaNia.Double,"y"),
				new NodeTerminal(Direction.Input,SolvaNia.Double,"x"));
			// Gives a new node the icon layout before loading runs, so it has bounds and hotspots
			// even if no template hint arrives later.
			SetIconViewGeometry();
			
		}
		
		/// <summary>
		/// Returns an enumeration of this element and all child elements.
		/// </summary>
		public override IEnumerable<Element> Components
		{ 
			get { return _terminals; }
		}

		//--------------------------------------------
		// ISourceConstruct Implementation
		//--------------------------------------------
		
		/// <summary>
		/// Gets the XML element name of this element for deserialization purpose.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get (ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}

		//--------------------------------------------
		// ComparisonNode base class
		//--------------------------------------------
		
		/// <summary>
		/// Gets the kind of primitive node for a GreaterOrEqual node.
		/// </summary>
		public override ComparisonNodeKind Kind 
		{
			get { return ComparisonNodeKind.IsGreaterOrEqual; }
		}

		/// <summary>
		/// Loads the GreaterOrEqual node from an element create info.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static IsGreaterOrEqual Create(IElementCreateInfo elementCreateInfo) 
		{
			// The constructor is private, so loading from XML always goes through this factory,
			// which builds the terminals first and then applies the stored state.
			IsGreaterOrEqual primitive = new IsGreaterOrEqual();
			primitive.Initialize(elementCreateInfo);
			return primitive;
		}

		/// <summary>
		/// Causes the node to generate its view information.
		/// </summary>
		/// <param name="hints">One or more of these flags will be set to indicate why this operation was invoked.</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint rebuilds the whole layout for the chosen view; a bounds-only hint
			// just moves the list-view outputs to the new bounds.
			if (hints.HasTemplateHint())
			{
				// add ability to switch between icon and listview	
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
			// Only the position is kept; the size is reset to 30 by 30, so an icon-view node never
			// keeps a resized size.
			Bounds = new SMRect(
								Left, // Left coordinate
								Top,  // Top coordinate
								30f, // right coordinate
								30f); // bottom coordinate
			
				// Hotspots are in node-local units: output at the middle of the right edge (30,
				// 15), y low on the left (0, 20), x high on the left (0, 5).
				NodeTerminal[] nodeTerminalArray = _terminals.OfType<NodeTerminal>().ToArray();
				nodeTerminalArray[0].Hotspot = new SMPoint(30f, 15f);
				nodeTerminalArray[1].Hotspot = new SMPoint(0f, 20f);
				nodeTerminalArray[2].Hotspot = new SMPoint(0f, 5f);
		}
		
		/// <summary>
		/// Accepts a visitor that will visit this <see cref="SourceConstruct"/> and its
		/// components.
		/// Note that the visitor pattern is not a recommended approach to traverse the diagram
		/// and should be only used where no other solution is available. It is recommended
		/// that you use a structure traversal interface instead. Please contact support for
		/// more help in that area.
		/// </summary>
		/// <param name="visitor">The visitor that will be accepted.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Visitors that know this node type get the specific callback; any other visitor falls
			// back to the base traversal.
			if (visitor is IVirtualInstrumentVisitor) 
				((IVirtualInstrumentVisitor)visitor).VisitIsGreaterOrEqual(this);
			else
				base.AcceptVisitor(visitor);
		}

		/// <summary>
		/// These read by position through NodeTerminals, so they stay correct only while the
		/// constructor keeps the out, y, x order.
		/// </summary>
		public NodeTerminal XTerminal
		{
			get { return NodeTerminals.ElementAt(2); }
		}
		public NodeTerminal YTerminal
		{
			get { return NodeTerminals.ElementAt(1); }
		}
		public NodeTerminal OutputTerminal
		{
			get { return NodeTerminals.ElementAt(0); }
		}
	}
}
