using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// A primitive element that represents the single terminal inverse hyperbolic tangent function node.
	/// </summary>
	public class InverseHyperbolicTangent : Primitive
	{
		/// <summary>
		/// Must equal the factory attribute name, or loading will not resolve saved elements to
		/// this type.
		/// </summary>
		private const string ElementName = "InverseHyperbolicTangent";
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		/// <summary>
		/// The output goes in slot 0 and the input in slot 1. The accessors and SetIconViewGeometry
		/// both depend on this order. The layout is applied before Initialize.
		/// </summary>
		private InverseHyperbolicTangent()
		{
			var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "arctanh(x)");
			var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
			_terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);
			SetIconViewGeometry();
		}

		/// <summary>
		/// The output <see cref="NodeTerminal"/> of the inverse hyperbolic tangent element. 
		/// </summary>
		public NodeTerminal OutputTerminal => _terminals[0];

		/// <summary>
		/// The input <see cref="NodeTerminal"/> of the inverse hyperbolic tangent element. 
		/// </summary>
		public NodeTerminal InputTerminal => _terminals[1];

		/// <inheritdoc />
		public override IEnumerable<Element> Components => _terminals;

		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

		/// <summary>
		/// Factory method to create a <see cref="InverseHyperbolicTangent"/> object.
		/// </summary>
		[XmlParserFactoryMethod("InverseHyperbolicTangent", "http://www.ni.com/LabVIEW.VI")]
		public static InverseHyperbolicTangent Create(IElementCreateInfo elementCreateInfo)
		{
			// Initialize runs on a fully built element with its terminals and geometry in place.
			var ele = new InverseHyperbolicTangent();
			ele.Initialize(elementCreateInfo);
			return ele;
		}

		/// <inheritdoc />
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Other visitor kinds go through the base dispatch.
			if (visitor is IVirtualInstrumentVisitor syncActSigVisitor)
			{
				syncActSigVisitor.VisitInverseHyperbolicTangent(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <inheritdoc />
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint takes precedence over a bounds hint.
			if (hints.HasTemplateHint())
			{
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
			// The icon is 30 by 30. The output sits at (30, 5) on the right edge and the input at
			// (0, 5) on the left edge.
			Bounds = new SMRect(Left, Top, 30, 30);
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();
			terminals[0].Hotspot = new SMPoint(30, 5);
			terminals[1].Hotspot = new SMPoint(0, 5);
		}
	}
}
