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
	/// Represents an IsNotANumberOrPathOrRefnum primitive function.
	/// </summary>
	public class IsNotANumberOrPathOrRefnum : Primitive
	{
		private const string ElementName = "IsNotANumberOrPathOrRefnum";
		private readonly IReadOnlyList<NodeTerminal> _terminals;
		/// <summary>
		/// Initializes a new instance of the IsNotANumberOrPathOrRefnum class.
		/// </summary>
		private IsNotANumberOrPathOrRefnum()
		{
			// Output is created first so it is index 0, matching OutputTerminal and the first
			// hotspot.
			var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Boolean, "NaN?");
			var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "number");
			// The read-only list fixes the terminal order that the accessors and icon layout index
			// into.
			this._terminals = ReadOnlyList.Create<NodeTerminal>(outputTerminal, inputTerminal);
			// Icon geometry is set here so the node has bounds and hotspots before any view hint.
			SetIconViewGeometry();
		}
		
		/// <summary>
		/// Gets the OutputTerminal of the IsNotANumberOrPathOrRefnum.
		/// </summary>
		public NodeTerminal OutputTerminal { get { return _terminals[0]; } }
		
		/// <summary>
		/// Gets the InputTerminal of the IsNotANumberOrPathOrRefnum.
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
			// Must match the name and namespace on the Create attribute so the saved element maps
			// back to this class.
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}

		/// <summary>
		/// Creates an instance of the IsNotANumberOrPathOrRefnum class.
		/// </summary>
		/// <param name="elementCreateInfo">An object that can be used to create the element.</param>
		/// <returns>An instance of the IsNotANumberOrPathOrRefnum class.</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static IsNotANumberOrPathOrRefnum Create(IElementCreateInfo elementCreateInfo)
		{
			var isNan = new IsNotANumberOrPathOrRefnum();
			// Initialize follows construction, so terminals and geometry exist before creation
			// info is applied.
			isNan.Initialize(elementCreateInfo);
			return isNan;
		}
		
		/// <summary>
		/// Accept method for IsNotANumberOrPathOrRefnum element Visitor pattern.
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
				specificVisitor.VisitIsNotANumberOrPathOrRefnum(this);
			else
				base.AcceptVisitor(visitor);
		}
		
		/// <summary>
		/// Ensures the view.
		/// </summary>
		/// <param name="hints">EnsureViewhint</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			// Template hints redo the full layout; bounds-only hints just reposition the list-view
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
			// 30 by 30 icon; position is preserved from the current Left and Top.
			Bounds = new SMRect(Left, Top, 30f, 30f);
			var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
			// Output on the right edge at (30, 15), input on the left at (0, 15), both centred
			// vertically.
			nodeTerminals[0].Hotspot = new SMPoint(30f, 15f);
			nodeTerminals[1].Hotspot = new SMPoint(0f, 15f);
		}
	}
}
