/*
 * Models a node that turns a Double input terminal into a Timestamp output terminal. Only the XML
 * factory can create it; that factory builds the terminals and icon geometry and then applies the
 * create info. Visitors of the VI model receive a callback specific to this node. EnsureView
 * applies the icon or list layout depending on the hint.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>Class for the ToTimestamp primitive.</summary>
	public class ToTimestamp : Primitive
	{
		#region Element Name
		/// <summary>The XML element name.</summary>
		private const string ElementName = "ToTimestamp";
		#endregion
		
		/// <summary>
		/// Output first, input second; both properties and the hotspot assignments read these fixed
		/// indices.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;
		
		private ToTimestamp()
		{
			// create terminals
			var terminal0 = new NodeTerminal(Direction.Output, SolvaNia.Timestamp, "time stamp");
			var terminal1 = new NodeTerminal(Direction.Input, SolvaNia.Double, "number");
			
			_terminals = ReadOnlyList.Create(terminal0, terminal1);
			// Placed after the list is created because the geometry method reads terminals by
			// position.
			SetIconViewGeometry();
		}
		
		#region Properties
		/// <summary>Gets the 'output' terminal.</summary>
		public NodeTerminal OutputTerminal => _terminals[0];
		/// <summary>Gets the 'input' terminal.</summary>
		public NodeTerminal InputTerminal => _terminals[1];
		#endregion
		
		#region Element Implementation
		/// <inheritdoc/>
		public override IEnumerable<Element> Components => _terminals;
		
		/// <inheritdoc/>
		public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
		#endregion
		
		#region Factory Method
		/// <summary>Create a <see cref="ToTimestamp"/> model from its persisted XML representation.</summary>
		[XmlParserFactoryMethod("ToTimestamp", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static ToTimestamp Create(IElementCreateInfo elementCreateInfo)
		{
			var primitive = new ToTimestamp();
			// Because the constructor is private, this is the only path that creates and
			// initialises the node.
			primitive.Initialize(elementCreateInfo);
			return primitive;
		}
		#endregion
		
		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Visitors outside the VI interface still reach the element through the base class.
			var v = visitor as IVirtualInstrumentVisitor;
			if (v != null)
				v.VisitToTimestamp(this);
			else
				base.AcceptVisitor(visitor);
		}

		/// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint overrides a bounds hint; only without it does a bounds hint trigger
			// the outputs-only arrangement.
			if (hints.HasTemplateHint()){
				if (Template == ViewElementTemplate.Icon) {
					SetIconViewGeometry();
				} else {
					ArrangeListView();
				}
			} else if (hints.HasBoundsHint()) {
				ArrangeListViewOutputs();
			}
		}

	   void SetIconViewGeometry()
	   {
		   // A 30 by 10 frame at the current Left and Top; y = 5 is its vertical centre, the
		   // output sits at x = 30 and the input at x = 3.
		   Bounds = new SMRect(Left, Top, 30, 10);
		   var terminals = _terminals.OfType<NodeTerminal>().ToArray();
		   terminals[0].Hotspot = new SMPoint(30, 5);
		   terminals[1].Hotspot = new SMPoint(3, 5);
	   }
	}
}
