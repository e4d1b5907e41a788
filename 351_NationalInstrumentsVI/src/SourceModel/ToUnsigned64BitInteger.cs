/*
 * Models a conversion node from a Double input terminal to a UInt64 output terminal. The
 * registered XML factory creates the node, gives it both terminals and its icon geometry, and then
 * applies the create info through Initialize. VI-aware visitors get a dedicated visit method.
 * EnsureView switches between the fixed icon layout and the base list-view arrangements.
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
	/// <summary>Class for the ToUnsigned64BitInteger primitive.</summary>
	[ExportOverloadInformation("NI:ToUnsigned64BitInteger")]
	public class ToUnsigned64BitInteger : Primitive
	{
		#region Element Name
		/// <summary>The XML element name.</summary>
		private const string ElementName = "ToUnsigned64BitInteger";
		#endregion
		
		/// <summary>
		/// The output is stored first and the input second, and every indexed access in this class
		/// assumes that order.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;
		
		private ToUnsigned64BitInteger()
		{
			// create terminals
			var terminal0 = new NodeTerminal(Direction.Output, SolvaNia.UInt64, "unsigned 64bit integer");
			var terminal1 = new NodeTerminal(Direction.Input, SolvaNia.Double, "number");
			
			_terminals = ReadOnlyList.Create(terminal0, terminal1);
			// Needs _terminals in place, because the layout looks up both terminals by index.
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
		/// <summary>Create a <see cref="ToUnsigned64BitInteger"/> model from its persisted XML representation.</summary>
		[XmlParserFactoryMethod("ToUnsigned64BitInteger", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static ToUnsigned64BitInteger Create(IElementCreateInfo elementCreateInfo)
		{
			var primitive = new ToUnsigned64BitInteger();
			// The private constructor makes this factory the sole entry point, and the node is
			// complete before the persisted data is applied.
			primitive.Initialize(elementCreateInfo);
			return primitive;
		}
		#endregion
		
		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Visitors that do not implement IVirtualInstrumentVisitor are handled by the base
			// class.
			var v = visitor as IVirtualInstrumentVisitor;
			if (v != null)
				v.VisitToUnsigned64BitInteger(this);
			else
				base.AcceptVisitor(visitor);
		}

		/// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint takes priority: Icon restores the fixed layout and any other
			// template uses the list view; a bounds hint alone rearranges only the outputs.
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
		   // Sets a 30 by 10 size at the existing position, which puts both hotspots at the
		   // midpoint y = 5, with the output at x = 30 and the input at x = 3.
		   Bounds = new SMRect(Left, Top, 30, 10);
		   var terminals = _terminals.OfType<NodeTerminal>().ToArray();
		   terminals[0].Hotspot = new SMPoint(30, 5);
		   terminals[1].Hotspot = new SMPoint(3, 5);
	   }
	}
}
