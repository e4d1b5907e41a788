/*
 * Describes a conversion node with a Double input terminal and an Int8 output terminal. It is
 * restored from XML through the Create factory, which builds the terminals and icon layout and
 * then calls Initialize with the create info. Visitors dispatch to a type-specific method. View
 * updates follow the template or bounds hint given to EnsureView.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>Class for the ToSigned8BitInteger primitive.</summary>
	[ExportOverloadInformation("NI:ToSigned8BitInteger")]
	public class ToSigned8BitInteger : Primitive
	{
		#region Element Name
		/// <summary>The XML element name.</summary>
		internal const string ElementName = "ToSigned8BitInteger";
		#endregion
		
		/// <summary>
		/// Fixed positions matter: the output is at 0 and the input at 1, and OutputTerminal,
		/// InputTerminal and SetIconViewGeometry read them by index.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;
		
		private ToSigned8BitInteger()
		{
			// create terminals
			var terminal0 = new NodeTerminal(Direction.Output, SolvaNia.Int8, "8bit integer");
			var terminal1 = new NodeTerminal(Direction.Input, SolvaNia.Double, "number");
			
			_terminals = ReadOnlyList.Create(terminal0, terminal1);
			// The icon geometry is applied here so a fresh node already has bounds and hotspots
			// before any hint arrives.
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
		/// <summary>Create a <see cref="ToSigned8BitInteger"/> model from its persisted XML representation.</summary>
		[XmlParserFactoryMethod("ToSigned8BitInteger", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static ToSigned8BitInteger Create(IElementCreateInfo elementCreateInfo)
		{
			var primitive = new ToSigned8BitInteger();
			// The element is fully constructed before Initialize receives the persisted data.
			primitive.Initialize(elementCreateInfo);
			return primitive;
		}
		#endregion
		
		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Any visitor that is not an IVirtualInstrumentVisitor is passed to the base
			// implementation instead.
			var v = visitor as IVirtualInstrumentVisitor;
			if (v != null)
				v.VisitToSigned8BitInteger(this);
			else
				base.AcceptVisitor(visitor);
		}

		/// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint()){
				if (Template == ViewElementTemplate.Icon) {
					SetIconViewGeometry();
				} else {
					ArrangeListView();
				}
			} else if (hints.HasBoundsHint()) {
				// Reached only when there is no template hint; a bounds change alone repositions
				// the outputs and nothing else.
				ArrangeListViewOutputs();
			}
		}

	   void SetIconViewGeometry()
	   {
		   // Keeps Left and Top and forces a 30 by 10 size, which the hotspot coordinates below
		   // assume.
		   Bounds = new SMRect(Left, Top, 30, 10);
		   var terminals = _terminals.OfType<NodeTerminal>().ToArray();
		   terminals[0].Hotspot = new SMPoint(30, 5);
		   terminals[1].Hotspot = new SMPoint(3, 5);
	   }
	}
}
