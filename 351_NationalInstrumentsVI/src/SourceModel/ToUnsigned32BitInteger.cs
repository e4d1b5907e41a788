/*
 * Describes a node that converts a Double input terminal to a UInt32 output terminal. Create is
 * the only way to make one; it builds the terminals and icon geometry and then passes the create
 * info to Initialize. The node has its own visitor callback and updates its view according to the
 * template or bounds hint given to EnsureView.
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
	/// <summary>Class for the ToUnsigned32BitInteger primitive.</summary>
	[ExportOverloadInformation("NI:ToUnsigned32BitInteger")]
	public class ToUnsigned32BitInteger : Primitive
	{
		#region Element Name
		/// <summary>The XML element name.</summary>
		private const string ElementName = "ToUnsigned32BitInteger";
		#endregion
		
		/// <summary>
		/// Position 0 holds the output and position 1 the input; the properties and the icon
		/// hotspots depend on this order.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;
		
		private ToUnsigned32BitInteger()
		{
			// create terminals
			var terminal0 = new NodeTerminal(Direction.Output, SolvaNia.UInt32, "unsigned 32bit integer");
			var terminal1 = new NodeTerminal(Direction.Input, SolvaNia.Double, "number");
			
			_terminals = ReadOnlyList.Create(terminal0, terminal1);
			// Applies the icon geometry during construction so the node is laid out before any
			// hint is processed.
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
		/// <summary>Create a <see cref="ToUnsigned32BitInteger"/> model from its persisted XML representation.</summary>
		[XmlParserFactoryMethod("ToUnsigned32BitInteger", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static ToUnsigned32BitInteger Create(IElementCreateInfo elementCreateInfo)
		{
			var primitive = new ToUnsigned32BitInteger();
			// Runs only after the private constructor has created the terminals, so the create
			// info is applied to a complete element.
			primitive.Initialize(elementCreateInfo);
			return primitive;
		}
		#endregion
		
		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Non-VI visitors are forwarded to the base AcceptVisitor.
			var v = visitor as IVirtualInstrumentVisitor;
			if (v != null)
				v.VisitToUnsigned32BitInteger(this);
			else
				base.AcceptVisitor(visitor);
		}

		/// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// When a template hint is present, the bounds hint is ignored; without one, a bounds
			// hint triggers only the outputs-only rearrangement.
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
		   // A 30 by 10 frame: the output hotspot is at (30, 5) on the right edge and the input at
		   // (3, 5) near the left, both vertically centred.
		   Bounds = new SMRect(Left, Top, 30, 10);
		   var terminals = _terminals.OfType<NodeTerminal>().ToArray();
		   terminals[0].Hotspot = new SMPoint(30, 5);
		   terminals[1].Hotspot = new SMPoint(3, 5);
	   }
	}
}
