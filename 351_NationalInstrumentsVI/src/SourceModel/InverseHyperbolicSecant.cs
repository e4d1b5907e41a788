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
	/// A primitive element that represents the single terminal inverse hyperbolic secant function node.
	/// </summary>
	public class InverseHyperbolicSecant : Primitive
	{
		/// <summary>
		/// Must match the name in the factory attribute so that saved elements load back into this
		/// type.
		/// </summary>
		private const string ElementName = "InverseHyperbolicSecant";
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		/// <summary>
		/// Element 0 is the output and element 1 is the input. The properties and
		/// SetIconViewGeometry index by these positions. Geometry is applied before Initialize
		/// supplies the create info.
		/// </summary>
		private InverseHyperbolicSecant()
		{
			var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "arcsech(x)");
			var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
			_terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);
			SetIconViewGeometry();
		}

		/// <summary>
		/// The output <see cref="NodeTerminal"/> of the inverse hyperbolic secant element. 
		/// </summary>
		public NodeTerminal OutputTerminal => _terminals[0];

		/// <summary>
		/// The input <see cref="NodeTerminal"/> of the inverse hyperbolic secant element. 
		/// </summary>
		public NodeTerminal InputTerminal => _terminals[1];

		/// <inheritdoc />
		public override IEnumerable<Element> Components => _terminals;

		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

		/// <summary>
		/// Factory method to create a <see cref="InverseHyperbolicSecant"/> object.
		/// </summary>
		[XmlParserFactoryMethod("InverseHyperbolicSecant", "http://www.ni.com/LabVIEW.VI")]
		public static InverseHyperbolicSecant Create(IElementCreateInfo elementCreateInfo)
		{
			// Initialize runs after the terminals and icon layout already exist.
			var ele = new InverseHyperbolicSecant();
			ele.Initialize(elementCreateInfo);
			return ele;
		}

		/// <inheritdoc />
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Visitors other than IVirtualInstrumentVisitor fall back to the base dispatch.
			if (visitor is IVirtualInstrumentVisitor syncActSigVisitor)
			{
				syncActSigVisitor.VisitInverseHyperbolicSecant(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <inheritdoc />
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint wins over a bounds hint, and only the bounds case limits layout to
			// the outputs.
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
			// The icon is 30 by 30 at the current Left and Top. The output is pinned at (30, 5) on
			// the right edge and the input at (0, 5) on the left edge.
			Bounds = new SMRect(Left, Top, 30, 30);
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();
			terminals[0].Hotspot = new SMPoint(30, 5);
			terminals[1].Hotspot = new SMPoint(0, 5);
		}
	}
}
