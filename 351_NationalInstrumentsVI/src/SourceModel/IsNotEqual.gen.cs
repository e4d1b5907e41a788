#pragma warning disable CS1591,CS1572,CS1573

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Schema;
using NationalInstruments.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Represents a comparison node that checks whether two values are not equal.
	/// </summary>
	[ExportOverloadInformation("NI:IsNotEqual")]
	public class IsNotEqual : ComparisonNode
	{
		private const string ElementName = "IsNotEqual";
		private readonly IReadOnlyList<NodeTerminal> _terminals;
		/// <summary>
		/// Initializes a new instance of the IsNotEqual class.
		/// </summary>
		private IsNotEqual()
		{
			// Output first at index 0; y is index 1 and x index 2, which XTerminal, YTerminal and
			// the hotspots rely on.
			var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Boolean, "x != y?");
			var terminal1 = new NodeTerminal(Direction.Input, SolvaNia.Double, "y");
			var terminal2 = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
			// Terminal order in this read-only list is what NodeTerminals.ElementAt indexes into
			// below.
			this._terminals = ReadOnlyList.Create<NodeTerminal>(outputTerminal, terminal1, terminal2);
			// Sets icon geometry up front so the node is laid out before any view hint.
			SetIconViewGeometry();
		}
		
		/// <inheritdoc/>
		public override IEnumerable<Element> Components
		{
			get { return _terminals; }
		}
		
		/// <inheritdoc/>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}
		
		/// <inheritdoc/>
		public override ComparisonNodeKind Kind 
		{
			// Kind identifies this node to ComparisonNode code as the not-equal comparison.
			get { return ComparisonNodeKind.IsNotEqual; }
		}
		
		/// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// Template change gives a full relayout; bounds-only change just repositions list-view
			// outputs.
			if (hints.HasTemplateHint())
			{
				if (Template == ViewElementTemplate.Icon)
					SetIconViewGeometry();
				else
					ArrangeListView();
			}
			else if (hints.HasBoundsHint())
				ArrangeListViewOutputs();
		}
		
		/// <summary>
		/// Set geometry for Icon view
		/// </summary>
		private void SetIconViewGeometry()
		{
			// 30 by 30 icon keeping the current Left and Top.
			Bounds = new SMRect(Left, Top, 30f, 30f);
			var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
			nodeTerminals[0].Hotspot = new SMPoint(30f, 15f);
			// y (index 1) sits lower at (0, 20) and x (index 2) higher at (0, 5), so x is drawn
			// above y on the left edge.
			nodeTerminals[1].Hotspot = new SMPoint(0f, 20f);
			nodeTerminals[2].Hotspot = new SMPoint(0f, 5f);
		}
		
		/// <summary>
		/// Creates an instance of the IsNotEqual class.
		/// </summary>
		/// <param name="elementCreateInfo">An object that can be used to create the element.</param>
		/// <returns>An instance of the IsNotEqual class.</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static IsNotEqual Create(IElementCreateInfo elementCreateInfo)
		{
			var isNotEqual = new IsNotEqual();
			isNotEqual.Initialize(elementCreateInfo);
			return isNotEqual;
		}

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			var specificVisitor = visitor as IVirtualInstrumentVisitor;
			if (specificVisitor != null)
				specificVisitor.VisitIsNotEqual(this);
			else
				base.AcceptVisitor(visitor);
		}
		
		/// <summary>
		/// Gets the X NodeTerminal of the IsNotEqual.
		/// </summary>
		public NodeTerminal XTerminal { get { return NodeTerminals.ElementAt(2); } }
		
		/// <summary>
		/// Gets the Y NodeTerminal of the IsNotEqual.
		/// </summary>
		public NodeTerminal YTerminal { get { return NodeTerminals.ElementAt(1); } }
		
		/// <summary>
		/// Gets the OutputTerminal of the IsNotEqual.
		/// </summary>
		public NodeTerminal OutputTerminal { get { return NodeTerminals.ElementAt(0); } }
	}
}
