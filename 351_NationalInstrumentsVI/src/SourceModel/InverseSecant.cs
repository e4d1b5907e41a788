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
	/// A primitive element that represents the single terminal inverse secant function node.
	/// </summary>
	public class InverseSecant : Primitive
	{
		/// <summary>
		/// Must match the factory attribute name so that saved elements load as this type.
		/// </summary>
		private const string ElementName = "InverseSecant";
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		/// <summary>
		/// Order matters: output at index 0, input at index 1, which the properties and icon layout
		/// use. The layout is set before Initialize.
		/// </summary>
		private InverseSecant()
		{
			var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "arcsec(x)");
			var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
			_terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);
			SetIconViewGeometry();
		}

		/// <summary>
		/// The output <see cref="NodeTerminal"/> of the inverse secant element. 
		/// </summary>
		public NodeTerminal OutputTerminal => _terminals[0];

		/// <summary>
		/// The input <see cref="NodeTerminal"/> of the inverse secant element. 
		/// </summary>
		public NodeTerminal InputTerminal => _terminals[1];

		/// <inheritdoc />
		public override IEnumerable<Element> Components => _terminals;

		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

		/// <summary>
		/// Factory method to create a <see cref="InverseSecant"/> object.
		/// </summary>
		[XmlParserFactoryMethod("InverseSecant", "http://www.ni.com/LabVIEW.VI")]
		public static InverseSecant Create(IElementCreateInfo elementCreateInfo)
		{
			// Initialize is applied to an element whose terminals already exist.
			var ele = new InverseSecant();
			ele.Initialize(elementCreateInfo);
			return ele;
		}

		/// <inheritdoc />
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Non-matching visitors fall back to the base dispatch.
			if (visitor is IVirtualInstrumentVisitor syncActSigVisitor)
			{
				syncActSigVisitor.VisitInverseSecant(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <inheritdoc />
		public override void EnsureView(EnsureViewHints hints)
		{
			// Template hints are checked first, and a bounds hint only re-arranges the outputs.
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
