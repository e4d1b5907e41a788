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
	/// Represents the NumberToFractionalString primitive.
	/// </summary>
	public class NumberToFractionalString : Primitive
	{
		
		/// <summary>
		/// Defines the name of the XML element associated with instances of this class.
		/// </summary>
		public new const string ElementName = "NumberToFractionalString";
		
		/// <summary>
		/// Contains the source model terminals that are components of this element.
		/// </summary>
		private readonly FiveItemEnumerable<Element> _terminals;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="NumberToFractionalString"/> class.
		/// </summary>
		protected NumberToFractionalString() : 
				base()
		{

			// Item indices 0 to 4 are relied on twice: by the hotspot assignments and by the
			// default-value switch, where index 2 means precision.
			_terminals = new FiveItemEnumerable<Element>();

			// Item0 is the only output and is placed on the right edge. The four inputs are
			// stacked on the left edge.
			_terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.String,
			    "F-format string");
			_terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Boolean,
			    "use system decimal point (T)");
			// Precision is the third item, index 2. GetDefaultValueForTerminal returns 6 for that
			// index, matching the "(6)" in the label.
			_terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Int16,
			    "precision (6)");
			_terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.Int16,
			    "width (-)");
			_terminals.Item4 = new NodeTerminal(Direction.Input, PFTypes.Double,
			    "number");
			// This must follow the five assignments. The hotspot code indexes five entries and
			// would fail on a shorter array.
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
				return PrimitiveKind.NumberToFractionalString;
			}
		}
		
		/// <summary>
		/// Gets the boxed default value for a terminal corresponding to this node.
		/// </summary>
		/// <param name="terminal">Terminal for which the default value is returned.</param>
		/// <returns>Default value, if one exists.</returns>
		public override object GetDefaultValueForTerminal(WireableTerminal terminal)
		{
			// This only works while precision stays at index 2. Moving it would give some other
			// terminal the default of 6.
			int terminalIndex = terminal.Index;
			switch (terminalIndex)
			{
				case 2:
					{
						// The value is boxed as short so its type matches the Int16 precision
						// terminal. A plain 6 would box an int.
						return (short)6;
					}
			}
			// Every terminal other than precision, including width and the decimal-point flag,
			// takes the base class default.
			return base.GetDefaultValueForTerminal(terminal);
		}

		/// <summary>
		/// A factory method used for creating instances of this class.  Because Create may return a
		/// transformed element, this may return an instance of a different type.
		/// </summary>
		/// <param name="elementCreateInfo">Information about the requested entity.</param>
		/// <returns>A new <see cref="NumberToFractionalString"/> class.</returns>
		[XmlParserFactoryMethod(ElementName, Schema.Namespace)]
		public static NumberToFractionalString Create(IElementCreateInfo elementCreateInfo)
		{
			// The constructor is protected, so instances come from this factory. Init runs on a
			// fully built element.
			NumberToFractionalString result = new NumberToFractionalString();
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
				// When only the bounds change, just the list-view outputs are repositioned. The
				// icon layout is left as it is.
				this.ArrangeListViewOutputs();
			}
		}
		
		private void SetIconViewGeometry()
		{
			// The icon is fixed at 40 by 40. Inputs step upward in 10-unit rows from y = 35 to y =
			// 5, so the last input, number, is on top, level with the output.
			this.Bounds = new Core.SMRect(this.Left, this.Top, 40f, 40f);
			NodeTerminal[] nodeTerminals = 
					_terminals.OfType<NodeTerminal>().ToArray();
			nodeTerminals[0].Hotspot = new Core.SMPoint(40f, 5f); // F-format string
			nodeTerminals[1].Hotspot = new Core.SMPoint(0f, 35f); // use system decimal point (T)
			nodeTerminals[2].Hotspot = new Core.SMPoint(0f, 25f); // precision (6)
			nodeTerminals[3].Hotspot = new Core.SMPoint(0f, 15f); // width (-)
			nodeTerminals[4].Hotspot = new Core.SMPoint(0f, 5f); // number
		}
	}
}
