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
	/// Represents the modelization of "<" VI.
	/// </summary>
	[ExportOverloadInformation("NI:IsLess")]
	public class IsLess : ComparisonNode
	{
	
	private const string ElementName = "IsLess";
		private readonly IReadOnlyList<NodeTerminal> _terminals;
		
		private IsLess()
		{
			// Terminal order is fixed: index 0 is the output, 1 is y and 2 is x; the accessor
			// properties and hotspots depend on it.
			_terminals = ReadOnlyList.Create(
				new NodeTerminal(Direction.Output,SolvaNia.Boolean,"x < y?"),
				new NodeTerminal(Direction.Input,SolvaNia.Double,"y"),
				new NodeTerminal(Direction.Input,SolvaNia.Double,"x"));
			// Sets the icon layout at construction, so bounds and hotspots exist before Initialize
			// applies any stored state.
			SetIconViewGeometry();
			
		}
	
		public override IEnumerable<Element> Components
		{ 
			get { return _terminals; }
		}
		public override XName XmlElementName
		{
			get { return XName.Get (ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}
		public override ComparisonNodeKind Kind 
		{
			get { return ComparisonNodeKind.IsLess; }
		}
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static IsLess Create(IElementCreateInfo elementCreateInfo) 
		{
			// The constructor is private, so XML loading always goes through this factory:
			// terminals first, then the persisted state.
			IsLess primitive = new IsLess();
			primitive.Initialize(elementCreateInfo);
			return primitive;
		}
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint rebuilds the layout for icon or list view; a bounds-only hint just
			// moves the list-view outputs.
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
			Bounds = new SMRect(
								Left, // Left coordinate
								Top,  // Top coordinate
								30f, // right coordinate
								30f); // bottom coordinate
			
				// Output at (30, 15) on the right; y low at (0, 20) and x high at (0, 5) on the
				// left of the 30 by 30 icon.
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
			if (visitor is IVirtualInstrumentVisitor) 
				((IVirtualInstrumentVisitor)visitor).VisitIsLess(this);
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
