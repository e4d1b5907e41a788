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
	/// A primitive element that represents the single terminal inverse hyperbolic sine function node.
	/// </summary>
	public class InverseHyperbolicSine : Primitive
	{
		/// <summary>
		/// Must equal the factory attribute name so that saved elements map back to this type.
		/// </summary>
		private const string ElementName = "InverseHyperbolicSine";
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		/// <summary>
		/// Terminal order (output at 0, input at 1) is fixed here and relied on by index elsewhere.
		/// The icon layout is set before Initialize supplies the create info.
		/// </summary>
		private InverseHyperbolicSine()
		{
			var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "arcsinh(x)");
			var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
			_terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);
			SetIconViewGeometry();
		}

		/// <summary>
		/// The output <see cref="NodeTerminal"/> of the inverse hyperbolic sine element. 
		/// </summary>
		public NodeTerminal OutputTerminal => _terminals[0];

		/// <summary>
		/// The input <see cref="NodeTerminal"/> of the inverse hyperbolic sine element. 
		/// </summary>
		public NodeTerminal InputTerminal => _terminals[1];

		/// <inheritdoc />
		public override IEnumerable<Element> Components => _terminals;

		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

		/// <summary>
		/// Factory method to create a <see cref="InverseHyperbolicSine"/> object.
		/// </summary>
		[XmlParserFactoryMethod("InverseHyperbolicSine", "http://www.ni.com/LabVIEW.VI")]
		public static InverseHyperbolicSine Create(IElementCreateInfo elementCreateInfo)
		{
			// Initialize runs after construction, so the terminals already exist when the create
			// info is applied.
			var ele = new InverseHyperbolicSine();
			ele.Initialize(elementCreateInfo);
			return ele;
		}

		/// <inheritdoc />
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Visitors that lack a specific method for this node use the base dispatch.
			if (visitor is IVirtualInstrumentVisitor syncActSigVisitor)
			{
				syncActSigVisitor.VisitInverseHyperbolicSine(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <inheritdoc />
		public override void EnsureView(EnsureViewHints hints)
		{
			// When a template hint is present, any bounds hint is ignored.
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
			// The icon is 30 by 30 with the right-edge output at (30, 5) and the left-edge input
			// at (0, 5). The indexes follow the constructor's order.
			Bounds = new SMRect(Left, Top, 30, 30);
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();
			terminals[0].Hotspot = new SMPoint(30, 5);
			terminals[1].Hotspot = new SMPoint(0, 5);
		}
	}
}
