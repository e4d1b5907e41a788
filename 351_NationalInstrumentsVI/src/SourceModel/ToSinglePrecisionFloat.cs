/*
 * Defines a conversion node that takes a Double input terminal and produces a Single output
 * terminal. The XML parser creates it through Create, which builds both terminals, lays out the
 * icon, and then hands the create info to Initialize. Visitors dispatch through the VI visitor
 * interface when they implement it. EnsureView reacts to template and bounds hints.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>Class for the ToSinglePrecisionFloat primitive.</summary>
	[ExportOverloadInformation("NI:ToSinglePrecisionFloat")]
	public class ToSinglePrecisionFloat : Primitive
	{
		#region Element Name
		/// <summary>The XML element name.</summary>
		internal const string ElementName = "ToSinglePrecisionFloat";
		#endregion
		
		/// <summary>
		/// Element 0 is the output and element 1 the input; the accessors and the icon layout are
		/// written against these positions.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;
		
		private ToSinglePrecisionFloat()
		{
			// create terminals
			var terminal0 = new NodeTerminal(Direction.Output, SolvaNia.Single, "single precision float");
			var terminal1 = new NodeTerminal(Direction.Input, SolvaNia.Double, "number");
			
			_terminals = ReadOnlyList.Create(terminal0, terminal1);
			// Gives the node its icon bounds and hotspots immediately, before any EnsureView call.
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
		/// <summary>Create a <see cref="ToSinglePrecisionFloat"/> model from its persisted XML representation.</summary>
		[XmlParserFactoryMethod("ToSinglePrecisionFloat", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static ToSinglePrecisionFloat Create(IElementCreateInfo elementCreateInfo)
		{
			var primitive = new ToSinglePrecisionFloat();
			// Called on an object whose terminals already exist, so the create info is applied to
			// a complete node.
			primitive.Initialize(elementCreateInfo);
			return primitive;
		}
		#endregion
		
		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Falls back to the base dispatch when the visitor does not implement
			// IVirtualInstrumentVisitor.
			var v = visitor as IVirtualInstrumentVisitor;
			if (v != null)
				v.VisitToSinglePrecisionFloat(this);
			else
				base.AcceptVisitor(visitor);
		}

		/// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// Checked before the bounds hint, so a template change takes priority and suppresses
			// the outputs-only rearrangement.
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
		   // Width 30 and height 10 place the output hotspot at the right edge and the input
		   // hotspot at x = 3, both at the midpoint y = 5.
		   Bounds = new SMRect(Left, Top, 30, 10);
		   var terminals = _terminals.OfType<NodeTerminal>().ToArray();
		   terminals[0].Hotspot = new SMPoint(30, 5);
		   terminals[1].Hotspot = new SMPoint(3, 5);
	   }
	}
}
