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
	/// Represents the modelization of >0 polymorphic VI.
	/// </summary>
	[ExportOverloadInformation("NI:IsGreaterThan0")]
	public class IsGreaterThan0 : Primitive
	{

	internal const string ElementName = "IsGreaterThan0";
		private readonly IReadOnlyList<NodeTerminal> _terminals;
		
		private IsGreaterThan0()
		{
			// Index 0 is the output and index 1 is the input; the accessors and hotspots read by
			// these positions.
			_terminals = ReadOnlyList.Create(
				new NodeTerminal(Direction.Output,SolvaNia.Boolean,"x > 0?"),
				new NodeTerminal(Direction.Input,SolvaNia.Double,"x"));
			// Sets the icon layout at construction, so bounds and hotspots exist before Initialize
			// applies any stored state.
			SetIconViewGeometry();
			
		}
		public NodeTerminal OutputTerminal
		{
			get { return _terminals[0]; }
		}
		public NodeTerminal InputTerminal
		{
			get { return _terminals[1]; }
		}
	
		public override IEnumerable<Element> Components
		{ 
			get { return _terminals; }
		}
		public override XName XmlElementName
		{
			get { return XName.Get (ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static IsGreaterThan0 Create(IElementCreateInfo elementCreateInfo) 
		{
			// The constructor is private, so XML loading always goes through this factory:
			// terminals first, then the persisted state.
			IsGreaterThan0 primitive = new IsGreaterThan0();
			primitive.Initialize(elementCreateInfo);
			return primitive;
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
				((IVirtualInstrumentVisitor)visitor).VisitIsGreaterThan0(this);
			else
				base.AcceptVisitor(visitor);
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
			// Keeps the position and resets the size to 30 by 30.
			Bounds = new SMRect(
								Left, // Left coordinate
								Top,  // Top coordinate
								30f, // right coordinate
								30f); // bottom coordinate
			
				// With a single input, both hotspots sit at mid height: output at (30, 15) and
				// input at (0, 15).
				NodeTerminal[] nodeTerminalArray = _terminals.OfType<NodeTerminal>().ToArray();
				nodeTerminalArray[0].Hotspot = new SMPoint(30f, 15f);
				nodeTerminalArray[1].Hotspot = new SMPoint(0f, 15f);
		}
	}
}
