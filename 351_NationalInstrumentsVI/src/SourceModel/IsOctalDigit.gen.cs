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
	/// Represents an IsOctalDigit primitive function.
	/// </summary>
	public class IsOctalDigit : Primitive
	{
		private const string ElementName = "IsOctalDigit";
		private readonly IReadOnlyList<NodeTerminal> _terminals;
		/// <summary>
		/// Initializes a new instance of the IsOctalDigit class.
		/// </summary>
		private IsOctalDigit()
		{
			// Output first at index 0; the input is a string, not a numeric type.
			var outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Boolean, "octal?");
			var inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.String, "char");
			// Read-only list fixes the order the accessors and hotspots index into.
			this._terminals = ReadOnlyList.Create<NodeTerminal>(outputTerminal, inputTerminal);
			// Icon geometry set at construction so the node is laid out before any view hint.
			SetIconViewGeometry();
		}
		
		/// <summary>
		/// Gets the OutputTerminal of the IsOctalDigit.
		/// </summary>
		public NodeTerminal OutputTerminal { get { return _terminals[0]; } }
		
		/// <summary>
		/// Gets the InputTerminal of the IsOctalDigit.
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
			// Must match the Create attribute so saved elements map back to this class.
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}

		/// <summary>
		/// Creates an instance of the IsOctalDigit class.
		/// </summary>
		/// <param name="elementCreateInfo">An object that can be used to create the element.</param>
		/// <returns>An instance of the IsOctalDigit class.</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static IsOctalDigit Create(IElementCreateInfo elementCreateInfo)
		{
			var isOctalDigit = new IsOctalDigit();
			// Initialize follows construction, after terminals and geometry are in place.
			isOctalDigit.Initialize(elementCreateInfo);
			return isOctalDigit;
		}
		
		/// <summary>
		/// Accept method for IsOctalDigit element Visitor pattern.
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
				specificVisitor.VisitIsOctalDigit(this);
			else
				base.AcceptVisitor(visitor);
		}
		
		/// <summary>
		/// Ensures the view.
		/// </summary>
		/// <param name="hints">EnsureViewhint</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			// Template hints give a full relayout; bounds-only hints reposition list-view outputs
			// only.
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
			// 30 by 30 icon, position kept from Left and Top.
			Bounds = new SMRect(Left, Top, 30f, 30f);
			var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
			// Output right-centre (30, 15), input left-centre (0, 15).
			nodeTerminals[0].Hotspot = new SMPoint(30f, 15f);
			nodeTerminals[1].Hotspot = new SMPoint(0f, 15f);
		}
	}
}
