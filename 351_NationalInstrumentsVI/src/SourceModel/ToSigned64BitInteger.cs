/*
 * Models a conversion node that takes a Double input terminal and yields an Int64 output terminal.
 * Instances are built only through the XML parser factory, which constructs the terminals and the
 * icon layout before applying the create info. Visitors of the VI model get a dedicated callback.
 * EnsureView chooses between the fixed icon geometry and the base class's list arrangements.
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
	/// <summary>Class for the ToSigned64BitInteger primitive.</summary>
	[ExportOverloadInformation("NI:ToSigned64BitInteger")]
	public class ToSigned64BitInteger : Primitive
	{
		#region Element Name
		/// <summary>The XML element name.</summary>
		internal const string ElementName = "ToSigned64BitInteger";
		#endregion
		
		/// <summary>
		/// Index 0 is the output and index 1 the input; the two properties and SetIconViewGeometry
		/// all depend on this order.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;
		
		private ToSigned64BitInteger()
		{
			// create terminals
			var terminal0 = new NodeTerminal(Direction.Output, SolvaNia.Int64, "64bit integer");
			var terminal1 = new NodeTerminal(Direction.Input, SolvaNia.Double, "number");
			
			_terminals = ReadOnlyList.Create(terminal0, terminal1);
			// Must run after _terminals is assigned, since the layout indexes into it.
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
		/// <summary>Create a <see cref="ToSigned64BitInteger"/> model from its persisted XML representation.</summary>
		[XmlParserFactoryMethod("ToSigned64BitInteger", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static ToSigned64BitInteger Create(IElementCreateInfo elementCreateInfo)
		{
			// The constructor is private, so this factory is the only way to obtain an instance.
			var primitive = new ToSigned64BitInteger();
			primitive.Initialize(elementCreateInfo);
			return primitive;
		}
		#endregion
		
		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			var v = visitor as IVirtualInstrumentVisitor;
			if (v != null)
				v.VisitToSigned64BitInteger(this);
			else
				base.AcceptVisitor(visitor);
		}

		/// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint takes precedence: if both hints are set, only this branch runs and
			// the outputs are not rearranged on their own.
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
		   // Height 10 puts y = 5 at the vertical centre, so the output hotspot sits mid-right at
		   // x = 30 and the input sits 3 units in from the left.
		   Bounds = new SMRect(Left, Top, 30, 10);
		   var terminals = _terminals.OfType<NodeTerminal>().ToArray();
		   terminals[0].Hotspot = new SMPoint(30, 5);
		   terminals[1].Hotspot = new SMPoint(3, 5);
	   }
	}
}
