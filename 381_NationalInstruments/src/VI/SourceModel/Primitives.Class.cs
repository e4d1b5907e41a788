using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
	#pragma warning disable 1591
	
	/// <summary>Represents a LabVIEW RotateLeftWithCarry primitive.</summary>
	public class RotateLeftWithCarry : Primitive
	{
		
		#region Fields

		/// <summary>
		/// This string must match the first argument of the XmlParserFactoryMethod attribute on
		/// Create. A saved element is looked up by that name, so changing only one of the two stops
		/// existing diagrams from loading this primitive.
		/// </summary>
		public const string ElementName = "RotateLeftWithCarry";

		/// <summary>
		/// The terminal order set in the constructor is relied on by index in SetIconViewGeometry.
		/// Outputs come first, then inputs. Components exposes this same collection, so its order
		/// is also the order callers see.
		/// </summary>
		private readonly global::NationalInstruments.SourceModel.FourItemEnumerable<global::NationalInstruments.SourceModel.Element> _terminals;

		#endregion
		#region Constructors
		
		/// <summary>Initializes a new instance of the RotateLeftWithCarry class.</summary>
		protected RotateLeftWithCarry()
		{
			// Initialize connector pane and terminals
			_terminals = default(global::NationalInstruments.SourceModel.FourItemEnumerable<global::NationalInstruments.SourceModel.Element>);
			// Item0 to Item3 must stay in step with terms[0] to terms[3] in SetIconViewGeometry.
			// Adding, removing or reordering a terminal here needs the same change there.
			_terminals.Item0 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, PFTypes.Int32, "value out");
			_terminals.Item1 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, PFTypes.Boolean, "msb carry out");
			_terminals.Item2 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, PFTypes.Int32, "value in");
			_terminals.Item3 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, PFTypes.Boolean, "carry");
			
			// This runs before Init in Create, so Bounds is built from whatever Left and Top hold
			// at construction time. Any later template change reapplies it through EnsureView.
			SetIconViewGeometry();
		}

		#endregion
		#region Properties (Public)

		/// <summary>Gets the child elements contained by RotateLeftWithCarry.</summary>
		public override global::System.Collections.Generic.IEnumerable<global::NationalInstruments.SourceModel.Element> Components
		{
			get
			{
				return _terminals;
			}
		}

		/// <summary>Gets the XName of the RotateLeftWithCarry element.</summary>
		public override global::System.Xml.Linq.XName XmlElementName
		{
			get
			{
				// The namespace here must equal the one in the factory attribute, so that what
				// this element writes can be read back through Create.
				return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}
		/// <summary>Gets the PrimitiveKind of this primitive.</summary>
		public override PrimitiveKind Kind
		{
			get
			{
				return PrimitiveKind.RotateLeftWithCarry;
			}
		}

		#endregion
		#region Methods (Public)
		#region Factory

		/// <summary>Creates a new instance of RotateLeftWithCarry using specified arguments.</summary>
		/// <param name="elementCreateInfo">Element Create Info.</param>
		/// <returns>Returns a new instance of RotateLeftWithCarry.</returns>
		[global::NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("RotateLeftWithCarry", "http://www.ni.com/LabVIEW.VI")]
		public static RotateLeftWithCarry Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			var element = new RotateLeftWithCarry();
			element.Init(elementCreateInfo);
			return element;
		}
		#endregion

		/// <summary>Layout and resize the element based on current content.
		/// </summary>
		/// <param name="hints">The hints to use when ensuring the view.</param>
		public override void EnsureView(global::NationalInstruments.SourceModel.EnsureViewHints hints)
		{
			// A template hint takes precedence: when both hints are present, the bounds branch is
			// never reached. Only the icon template gets the fixed 30 by 30 geometry. Every other
			// template falls back to the list layout.
			if (hints.HasTemplateHint())
			{
				if (Template == global::NationalInstruments.SourceModel.ViewElementTemplate.Icon)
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
				// A bounds change alone moves only the output side of the list layout and leaves
				// the icon geometry untouched.
				ArrangeListViewOutputs();
			}
		}
		#endregion
		#region Methods (Private)

		/// <summary>
		/// This sets a fixed size and keeps the current Left and Top, so the icon never grows with
		/// its content. All hotspot coordinates are relative to this 30 by 30 box.
		/// </summary>
		private void SetIconViewGeometry()
		{
			// Set the bounds of the primitive
			Bounds = new global::NationalInstruments.Core.SMRect(Left, Top, 30.0f, 30.0f);
			
			// Hotspots are assigned by position in this array, so the order of Item0 to Item3 set
			// in the constructor decides which terminal gets which point. Swapping two Items in
			// the constructor without swapping the points here would attach wires to the wrong
			// edge. The indexing also assumes all four items are NodeTerminals; if fewer are
			// returned, indexing terms[3] throws.
			var terms = _terminals.OfType<global::NationalInstruments.SourceModel.NodeTerminal>().ToArray();
			// Outputs sit on the right edge (x equals the 30 unit width) and inputs on the left
			// edge (x = 0). Value out is at y = 20 and its carry at y = 5, which lines up with the
			// inputs below.
			terms[0].Hotspot = new global::NationalInstruments.Core.SMPoint(30, 20);
			terms[1].Hotspot = new global::NationalInstruments.Core.SMPoint(30, 5);
			// Value in at (0, 20) faces value out at (30, 20), and carry in at (0, 5) faces carry
			// out at (30, 5), so each value and carry pair runs straight across the icon.
			terms[2].Hotspot = new global::NationalInstruments.Core.SMPoint(0, 20);
			terms[3].Hotspot = new global::NationalInstruments.Core.SMPoint(0, 5);
		}
		#endregion


	}

	/// <summary>Represents a LabVIEW RotateRightWithCarry primitive.</summary>
	public class RotateRightWithCarry : Primitive
	{
		
		#region Fields

		/// <summary>
		/// This must match the name in the XmlParserFactoryMethod attribute on Create, or saved
		/// diagrams holding this element will not load.
		/// </summary>
		public const string ElementName = "RotateRightWithCarry";

		/// <summary>
		/// The layout is the same as in RotateLeftWithCarry: outputs come first, then inputs, and
		/// SetIconViewGeometry relies on this order by index.
		/// </summary>
		private readonly global::NationalInstruments.SourceModel.FourItemEnumerable<global::NationalInstruments.SourceModel.Element> _terminals;

		#endregion
		#region Constructors
		
		/// <summary>Initializes a new instance of the RotateRightWithCarry class.</summary>
		protected RotateRightWithCarry()
		{
			// Initialize connector pane and terminals
			_terminals = default(global::NationalInstruments.SourceModel.FourItemEnumerable<global::NationalInstruments.SourceModel.Element>);
			_terminals.Item0 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, PFTypes.Int32, "value out");
			// Only this terminal's label differs from the left rotate. Positions, types and order
			// match, so both icons line up in the same way.
			_terminals.Item1 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, PFTypes.Boolean, "lsb carry out");
			_terminals.Item2 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, PFTypes.Int32, "value in");
			_terminals.Item3 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, PFTypes.Boolean, "carry");
			
			SetIconViewGeometry();
		}

		#endregion
		#region Properties (Public)

		/// <summary>Gets the child elements contained by RotateRightWithCarry.</summary>
		public override global::System.Collections.Generic.IEnumerable<global::NationalInstruments.SourceModel.Element> Components
		{
			get
			{
				return _terminals;
			}
		}

		/// <summary>Gets the XName of the RotateRightWithCarry element.</summary>
		public override global::System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}
		/// <summary>Gets the PrimitiveKind of this primitive.</summary>
		public override PrimitiveKind Kind
		{
			get
			{
				return PrimitiveKind.RotateRightWithCarry;
			}
		}

		#endregion
		#region Methods (Public)
		#region Factory

		/// <summary>Creates a new instance of RotateRightWithCarry using specified arguments.</summary>
		/// <param name="elementCreateInfo">Element Create Info.</param>
		/// <returns>Returns a new instance of RotateRightWithCarry.</returns>
		[global::NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("RotateRightWithCarry", "http://www.ni.com/LabVIEW.VI")]
		public static RotateRightWithCarry Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			var element = new RotateRightWithCarry();
			element.Init(elementCreateInfo);
			return element;
		}
		#endregion

		/// <summary>Layout and resize the element based on current content.
		/// </summary>
		/// <param name="hints">The hints to use when ensuring the view.</param>
		public override void EnsureView(global::NationalInstruments.SourceModel.EnsureViewHints hints)
		{
			// The template hint wins over the bounds hint. Only the Icon template uses the fixed
			// geometry.
			if (hints.HasTemplateHint())
			{
				if (Template == global::NationalInstruments.SourceModel.ViewElementTemplate.Icon)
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
		#endregion
		#region Methods (Private)

		private void SetIconViewGeometry()
		{
			// Set the bounds of the primitive
			Bounds = new global::NationalInstruments.Core.SMRect(Left, Top, 30.0f, 30.0f);
			
			// This indexes by position, so terms[0] is value out and terms[3] is carry. A changed
			// Item order in the constructor must be mirrored here.
			var terms = _terminals.OfType<global::NationalInstruments.SourceModel.NodeTerminal>().ToArray();
			// The outputs are on the right edge at x = 30, and each is paired at the same height
			// with its input on the left edge: the value at y = 20 and the carry at y = 5.
			terms[0].Hotspot = new global::NationalInstruments.Core.SMPoint(30, 20);
			terms[1].Hotspot = new global::NationalInstruments.Core.SMPoint(30, 5);
			terms[2].Hotspot = new global::NationalInstruments.Core.SMPoint(0, 20);
			terms[3].Hotspot = new global::NationalInstruments.Core.SMPoint(0, 5);
		}
		#endregion


	}

	/// <summary>Represents a LabVIEW IsEmptyStringOrPath primitive.</summary>
	public class IsEmptyStringOrPath : Primitive
	{
		
		#region Fields

		/// <summary>
		/// This must equal the name in the factory attribute on Create, or loading this element
		/// fails.
		/// </summary>
		public const string ElementName = "IsEmptyStringOrPath";

		/// <summary>
		/// Two terminals: the output comes first at index 0 and the input at index 1.
		/// SetIconViewGeometry depends on this order.
		/// </summary>
		private readonly global::NationalInstruments.SourceModel.TwoItemEnumerable<global::NationalInstruments.SourceModel.Element> _terminals;

		#endregion
		#region Constructors
		
		/// <summary>Initializes a new instance of the IsEmptyStringOrPath class.</summary>
		protected IsEmptyStringOrPath()
		{
			// Initialize connector pane and terminals
			_terminals = default(global::NationalInstruments.SourceModel.TwoItemEnumerable<global::NationalInstruments.SourceModel.Element>);
			_terminals.Item0 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, PFTypes.Boolean, "empty?");
			// Strings and paths share this one String-typed input. The label is the only sign that
			// paths are accepted as well.
			_terminals.Item1 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, PFTypes.String, "string/path");
			
			SetIconViewGeometry();
		}

		#endregion
		#region Properties (Public)

		/// <summary>Gets the child elements contained by IsEmptyStringOrPath.</summary>
		public override global::System.Collections.Generic.IEnumerable<global::NationalInstruments.SourceModel.Element> Components
		{
			get
			{
				return _terminals;
			}
		}

		/// <summary>Gets the XName of the IsEmptyStringOrPath element.</summary>
		public override global::System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}
		/// <summary>Gets the PrimitiveKind of this primitive.</summary>
		public override PrimitiveKind Kind
		{
			get
			{
				return PrimitiveKind.IsEmptyStringOrPath;
			}
		}

		#endregion
		#region Methods (Public)
		#region Factory

		/// <summary>Creates a new instance of IsEmptyStringOrPath using specified arguments.</summary>
		/// <param name="elementCreateInfo">Element Create Info.</param>
		/// <returns>Returns a new instance of IsEmptyStringOrPath.</returns>
		[global::NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("IsEmptyStringOrPath", "http://www.ni.com/LabVIEW.VI")]
		public static IsEmptyStringOrPath Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// Init runs after the constructor has created both terminals.
			var element = new IsEmptyStringOrPath();
			element.Init(elementCreateInfo);
			return element;
		}
		#endregion

		/// <summary>Layout and resize the element based on current content.
		/// </summary>
		/// <param name="hints">The hints to use when ensuring the view.</param>
		public override void EnsureView(global::NationalInstruments.SourceModel.EnsureViewHints hints)
		{
			// Only the Icon template uses the fixed layout. A bounds hint is checked only when
			// there is no template hint.
			if (hints.HasTemplateHint())
			{
				if (Template == global::NationalInstruments.SourceModel.ViewElementTemplate.Icon)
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
		#endregion
		#region Methods (Private)

		private void SetIconViewGeometry()
		{
			// Set the bounds of the primitive
			Bounds = new global::NationalInstruments.Core.SMRect(Left, Top, 30.0f, 30.0f);
			
			// With two terminals both hotspots sit at mid height, y = 15, half of 30. This gives a
			// straight wire through the icon.
			var terms = _terminals.OfType<global::NationalInstruments.SourceModel.NodeTerminal>().ToArray();
			// The output is on the right edge (x = 30) and the input on the left edge (x = 0).
			terms[0].Hotspot = new global::NationalInstruments.Core.SMPoint(30, 15);
			terms[1].Hotspot = new global::NationalInstruments.Core.SMPoint(0, 15);
		}
		#endregion


	}

	/// <summary>Represents a LabVIEW IsDecimalDigit primitive.</summary>
	public class IsDecimalDigit : Primitive
	{
		
		#region Fields

		/// <summary>
		/// This must match the factory attribute name on Create, or saved diagrams cannot recreate
		/// this element.
		/// </summary>
		public const string ElementName = "IsDecimalDigit";

		/// <summary>
		/// The output comes first and the input second. The hotspot indices in SetIconViewGeometry
		/// follow this order.
		/// </summary>
		private readonly global::NationalInstruments.SourceModel.TwoItemEnumerable<global::NationalInstruments.SourceModel.Element> _terminals;

		#endregion
		#region Constructors
		
		/// <summary>Initializes a new instance of the IsDecimalDigit class.</summary>
		protected IsDecimalDigit()
		{
			// Initialize connector pane and terminals
			_terminals = default(global::NationalInstruments.SourceModel.TwoItemEnumerable<global::NationalInstruments.SourceModel.Element>);
			_terminals.Item0 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, PFTypes.Boolean, "digit?");
			// The input is typed String even though it is labelled char. Nothing in this class
			// limits its length.
			_terminals.Item1 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, PFTypes.String, "char");
			
			SetIconViewGeometry();
		}

		#endregion
		#region Properties (Public)

		/// <summary>Gets the child elements contained by IsDecimalDigit.</summary>
		public override global::System.Collections.Generic.IEnumerable<global::NationalInstruments.SourceModel.Element> Components
		{
			get
			{
				return _terminals;
			}
		}

		/// <summary>Gets the XName of the IsDecimalDigit element.</summary>
		public override global::System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}
		/// <summary>Gets the PrimitiveKind of this primitive.</summary>
		public override PrimitiveKind Kind
		{
			get
			{
				return PrimitiveKind.IsDecimalDigit;
			}
		}

		#endregion
		#region Methods (Public)
		#region Factory

		/// <summary>Creates a new instance of IsDecimalDigit using specified arguments.</summary>
		/// <param name="elementCreateInfo">Element Create Info.</param>
		/// <returns>Returns a new instance of IsDecimalDigit.</returns>
		[global::NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("IsDecimalDigit", "http://www.ni.com/LabVIEW.VI")]
		public static IsDecimalDigit Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// Init runs after the terminals exist.
			var element = new IsDecimalDigit();
			element.Init(elementCreateInfo);
			return element;
		}
		#endregion

		/// <summary>Layout and resize the element based on current content.
		/// </summary>
		/// <param name="hints">The hints to use when ensuring the view.</param>
		public override void EnsureView(global::NationalInstruments.SourceModel.EnsureViewHints hints)
		{
			// The template hint is checked before the bounds hint, and only the Icon template sets
			// the fixed geometry.
			if (hints.HasTemplateHint())
			{
				if (Template == global::NationalInstruments.SourceModel.ViewElementTemplate.Icon)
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
		#endregion
		#region Methods (Private)

		private void SetIconViewGeometry()
		{
			// Set the bounds of the primitive
			Bounds = new global::NationalInstruments.Core.SMRect(Left, Top, 30.0f, 30.0f);
			
			// terms[0] is the output and terms[1] the input. Both sit at y = 15, the middle of the
			// 30 unit box.
			var terms = _terminals.OfType<global::NationalInstruments.SourceModel.NodeTerminal>().ToArray();
			terms[0].Hotspot = new global::NationalInstruments.Core.SMPoint(30, 15);
			terms[1].Hotspot = new global::NationalInstruments.Core.SMPoint(0, 15);
		}
		#endregion


	}

	/// <summary>Represents a LabVIEW IsHexadecimalDigit primitive.</summary>
	public class IsHexadecimalDigit : Primitive
	{
		
		#region Fields

		/// <summary>
		/// This must match the factory attribute name, or loading this element fails.
		/// </summary>
		public const string ElementName = "IsHexadecimalDigit";

		/// <summary>
		/// The output comes first and the input second, as in the other single-input tests.
		/// SetIconViewGeometry indexes in this order.
		/// </summary>
		private readonly global::NationalInstruments.SourceModel.TwoItemEnumerable<global::NationalInstruments.SourceModel.Element> _terminals;

		#endregion
		#region Constructors
		
		/// <summary>Initializes a new instance of the IsHexadecimalDigit class.</summary>
		protected IsHexadecimalDigit()
		{
			// Initialize connector pane and terminals
			_terminals = default(global::NationalInstruments.SourceModel.TwoItemEnumerable<global::NationalInstruments.SourceModel.Element>);
			_terminals.Item0 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, PFTypes.Boolean, "hex?");
			// The input is String-typed despite the char label.
			_terminals.Item1 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, PFTypes.String, "char");
			
			SetIconViewGeometry();
		}

		#endregion
		#region Properties (Public)

		/// <summary>Gets the child elements contained by IsHexadecimalDigit.</summary>
		public override global::System.Collections.Generic.IEnumerable<global::NationalInstruments.SourceModel.Element> Components
		{
			get
			{
				return _terminals;
			}
		}

		/// <summary>Gets the XName of the IsHexadecimalDigit element.</summary>
		public override global::System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}
		/// <summary>Gets the PrimitiveKind of this primitive.</summary>
		public override PrimitiveKind Kind
		{
			get
			{
				return PrimitiveKind.IsHexadecimalDigit;
			}
		}

		#endregion
		#region Methods (Public)
		#region Factory

		/// <summary>Creates a new instance of IsHexadecimalDigit using specified arguments.</summary>
		/// <param name="elementCreateInfo">Element Create Info.</param>
		/// <returns>Returns a new instance of IsHexadecimalDigit.</returns>
		[global::NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("IsHexadecimalDigit", "http://www.ni.com/LabVIEW.VI")]
		public static IsHexadecimalDigit Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// Init runs after both terminals are created.
			var element = new IsHexadecimalDigit();
			element.Init(elementCreateInfo);
			return element;
		}
		#endregion

		/// <summary>Layout and resize the element based on current content.
		/// </summary>
		/// <param name="hints">The hints to use when ensuring the view.</param>
		public override void EnsureView(global::NationalInstruments.SourceModel.EnsureViewHints hints)
		{
			// The template hint takes precedence over the bounds hint.
			if (hints.HasTemplateHint())
			{
				if (Template == global::NationalInstruments.SourceModel.ViewElementTemplate.Icon)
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
		#endregion
		#region Methods (Private)

		private void SetIconViewGeometry()
		{
			// Set the bounds of the primitive
			Bounds = new global::NationalInstruments.Core.SMRect(Left, Top, 30.0f, 30.0f);
			
			// The output is at (30, 15) on the right edge and the input at (0, 15) on the left
			// edge, centred in the 30 by 30 box.
			var terms = _terminals.OfType<global::NationalInstruments.SourceModel.NodeTerminal>().ToArray();
			terms[0].Hotspot = new global::NationalInstruments.Core.SMPoint(30, 15);
			terms[1].Hotspot = new global::NationalInstruments.Core.SMPoint(0, 15);
		}
		#endregion


	}

	/// <summary>Represents a LabVIEW IsOctalDigit primitive.</summary>
	public class IsOctalDigit : Primitive
	{
		
		#region Fields

		/// <summary>
		/// This must match the factory attribute name, or saved diagrams will not load this
		/// element.
		/// </summary>
		public const string ElementName = "IsOctalDigit";

		/// <summary>
		/// The output comes first and the input second. The hotspot indices rely on this order.
		/// </summary>
		private readonly global::NationalInstruments.SourceModel.TwoItemEnumerable<global::NationalInstruments.SourceModel.Element> _terminals;

		#endregion
		#region Constructors
		
		/// <summary>Initializes a new instance of the IsOctalDigit class.</summary>
		protected IsOctalDigit()
		{
			// Initialize connector pane and terminals
			_terminals = default(global::NationalInstruments.SourceModel.TwoItemEnumerable<global::NationalInstruments.SourceModel.Element>);
			_terminals.Item0 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, PFTypes.Boolean, "octal?");
			// The input is String-typed despite the char label.
			_terminals.Item1 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, PFTypes.String, "char");
			
			SetIconViewGeometry();
		}

		#endregion
		#region Properties (Public)

		/// <summary>Gets the child elements contained by IsOctalDigit.</summary>
		public override global::System.Collections.Generic.IEnumerable<global::NationalInstruments.SourceModel.Element> Components
		{
			get
			{
				return _terminals;
			}
		}

		/// <summary>Gets the XName of the IsOctalDigit element.</summary>
		public override global::System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}
		/// <summary>Gets the PrimitiveKind of this primitive.</summary>
		public override PrimitiveKind Kind
		{
			get
			{
				return PrimitiveKind.IsOctalDigit;
			}
		}

		#endregion
		#region Methods (Public)
		#region Factory

		/// <summary>Creates a new instance of IsOctalDigit using specified arguments.</summary>
		/// <param name="elementCreateInfo">Element Create Info.</param>
		/// <returns>Returns a new instance of IsOctalDigit.</returns>
		[global::NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("IsOctalDigit", "http://www.ni.com/LabVIEW.VI")]
		public static IsOctalDigit Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// Init runs after construction.
			var element = new IsOctalDigit();
			element.Init(elementCreateInfo);
			return element;
		}
		#endregion

		/// <summary>Layout and resize the element based on current content.
		/// </summary>
		/// <param name="hints">The hints to use when ensuring the view.</param>
		public override void EnsureView(global::NationalInstruments.SourceModel.EnsureViewHints hints)
		{
			// The template hint wins over the bounds hint.
			if (hints.HasTemplateHint())
			{
				if (Template == global::NationalInstruments.SourceModel.ViewElementTemplate.Icon)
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
		#endregion
		#region Methods (Private)

		private void SetIconViewGeometry()
		{
			// Set the bounds of the primitive
			Bounds = new global::NationalInstruments.Core.SMRect(Left, Top, 30.0f, 30.0f);
			
			// Both terminals are centred vertically at y = 15, with the output on the right edge
			// and the input on the left edge.
			var terms = _terminals.OfType<global::NationalInstruments.SourceModel.NodeTerminal>().ToArray();
			terms[0].Hotspot = new global::NationalInstruments.Core.SMPoint(30, 15);
			terms[1].Hotspot = new global::NationalInstruments.Core.SMPoint(0, 15);
		}
		#endregion


	}

	/// <summary>Represents a LabVIEW IsWhiteSpace primitive.</summary>
	public class IsWhiteSpace : Primitive
	{
		
		#region Fields

		/// <summary>
		/// This must match the factory attribute name on Create.
		/// </summary>
		public const string ElementName = "IsWhiteSpace";

		/// <summary>
		/// The output comes first and the input second. The index-based hotspots follow this order.
		/// </summary>
		private readonly global::NationalInstruments.SourceModel.TwoItemEnumerable<global::NationalInstruments.SourceModel.Element> _terminals;

		#endregion
		#region Constructors
		
		/// <summary>Initializes a new instance of the IsWhiteSpace class.</summary>
		protected IsWhiteSpace()
		{
			// Initialize connector pane and terminals
			_terminals = default(global::NationalInstruments.SourceModel.TwoItemEnumerable<global::NationalInstruments.SourceModel.Element>);
			// The label names the characters being tested. It is display text only and does not
			// drive any check in this class.
			_terminals.Item0 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, PFTypes.Boolean, "space, h/v tab, cr, lf, ff?");
			_terminals.Item1 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, PFTypes.String, "char");
			
			SetIconViewGeometry();
		}

		#endregion
		#region Properties (Public)

		/// <summary>Gets the child elements contained by IsWhiteSpace.</summary>
		public override global::System.Collections.Generic.IEnumerable<global::NationalInstruments.SourceModel.Element> Components
		{
			get
			{
				return _terminals;
			}
		}

		/// <summary>Gets the XName of the IsWhiteSpace element.</summary>
		public override global::System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}
		/// <summary>Gets the PrimitiveKind of this primitive.</summary>
		public override PrimitiveKind Kind
		{
			get
			{
				return PrimitiveKind.IsWhiteSpace;
			}
		}

		#endregion
		#region Methods (Public)
		#region Factory

		/// <summary>Creates a new instance of IsWhiteSpace using specified arguments.</summary>
		/// <param name="elementCreateInfo">Element Create Info.</param>
		/// <returns>Returns a new instance of IsWhiteSpace.</returns>
		[global::NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("IsWhiteSpace", "http://www.ni.com/LabVIEW.VI")]
		public static IsWhiteSpace Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// Init runs after both terminals exist.
			var element = new IsWhiteSpace();
			element.Init(elementCreateInfo);
			return element;
		}
		#endregion

		/// <summary>Layout and resize the element based on current content.
		/// </summary>
		/// <param name="hints">The hints to use when ensuring the view.</param>
		public override void EnsureView(global::NationalInstruments.SourceModel.EnsureViewHints hints)
		{
			// The template hint is checked before the bounds hint.
			if (hints.HasTemplateHint())
			{
				if (Template == global::NationalInstruments.SourceModel.ViewElementTemplate.Icon)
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
		#endregion
		#region Methods (Private)

		private void SetIconViewGeometry()
		{
			// Set the bounds of the primitive
			Bounds = new global::NationalInstruments.Core.SMRect(Left, Top, 30.0f, 30.0f);
			
			// The output is at (30, 15) and the input at (0, 15), mid height in the 30 unit box.
			var terms = _terminals.OfType<global::NationalInstruments.SourceModel.NodeTerminal>().ToArray();
			terms[0].Hotspot = new global::NationalInstruments.Core.SMPoint(30, 15);
			terms[1].Hotspot = new global::NationalInstruments.Core.SMPoint(0, 15);
		}
		#endregion


	}

	/// <summary>Represents a LabVIEW Stop primitive.</summary>
	public class Stop : Primitive
	{
		
		#region Fields

		/// <summary>
		/// This must match the factory attribute name, or loading this element fails.
		/// </summary>
		public const string ElementName = "Stop";

		/// <summary>
		/// There is one terminal and it is an input, so this primitive has no output wire.
		/// </summary>
		private readonly global::NationalInstruments.SourceModel.OneItemEnumerable<global::NationalInstruments.SourceModel.Element> _terminals;

		#endregion
		#region Constructors
		
		/// <summary>Initializes a new instance of the Stop class.</summary>
		protected Stop()
		{
			// Initialize connector pane and terminals
			_terminals = default(global::NationalInstruments.SourceModel.OneItemEnumerable<global::NationalInstruments.SourceModel.Element>);
			// The label marks true as the value that stops. The terminal is Boolean-typed.
			_terminals.Item0 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, PFTypes.Boolean, "stop? (T)");
			
			SetIconViewGeometry();
		}

		#endregion
		#region Properties (Public)

		/// <summary>Gets the child elements contained by Stop.</summary>
		public override global::System.Collections.Generic.IEnumerable<global::NationalInstruments.SourceModel.Element> Components
		{
			get
			{
				return _terminals;
			}
		}

		/// <summary>Gets the XName of the Stop element.</summary>
		public override global::System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}
		/// <summary>Gets the PrimitiveKind of this primitive.</summary>
		public override PrimitiveKind Kind
		{
			get
			{
				return PrimitiveKind.Stop;
			}
		}

		#endregion
		#region Methods (Public)
		#region Factory

		/// <summary>Creates a new instance of Stop using specified arguments.</summary>
		/// <param name="elementCreateInfo">Element Create Info.</param>
		/// <returns>Returns a new instance of Stop.</returns>
		[global::NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("Stop", "http://www.ni.com/LabVIEW.VI")]
		public static Stop Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// Init runs after the single terminal is created.
			var element = new Stop();
			element.Init(elementCreateInfo);
			return element;
		}
		#endregion

		/// <summary>Layout and resize the element based on current content.
		/// </summary>
		/// <param name="hints">The hints to use when ensuring the view.</param>
		public override void EnsureView(global::NationalInstruments.SourceModel.EnsureViewHints hints)
		{
			// The bounds branch arranges outputs only, and this primitive declares none.
			if (hints.HasTemplateHint())
			{
				if (Template == global::NationalInstruments.SourceModel.ViewElementTemplate.Icon)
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
		#endregion
		#region Methods (Private)

		private void SetIconViewGeometry()
		{
			// Set the bounds of the primitive
			Bounds = new global::NationalInstruments.Core.SMRect(Left, Top, 30.0f, 30.0f);
			
			// terms holds a single element. Adding a terminal in the constructor needs a matching
			// hotspot here.
			var terms = _terminals.OfType<global::NationalInstruments.SourceModel.NodeTerminal>().ToArray();
			// The only input sits on the left edge at mid height (15 of 30).
			terms[0].Hotspot = new global::NationalInstruments.Core.SMPoint(0, 15);
		}
		#endregion


	}

	/// <summary>Represents a LabVIEW PickLine primitive.</summary>
	public class PickLine : Primitive
	{
		
		#region Fields

		/// <summary>
		/// This must match the factory attribute name on Create.
		/// </summary>
		public const string ElementName = "PickLine";

		/// <summary>
		/// The output comes first, then three inputs. SetIconViewGeometry maps them by index, so
		/// terms[1] to terms[3] are line index, multi-line string and string in that order.
		/// </summary>
		private readonly global::NationalInstruments.SourceModel.FourItemEnumerable<global::NationalInstruments.SourceModel.Element> _terminals;

		#endregion
		#region Constructors
		
		/// <summary>Initializes a new instance of the PickLine class.</summary>
		protected PickLine()
		{
			// Initialize connector pane and terminals
			_terminals = default(global::NationalInstruments.SourceModel.FourItemEnumerable<global::NationalInstruments.SourceModel.Element>);
			_terminals.Item0 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, PFTypes.String, "output string");
			_terminals.Item1 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, PFTypes.Int32, "line index");
			_terminals.Item2 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, PFTypes.String, "multi-line string");
			// This input and the multi-line string input are both String-typed. Only the label and
			// position tell them apart.
			_terminals.Item3 = new global::NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, PFTypes.String, "string");
			
			SetIconViewGeometry();
		}

		#endregion
		#region Properties (Public)

		/// <summary>Gets the child elements contained by PickLine.</summary>
		public override global::System.Collections.Generic.IEnumerable<global::NationalInstruments.SourceModel.Element> Components
		{
			get
			{
				return _terminals;
			}
		}

		/// <summary>Gets the XName of the PickLine element.</summary>
		public override global::System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}
		/// <summary>Gets the PrimitiveKind of this primitive.</summary>
		public override PrimitiveKind Kind
		{
			get
			{
				return PrimitiveKind.PickLine;
			}
		}

		#endregion
		#region Methods (Public)
		#region Factory

		/// <summary>Creates a new instance of PickLine using specified arguments.</summary>
		/// <param name="elementCreateInfo">Element Create Info.</param>
		/// <returns>Returns a new instance of PickLine.</returns>
		[global::NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("PickLine", "http://www.ni.com/LabVIEW.VI")]
		public static PickLine Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
		{
			// Init runs after all four terminals exist.
			var element = new PickLine();
			element.Init(elementCreateInfo);
			return element;
		}
		#endregion

		/// <summary>Layout and resize the element based on current content.
		/// </summary>
		/// <param name="hints">The hints to use when ensuring the view.</param>
		public override void EnsureView(global::NationalInstruments.SourceModel.EnsureViewHints hints)
		{
			// The template hint takes precedence. Only the Icon template uses the 40 by 40
			// geometry.
			if (hints.HasTemplateHint())
			{
				if (Template == global::NationalInstruments.SourceModel.ViewElementTemplate.Icon)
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
		#endregion
		#region Methods (Private)

		/// <summary>
		/// PickLine is larger than the other primitives here, 40 rather than 30, to fit three
		/// inputs on the left edge.
		/// </summary>
		private void SetIconViewGeometry()
		{
			// Set the bounds of the primitive
			Bounds = new global::NationalInstruments.Core.SMRect(Left, Top, 40.0f, 40.0f);
			
			var terms = _terminals.OfType<global::NationalInstruments.SourceModel.NodeTerminal>().ToArray();
			// The output is on the right edge (x = 40) at mid height, y = 20.
			terms[0].Hotspot = new global::NationalInstruments.Core.SMPoint(40, 20);
			// The three inputs are spaced 15 apart down the left edge: line index at y = 35,
			// multi-line string at y = 20 (level with the output), and string at y = 5.
			terms[1].Hotspot = new global::NationalInstruments.Core.SMPoint(0, 35);
			terms[2].Hotspot = new global::NationalInstruments.Core.SMPoint(0, 20);
			terms[3].Hotspot = new global::NationalInstruments.Core.SMPoint(0, 5);
		}
		#endregion


	}
	#pragma warning restore 1591
}
