namespace NationalInstruments.VI.SourceModel
{
	using System;
	using System.Linq;
	using System.Xml.Linq;
	using NationalInstruments;
	using NationalInstruments.DataTypes;
	using NationalInstruments.Core;
	using NationalInstruments.ExecutionFramework;
	using NationalInstruments.SourceModel;
	using NationalInstruments.Reflection;
	using NationalInstruments.SourceModel.Persistence;
	
	
	/// <summary>
	/// Represents the DecimalStringToNumber primitive.
	/// </summary>
	public class DecimalStringToNumber : Primitive
	{
		
		/// <summary>
		/// Defines the name of the XML element associated with instances of this class.
		/// </summary>
		public new const string ElementName = "DecimalStringToNumber";
		
		/// <summary>
		/// Contains the source model terminals that are components of this element.
		/// </summary>
		private readonly FiveItemEnumerable<Element> _terminals;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DecimalStringToNumber"/> class.
		/// </summary>
		protected DecimalStringToNumber() : 
				base()
		{

			// The two outputs come first and the three inputs follow. The hotspot indices below
			// depend on exactly this order.
			_terminals = new FiveItemEnumerable<Element>();

			_terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Int32,
			    "number");
			// This is the second output. It is placed above "number" on the right edge, at y = 5
			// versus y = 25.
			_terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.Int32,
			    "offset past number");
			// No default-value override exists for this class, so this terminal's default comes
			// from the base class.
			_terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Int32,
			    "default (0 I32)");
			_terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.Int32,
			    "offset");
			_terminals.Item4 = new NodeTerminal(Direction.Input, PFTypes.String,
			    "string");
			// This must follow all five assignments, because the hotspot code indexes five
			// entries.
			this.SetIconViewGeometry();
		}
		
		/// <summary>
		/// Gets an object used for enumerating the components of this element.
		/// </summary>
		/// <value>
		/// The enumerator is guaranteed to enumerate objects in the correct order relative to corresponding entries in the source
		/// view, if available.
		/// </value>
		public override System.Collections.Generic.IEnumerable<Element> Components
		{
			get
			{
				return _terminals;
			}
		}
		
		/// <summary>
		/// Gets the XML element name that corresponds to this .NET type.
		/// </summary>
		/// <value>
		/// The name of the XML element used to store instances of this .NET type.
		/// </value>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, Schema.Namespace);
			}
		}
		
		/// <summary>
		/// Gets the kind of primitive.
		/// </summary>
		/// <value>The kind of primitive.</value>
		public override PrimitiveKind Kind
		{
			get
			{
				return PrimitiveKind.DecimalStringToNumber;
			}
		}
		
		/// <summary>
		/// A factory method used for creating instances of this class.  Because Create may return a
		/// transformed element, this may return an instance of a different type.
		/// </summary>
		/// <param name="elementCreateInfo">Information about the requested entity.</param>
		/// <returns>A new <see cref="DecimalStringToNumber"/> class.</returns>
		[XmlParserFactoryMethod(ElementName, Schema.Namespace)]
		public static DecimalStringToNumber Create(IElementCreateInfo elementCreateInfo)
		{
			// The constructor is protected, so instances come from this factory. Init runs on a
			// fully built element.
			DecimalStringToNumber result = new DecimalStringToNumber();
			result.Init(elementCreateInfo);
			return result;
		}
		
		/// <summary>
		/// Ensures that element acquires the correct item view, containing the view elements 
		/// representing this element on the source model.
		/// </summary> 
		/// <param name="hints">Indicates what has changed in the underlying item that requires this item view to change.</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template change takes priority over a bounds change. If neither hint is present,
			// nothing is rearranged.
			if (hints.HasTemplateHint())
			{
				if (this.Template == ViewElementTemplate.Icon)
				{
					this.SetIconViewGeometry();
				}
				else
				{
					this.ArrangeListView();
				}
			}
			else if (hints.HasBoundsHint())
			{
				// When only the bounds change, just the list-view outputs are repositioned. Here
				// that means both right-edge terminals.
				this.ArrangeListViewOutputs();
			}
		}
		
		private void SetIconViewGeometry()
		{
			// The icon is fixed at 40 by 40. Outputs are at x = 40 and inputs at x = 0, with rows
			// 10 units apart starting at y = 5.
			this.Bounds = new Core.SMRect(this.Left, this.Top, 40f, 40f);
			NodeTerminal[] nodeTerminals = 
					_terminals.OfType<NodeTerminal>().ToArray();
			nodeTerminals[0].Hotspot = new Core.SMPoint(40f, 25f); // number
			nodeTerminals[1].Hotspot = new Core.SMPoint(40f, 5f); // offset past number
			nodeTerminals[2].Hotspot = new Core.SMPoint(0f, 25f); // default (0 I32)
			nodeTerminals[3].Hotspot = new Core.SMPoint(0f, 15f); // offset
			nodeTerminals[4].Hotspot = new Core.SMPoint(0f, 5f); // string
		}
	}
}
