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
	/// Represents the NumberToOctalString primitive.
	/// </summary>
	public class NumberToOctalString : Primitive
	{
		
		/// <summary>
		/// Defines the name of the XML element associated with instances of this class.
		/// </summary>
		public new const string ElementName = "NumberToOctalString";
		
		/// <summary>
		/// Contains the source model terminals that are components of this element.
		/// </summary>
		private readonly ThreeItemEnumerable<Element> _terminals;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="NumberToOctalString"/> class.
		/// </summary>
		protected NumberToOctalString() : 
				base()
		{
			// Terminal order is significant. Components enumerates in this order, and
			// SetIconViewGeometry indexes the same sequence, so reordering these items moves
			// hotspots onto the wrong terminals.
			_terminals = new ThreeItemEnumerable<Element>();
			// Item0 is the single output. It sits on the right edge of the icon, while both inputs
			// sit on the left edge.
			_terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.String, "octal integer string");
			_terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Int16, "width (-)");
			_terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Int32, "number");
			// This must run after all three items are assigned. Otherwise the hotspot array below
			// holds fewer than three entries and indexing it throws.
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
				return PrimitiveKind.NumberToOctalString;
			}
		}
		
		/// <summary>
		/// A factory method used for creating instances of this class.  Because Create may return a
		/// transformed element, this may return an instance of a different type.
		/// </summary>
		/// <param name="elementCreateInfo">Information about the requested entity.</param>
		/// <returns>A new <see cref="NumberToOctalString"/> class.</returns>
		[XmlParserFactoryMethod(ElementName, Schema.Namespace)]
		public static NumberToOctalString Create(IElementCreateInfo elementCreateInfo)
		{
			// The constructor is protected, so this factory is the creation path. Init runs only
			// after the terminals and icon geometry exist.
			NumberToOctalString result = new NumberToOctalString();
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
			// A template change wins over a bounds change. If both hints arrive, only the full
			// layout for the new template is applied.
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
				// A bounds change alone only repositions list-view outputs. The icon geometry is
				// fixed at 40 by 40 and does not need redoing.
				this.ArrangeListViewOutputs();
			}
		}
		
		/// <summary>
		/// This sets a fixed 40 by 40 icon at the current position. Inputs sit at x = 0 and the
		/// output at x = 40, with y measured from the top.
		/// </summary>
		private void SetIconViewGeometry()
		{
			this.Bounds = new Core.SMRect(this.Left, this.Top, 40f, 40f);
			NodeTerminal[] nodeTerminals = 
					_terminals.OfType<NodeTerminal>().ToArray();
			nodeTerminals[0].Hotspot = new Core.SMPoint(40f, 5f); // octal integer string
			nodeTerminals[1].Hotspot = new Core.SMPoint(0f, 20f); // width (-)
			nodeTerminals[2].Hotspot = new Core.SMPoint(0f, 5f); // number
		}
	}
}
