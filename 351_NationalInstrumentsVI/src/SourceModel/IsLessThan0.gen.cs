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
	/// Represents an IsLessThan0 primitive function.
	/// </summary>
	[ExportOverloadInformation("NI:IsLessThan0")]
	public class IsLessThan0 : Primitive
	{
		internal const string ElementName = "IsLessThan0";
		private readonly IReadOnlyList<NodeTerminal> _terminals;
		/// <summary>
		/// Initializes a new instance of the IsLessThan0 class.
		/// </summary>
		private IsLessThan0()
		{
			// The output terminal is created first so it lands at index 0; OutputTerminal,
			// InputTerminal and the icon hotspots all read terminals by position.
			var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Boolean, "x < 0?");
			var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
			// Terminal order here is fixed for the life of the node, since the list is read-only
			// and never rebuilt.
			this._terminals = ReadOnlyList.Create<NodeTerminal>(outputTerminal, inputTerminal);
			// Icon geometry is applied at construction so a new node has a size and hotspots
			// before any view hint arrives.
			SetIconViewGeometry();
		}
		
		/// <summary>
		/// Gets the OutputTerminal of the IsLessThan0.
		/// </summary>
		public NodeTerminal OutputTerminal { get { return _terminals[0]; } }
		
		/// <summary>
		/// Gets the InputTerminal of the IsLessThan0.
		/// </summary>
		public NodeTerminal InputTerminal { get { return _terminals[1]; } }
		
		/// <inheritdoc/>
		public override IEnumerable<Element> Components
		{
			get { return _terminals; }
		}
		
		/// <inheritdoc/>
		public override XName XmlElementName
		{
			// Element name and namespace must match the XmlParserFactoryMethod attribute on
			// Create, or saved nodes will not load back into this class.
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}

		/// <summary>
		/// Creates an instance of the IsLessThan0 class.
		/// </summary>
		/// <param name="elementCreateInfo">An object that can be used to create the element.</param>
		/// <returns>An instance of the IsLessThan0 class.</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static IsLessThan0 Create(IElementCreateInfo elementCreateInfo)
		{
			var isLessThan0 = new IsLessThan0();
			// Initialize runs after the constructor, so the terminals and icon geometry already
			// exist when creation info is applied.
			isLessThan0.Initialize(elementCreateInfo);
			return isLessThan0;
		}
		
		/// <summary>
		/// Accept method for IsLessThan0 element Visitor pattern.
		/// Visitor action specific to this Element is performed.
		/// </summary>
		/// <param name="visitor">Visit action delegated to this visitor</param>
		/// <remarks>
		/// Note to inheritors: This method should <b>NEVER</b> make any changes to the element 
		/// directly or indirectly
		/// </remarks>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			var specificVisitor = visitor as IVirtualInstrumentVisitor;
			if (specificVisitor != null)
				specificVisitor.VisitIsLessThan0(this);
			else
				base.AcceptVisitor(visitor);
		}
		
		/// <summary>
		/// Ensures the view.
		/// </summary>
		/// <param name="hints">EnsureViewhint</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template change re-lays out the whole node; a bounds change alone only repositions
			// the list-view outputs.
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
			// The icon is a 30 by 30 square; Left and Top are kept so a relayout does not move the
			// node.
			Bounds = new SMRect(Left, Top, 30f, 30f);
			var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
			// Output sits at the right edge, mid height (30, 15); input at the left edge, mid
			// height (0, 15).
			nodeTerminals[0].Hotspot = new SMPoint(30f, 15f);
			nodeTerminals[1].Hotspot = new SMPoint(0f, 15f);
		}
	}
}
