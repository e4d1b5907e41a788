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
	/// A primitive element that represents the single terminal inverse hyperbolic cotangent function node.
	/// </summary>
	public class InverseHyperbolicCotangent : Primitive
	{
		/// <summary>
		/// Must match the name in the XmlParserFactoryMethod attribute on Create, or saved elements
		/// will not load back into this type.
		/// </summary>
		private const string ElementName = "InverseHyperbolicCotangent";
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		/// <summary>
		/// The terminal order here (output, then input) is relied on by the index-based properties
		/// and by SetIconViewGeometry. Geometry is set before Initialize, so Left and Top still
		/// hold their defaults at this point.
		/// </summary>
		private InverseHyperbolicCotangent()
		{
			var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "arccoth(x)");
			var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
			_terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);
			SetIconViewGeometry();
		}

		/// <summary>
		/// The output <see cref="NodeTerminal"/> of the inverse hyperbolic cotangent element. 
		/// </summary>
		public NodeTerminal OutputTerminal => _terminals[0];

		/// <summary>
		/// The input <see cref="NodeTerminal"/> of the inverse hyperbolic cotangent element. 
		/// </summary>
		public NodeTerminal InputTerminal => _terminals[1];

		/// <inheritdoc />
		public override IEnumerable<Element> Components => _terminals;

		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

		/// <summary>
		/// Factory method to create a <see cref="InverseHyperbolicCotangent"/> object.
		/// </summary>
		[XmlParserFactoryMethod("InverseHyperbolicCotangent", "http://www.ni.com/LabVIEW.VI")]
		public static InverseHyperbolicCotangent Create(IElementCreateInfo elementCreateInfo)
		{
			// Construction builds the terminals and the icon layout, and Initialize applies the
			// create info afterwards.
			var ele = new InverseHyperbolicCotangent();
			ele.Initialize(elementCreateInfo);
			return ele;
		}

		/// <inheritdoc />
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Visitors that do not know this node fall back to the base dispatch.
			if (visitor is IVirtualInstrumentVisitor syncActSigVisitor)
			{
				syncActSigVisitor.VisitInverseHyperbolicCotangent(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <inheritdoc />
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint takes precedence, so when both hints are present only the template
			// branch runs.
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
				// A bounds-only change re-arranges just the outputs and leaves the icon geometry
				// as it is.
				ArrangeListViewOutputs();
			}
		}

		private void SetIconViewGeometry()
		{
			// The 30 by 30 icon keeps the current position. The output hotspot sits on the right
			// edge (x 30) and the input on the left edge (x 0), both at y 5.
			Bounds = new SMRect(Left, Top, 30, 30);
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();
			terminals[0].Hotspot = new SMPoint(30, 5);
			terminals[1].Hotspot = new SMPoint(0, 5);
		}
	}
}
