/*
 * Represents a conversion node with a Double input terminal and a UInt16 output terminal. The XML
 * parser reaches it only through Create, which constructs both terminals and the icon layout and
 * then calls Initialize with the persisted data. A visitor implementing the VI interface gets the
 * dedicated VisitToUnsigned16BitInteger call. EnsureView rebuilds either the icon geometry or the
 * list view from its hints.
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
	/// <summary>Class for the ToUnsigned16BitInteger primitive.</summary>
	[ExportOverloadInformation("NI:ToUnsigned16BitInteger")]
	public class ToUnsigned16BitInteger : Primitive
	{
		#region Element Name
		/// <summary>The XML element name.</summary>
		private const string ElementName = "ToUnsigned16BitInteger";
		#endregion
		
		/// <summary>
		/// The output is always at 0 and the input at 1; OutputTerminal, InputTerminal and
		/// SetIconViewGeometry are tied to this layout.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;
		
		private ToUnsigned16BitInteger()
		{
			// create terminals
			var terminal0 = new NodeTerminal(Direction.Output, SolvaNia.UInt16, "unsigned 16bit integer");
			var terminal1 = new NodeTerminal(Direction.Input, SolvaNia.Double, "number");
			
			_terminals = ReadOnlyList.Create(terminal0, terminal1);
			// Must follow the assignment of _terminals, or the index lookups in the layout would
			// fail.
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
		/// <summary>Create a <see cref="ToUnsigned16BitInteger"/> model from its persisted XML representation.</summary>
		[XmlParserFactoryMethod("ToUnsigned16BitInteger", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static ToUnsigned16BitInteger Create(IElementCreateInfo elementCreateInfo)
		{
			var primitive = new ToUnsigned16BitInteger();
			// The object already has its terminals and geometry when the create info is applied.
			primitive.Initialize(elementCreateInfo);
			return primitive;
		}
		#endregion
		
		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Other visitor types are handed to the base implementation.
			var v = visitor as IVirtualInstrumentVisitor;
			if (v != null)
				v.VisitToUnsigned16BitInteger(this);
			else
				base.AcceptVisitor(visitor);
		}

		/// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// Template hints are handled first: Icon restores the fixed layout and other templates
			// use the list view, while a bounds hint matters only when no template hint is
			// present.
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
		   // Fixes the size at 30 by 10, so the output hotspot lands at the right edge and the
		   // input at x = 3, both at half height.
		   Bounds = new SMRect(Left, Top, 30, 10);
		   var terminals = _terminals.OfType<NodeTerminal>().ToArray();
		   terminals[0].Hotspot = new SMPoint(30, 5);
		   terminals[1].Hotspot = new SMPoint(3, 5);
	   }
	}
}
