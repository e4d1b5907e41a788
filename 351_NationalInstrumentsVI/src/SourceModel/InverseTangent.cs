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
	/// A primitive element that represents the single terminal inverse tangent function node.
	/// </summary>
	public class InverseTangent : Primitive
	{
		/// <summary>
		/// Must match the factory attribute name so that saved elements load as this type.
		/// </summary>
		private const string ElementName = "InverseTangent";
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		/// <summary>
		/// The output goes at index 0 and the input at index 1, as relied on by the accessors and
		/// SetIconViewGeometry. The layout is set before Initialize.
		/// </summary>
		private InverseTangent()
		{
			var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "arctan(x)");
			var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
			_terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);
			SetIconViewGeometry();
		}

		/// <summary>
		/// The output <see cref="NodeTerminal"/> of the inverse tangent element. 
		/// </summary>
		public NodeTerminal OutputTerminal => _terminals[0];

		/// <summary>
		/// The input <see cref="NodeTerminal"/> of the inverse tangent element. 
		/// </summary>
		public NodeTerminal InputTerminal => _terminals[1];

		/// <inheritdoc />
		public override IEnumerable<Element> Components => _terminals;

		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

		/// <summary>
		/// Factory method to create a <see cref="InverseTangent"/> object.
		/// </summary>
		[XmlParserFactoryMethod("InverseTangent", "http://www.ni.com/LabVIEW.VI")]
		public static InverseTangent Create(IElementCreateInfo elementCreateInfo)
		{
			// Initialize runs after the terminals and geometry are created.
			var ele = new InverseTangent();
			ele.Initialize(elementCreateInfo);
			return ele;
		}

		/// <inheritdoc />
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Other visitors fall back to the base dispatch.
			if (visitor is IVirtualInstrumentVisitor syncActSigVisitor)
			{
				syncActSigVisitor.VisitInverseTangent(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <inheritdoc />
		public override void EnsureView(EnsureViewHints hints)
		{
			// The template branch takes priority, and bounds-only changes re-arrange just the
			// outputs.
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
			// The icon is 30 by 30, with the output at (30, 5) on the right edge and the input at
			// (0, 5) on the left edge.
			Bounds = new SMRect(Left, Top, 30, 30);
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();
			terminals[0].Hotspot = new SMPoint(30, 5);
			terminals[1].Hotspot = new SMPoint(0, 5);
		}
	}
}
