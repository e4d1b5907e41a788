/*
 * Represents a node that converts to single-precision complex. Unlike its siblings, both the input
 * terminal and the output terminal use the ComplexSingle type. The XML factory constructs it, sets
 * up the two terminals with their icon hotspots, and then applies the create info. A visitor
 * method specific to this node and a hint-driven EnsureView complete the element.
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
	/// <summary>Class for the ToSinglePrecisionComplex primitive.</summary>
	[ExportOverloadInformation("NI:ToSinglePrecisionComplex")]
	public class ToSinglePrecisionComplex : Primitive
	{
		#region Element Name
		/// <summary>The XML element name.</summary>
		internal const string ElementName = "ToSinglePrecisionComplex";
		#endregion
		
		/// <summary>
		/// Holds the output at index 0 and the input at index 1; reordering would swap what the
		/// properties and hotspots refer to.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;
		
		private ToSinglePrecisionComplex()
		{
			// create terminals
			var terminal0 = new NodeTerminal(Direction.Output, SolvaNia.ComplexSingle, "single precision complex");
			// This input uses the same ComplexSingle type as the output, not Double as in the
			// neighbouring conversions.
			var terminal1 = new NodeTerminal(Direction.Input, SolvaNia.ComplexSingle, "number");
			
			_terminals = ReadOnlyList.Create(terminal0, terminal1);
			// Needs _terminals to be set first, because SetIconViewGeometry indexes into it.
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
		/// <summary>Create a <see cref="ToSinglePrecisionComplex"/> model from its persisted XML representation.</summary>
		[XmlParserFactoryMethod("ToSinglePrecisionComplex", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static ToSinglePrecisionComplex Create(IElementCreateInfo elementCreateInfo)
		{
			var primitive = new ToSinglePrecisionComplex();
			// Private construction followed by Initialize means every instance comes through this
			// registered factory.
			primitive.Initialize(elementCreateInfo);
			return primitive;
		}
		#endregion
		
		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			var v = visitor as IVirtualInstrumentVisitor;
			if (v != null)
				v.VisitToSinglePrecisionComplex(this);
			else
				base.AcceptVisitor(visitor);
		}

		/// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint wins; the Icon template restores the fixed geometry, and any other
			// template uses the list arrangement.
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
		   // A 30 by 10 box at the existing position, with hotspots at half height (y = 5): the
		   // output on the right edge and the input at x = 3.
		   Bounds = new SMRect(Left, Top, 30, 10);
		   var terminals = _terminals.OfType<NodeTerminal>().ToArray();
		   terminals[0].Hotspot = new SMPoint(30, 5);
		   terminals[1].Hotspot = new SMPoint(3, 5);
	   }
	}
}
