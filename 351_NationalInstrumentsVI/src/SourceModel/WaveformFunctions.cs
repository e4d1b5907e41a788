/*
 * Defines source-model elements for waveform nodes: one subtract overload with x and y inputs and
 * an x-y output, and a set of unary overloads that each take a DoubleAnalogWaveform input and
 * produce a waveform of one other element type. Each element is read from XML through a static
 * Create factory. The factory builds the node with fixed terminals and a 30 by 10 icon, then calls
 * Initialize with the parse info. EnsureView lays the unary nodes out again when a template or
 * bounds hint arrives, and BuildDfirNode maps each element to its matching Dfir node for
 * compilation.
 */
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.VI.Dfir;
using System.Linq;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;

using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Provides the Subtract overload of the Primitive/Calculate Waveform Scalar  node.
	/// </summary>
	[ExportOverloadInformation("NI:Subtract")]
	public class WaveformSubtract : WaveformBinaryArithmeticOperation, IDfirBuilderNodeProvider
	{
		#region Static Fields

		/// <summary>
		/// The value of the 'Name' XML attribute.
		/// </summary>
		private const string ElementName = "WaveformSubtract";

		/// <summary>
		/// Terminal identifiers handed to InitializeTerminal; the output name "x-y" records the
		/// operand order, so swapping the x and y constants would change which input is subtracted
		/// from which.
		/// </summary>
		private const string XTerminalIdentifier = "x";
		private const string YTerminalIdentifier = "y";
		private const string OutputTerminalIdentifier = "x-y";

		/// <summary>
		/// Exposes the specified property.
		/// </summary>
		public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
			ExposeFixedNodeTerminalsProperty<WaveformSubtract>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		#endregion
		#region Static Methods

		/// <summary>
		/// Method that deserializes instances of this type.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public new static WaveformSubtract Create(IElementCreateInfo elementCreateInfo)
		{
			// The constructor is protected, so outside code gets instances through this factory,
			// which the XML parser finds by ElementName and the parsable namespace.
			var waveformSubtract = new WaveformSubtract();
			// Initialize runs on the fully constructed node, so whatever it applies from the
			// create info comes after the terminals and icon geometry set in the constructor.
			waveformSubtract.Initialize(elementCreateInfo);
			return waveformSubtract;
		}

		#endregion
		#region Other Members

		/// <inheritdoc/>
		protected WaveformSubtract()
			: base(ElementName)
		{
			// Terminals are created here, before SetIconViewGeometry, because that method
			// positions terminals that must already exist.
			InitializeTerminal(XTerminalIdentifier, YTerminalIdentifier, OutputTerminalIdentifier);
			// Gives the freshly built node its default icon layout, so a node created by Create
			// already has bounds and hotspots before Initialize runs.
			SetIconViewGeometry();
		}

        /// <inheritdoc />
        public virtual Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and builder helper are not used; the Dfir node is the same
            // whatever the wiring, because the terminals of this element are fixed.
            return WaveformSubtractNode.Create(null);
        }

        #endregion
    }

	/// <summary>
	/// Provides the To Double precision complex overload of the To Waveform node
	/// </summary>
	[ExportOverloadInformation("NI:ToDoublePrecisionComplex")]
	public class WaveformToDoublePrecisionComplex : WaveformUnaryOperation
	{
        #region Static Fields
        
        /// <summary>
        /// The same constant names the XML element in both the parser attribute on Create and
        /// XmlElementName, so reading and writing agree; renaming it in only one place would stop
        /// saved nodes from loading.
        /// </summary>
        private const string ElementName = "WaveformToDoublePrecisionComplex";
		#endregion

		#region Other Members

		/// <summary>
		/// The value of the 'Name' XML attribute.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				// Qualifies ElementName with the parsable VI namespace, matching the pair given to
				// the XmlParserFactoryMethod attribute below.
				return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}
		
		/// <inheritdoc/>
		protected override string RootElementName => "ToDoublePrecisionComplex";

		/// <summary>
		/// The output terminal is passed first and the input second; SetIconViewGeometry depends on
		/// that order, treating index 0 as the output and index 1 as the input.
		/// </summary>
		WaveformToDoublePrecisionComplex(): base(new NodeTerminal(Direction.Output, SolvaNia.ComplexDoubleAnalogWaveform, "double precision complex"),
			 new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "number"))
		{
			// Sets the default icon layout at construction; EnsureView calls the same method again
			// when the template changes back to Icon.
			SetIconViewGeometry();
		}

		/// <summary>
		/// Method that deserializes instances of this type.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static WaveformToDoublePrecisionComplex Create(IElementCreateInfo elementCreateInfo)
		{
			// The constructor has no access modifier and is therefore private, so this factory is
			// the only way to create the element, which the parser reaches through the attribute
			// above.
			var waveformToComplex = new WaveformToDoublePrecisionComplex();
			waveformToComplex.Initialize(elementCreateInfo);
			return waveformToComplex;
		}
		#endregion

		#region VI Scripting
        
        /// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint is checked first, so when a hint carries both a template and a
			// bounds change, only the template branch runs and the outputs are not rearranged on
			// their own.
			if (hints.HasTemplateHint())
			{
				// In the icon template the fixed 30 by 10 geometry is restored; any other template
				// falls back to the list-view arrangement from the base class.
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
				// A bounds-only hint rearranges just the output side of the list view, leaving the
				// icon layout and the inputs as they are; hints with neither flag do nothing.
				ArrangeListViewOutputs();
			}
		}
        /// <summary>
        /// Sets the icon view geometry.
        /// </summary>
        void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and resizes to 30 wide by 10 high, so a hotspot y of
            // 5 sits at the vertical middle.
            Bounds = new SMRect(Left, Top, 30, 10);
            // Copies the terminals into an array to index them; index 0 gets x 30, the right edge,
            // for the output, and index 1 gets x 0, the left edge, for the input.
            var nodeTerminals = NodeTerminals.ToArray();
            ((Terminal)nodeTerminals[0]).Hotspot = new SMPoint(30, 5);
            ((Terminal)nodeTerminals[1]).Hotspot = new SMPoint(0, 5);
        }
        #endregion

        #region Dfir Building

        /// <inheritdoc/>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Ignores both arguments and returns the Dfir node for this conversion; the node needs
            // no per-instance data from the diagram.
            return WaveformToDoublePrecisionComplexNode.Create(null);
        }
        #endregion
    }

	/// <summary>
	/// Provides the To Double precision float overload of the To Waveform node
	/// </summary>
	[ExportOverloadInformation("NI:ToDoublePrecisionFloat")]
	public class WaveformToDoublePrecisionFloat : WaveformUnaryOperation
	{
        #region Static Fields
        
        /// <summary>
        /// Shared by the parser attribute and XmlElementName, so the element is written and read
        /// back under the same name.
        /// </summary>
        private const string ElementName = "WaveformToDoublePrecisionFloat";
		#endregion

		#region Other Members

		/// <summary>
		/// The value of the 'Name' XML attribute.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				// Builds the qualified XML name from ElementName and the parsable namespace used
				// by the factory attribute.
				return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}
		
		/// <inheritdoc/>
		protected override string RootElementName => "ToDoublePrecisionFloat";

		/// <summary>
		/// Input and output here are both DoubleAnalogWaveform, unlike the other unary overloads,
		/// whose output type differs from their DoubleAnalogWaveform input.
		/// </summary>
		WaveformToDoublePrecisionFloat(): base(new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, "double precision float"),
			new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "number"))
		{
			SetIconViewGeometry();
		}

		/// <summary>
		/// Method that deserializes instances of this type.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static WaveformToDoublePrecisionFloat Create(IElementCreateInfo elementCreateInfo)
		{
			// Created through the private constructor, then initialized from the parse info, so
			// terminals exist before Initialize is reached.
			var waveformToDoublePrecisionFloat = new WaveformToDoublePrecisionFloat();
			waveformToDoublePrecisionFloat.Initialize(elementCreateInfo);
			return waveformToDoublePrecisionFloat;
		}
		#endregion

		#region VI Scripting
        
        /// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// Same hint order as the other unary nodes: the template hint wins over the bounds
			// hint.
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
				// Only the output terminals are re-laid out when the bounds change in list view.
				ArrangeListViewOutputs();
			}
		}
        /// <summary>
        /// Sets the icon view geometry.
        /// </summary>
        void SetIconViewGeometry()
        {
            // The node stays at its current top-left corner while its size is reset to 30 by 10.
            Bounds = new SMRect(Left, Top, 30, 10);
            // The input hotspot below sits at x 3 rather than on the left edge, while the output
            // keeps x 30 on the right edge; both are at y 5, the middle of the 10-unit height.
            var nodeTerminals = NodeTerminals.ToArray();
            ((Terminal)nodeTerminals[0]).Hotspot = new SMPoint(30, 5);
            ((Terminal)nodeTerminals[1]).Hotspot = new SMPoint(3, 5);
        }
        #endregion

        #region Dfir Building

        /// <inheritdoc/>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Returns the Dfir node for the float conversion without reading the terminal info or
            // helper.
            return WaveformToDoublePrecisionFloatNode.Create(null);
        }
        #endregion
    }

	/// <summary>
	/// Provides the To Signed 16-bit integer overload of the To Waveform node
	/// </summary>
	[ExportOverloadInformation("NI:ToSigned16BitInteger")]
	public class WaveformToSigned16BitInteger : WaveformUnaryOperation
	{
        #region Static Fields
        
        /// <summary>
        /// One name serves both the parser registration and XmlElementName for the 16-bit signed
        /// conversion.
        /// </summary>
        private const string ElementName = "WaveformToSigned16BitInteger";
		#endregion

		#region Other Members

		/// <summary>
		/// The value of the 'Name' XML attribute.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}
		
		/// <inheritdoc/>
		protected override string RootElementName => "ToSigned16BitInteger";

		/// <summary>
		/// Output of type Int16AnalogWaveform comes first, input DoubleAnalogWaveform second,
		/// matching the indices used for the hotspots.
		/// </summary>
		WaveformToSigned16BitInteger(): base(new NodeTerminal(Direction.Output, SolvaNia.Int16AnalogWaveform, "16bit integer"),
				new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "number"))
		{
			SetIconViewGeometry();
		}

		/// <summary>
		/// Method that deserializes instances of this type.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static WaveformToSigned16BitInteger Create(IElementCreateInfo elementCreateInfo)
		{
			// The factory is the only entry point because the constructor is private.
			var waveformToInt16 = new WaveformToSigned16BitInteger();
			waveformToInt16.Initialize(elementCreateInfo);
			return waveformToInt16;
		}
		#endregion

		#region VI Scripting
        
        /// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// Template hints take priority; a bounds hint is handled only when no template hint is
			// present.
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
				// A bounds change in list view moves only the outputs.
				ArrangeListViewOutputs();
			}
		}
        /// <summary>
        /// Sets the icon view geometry.
        /// </summary>
        void SetIconViewGeometry()
        {
            // Resets to the 30 by 10 icon at the current position; the output hotspot goes to x 30
            // and the input to x 3, both at y 5.
            Bounds = new SMRect(Left, Top, 30, 10);
            var nodeTerminals = NodeTerminals.ToArray();
            ((Terminal)nodeTerminals[0]).Hotspot = new SMPoint(30, 5);
            ((Terminal)nodeTerminals[1]).Hotspot = new SMPoint(3, 5);
        }
        #endregion

        #region Dfir Building

        /// <inheritdoc/>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Produces the Dfir node for the 16-bit signed conversion, independent of the
            // arguments.
            return WaveformToSigned16BitIntegerNode.Create(null);
        }
        #endregion
    }

	/// <summary>
	/// Provides the To Signed 32-bit integer overload of the To Waveform node
	/// </summary>
	[ExportOverloadInformation("NI:ToSigned32BitInteger")]
	public class WaveformToSigned32BitInteger : WaveformUnaryOperation
	{
        #region Static Fields
        
        /// <summary>
        /// Must stay in sync with saved files, since it is the element name both written and
        /// matched by the parser.
        /// </summary>
        private const string ElementName = "WaveformToSigned32BitInteger";
		#endregion

		#region Other Members

		/// <summary>
		/// The value of the 'Name' XML attribute.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}
		
		/// <inheritdoc/>
		protected override string RootElementName => "ToSigned32BitInteger";

		/// <summary>
		/// Int32AnalogWaveform output first, DoubleAnalogWaveform input second; reordering these
		/// would swap which terminal gets the right-edge hotspot.
		/// </summary>
		WaveformToSigned32BitInteger(): base(new NodeTerminal(Direction.Output, SolvaNia.Int32AnalogWaveform, "32bit integer"),
				new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "number"))
		{
			SetIconViewGeometry();
		}

		/// <summary>
		/// Method that deserializes instances of this type.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static WaveformToSigned32BitInteger Create(IElementCreateInfo elementCreateInfo)
		{
			// Constructed privately, then Initialize applies the parse info to the node.
			var waveformToInt32 = new WaveformToSigned32BitInteger();
			waveformToInt32.Initialize(elementCreateInfo);
			return waveformToInt32;
		}
		#endregion

		#region VI Scripting
        
        /// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// If both a template hint and a bounds hint arrive together, only the template branch
			// runs.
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
				// Re-lays out only the outputs after a bounds change.
				ArrangeListViewOutputs();
			}
		}
        /// <summary>
        /// Sets the icon view geometry.
        /// </summary>
        void SetIconViewGeometry()
        {
            // Keeps Left and Top and sets the fixed 30 by 10 icon size used by every unary
            // overload here.
            Bounds = new SMRect(Left, Top, 30, 10);
            var nodeTerminals = NodeTerminals.ToArray();
            ((Terminal)nodeTerminals[0]).Hotspot = new SMPoint(30, 5);
            ((Terminal)nodeTerminals[1]).Hotspot = new SMPoint(3, 5);
        }
        #endregion

        #region Dfir Building

        /// <inheritdoc/>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Returns the Dfir node for the 32-bit signed conversion; terminal info and helper are
            // not used.
            return WaveformToSigned32BitIntegerNode.Create(null);
        }
        #endregion
    }

	/// <summary>
	/// Provides the To Signed 64-bit integer overload of the To Waveform node
	/// </summary>
	[ExportOverloadInformation("NI:ToSigned64BitInteger")]
	public class WaveformToSigned64BitInteger : WaveformUnaryOperation
	{
        #region Static Fields
        
        /// <summary>
        /// Registered element name for the 64-bit signed conversion, used by both the parser
        /// attribute and XmlElementName.
        /// </summary>
        private const string ElementName = "WaveformToSigned64BitInteger";
		#endregion

		#region Other Members

		/// <summary>
		/// The value of the 'Name' XML attribute.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}
		
		/// <inheritdoc/>
		protected override string RootElementName => "ToSigned64BitInteger";

		/// <summary>
		/// The first terminal is the Int64AnalogWaveform output and the second the
		/// DoubleAnalogWaveform input, the order that SetIconViewGeometry indexes.
		/// </summary>
		WaveformToSigned64BitInteger(): base(new NodeTerminal(Direction.Output, SolvaNia.Int64AnalogWaveform, "64bit integer"),
				new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "number"))
		{
			SetIconViewGeometry();
		}

		/// <summary>
		/// Method that deserializes instances of this type.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static WaveformToSigned64BitInteger Create(IElementCreateInfo elementCreateInfo)
		{
			// Sets up terminals and icon in the constructor before Initialize sees the node.
			var waveformToInt64 = new WaveformToSigned64BitInteger();
			waveformToInt64.Initialize(elementCreateInfo);
			return waveformToInt64;
		}
		#endregion

		#region VI Scripting
        
        /// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint selects between icon geometry and list view; otherwise a bounds hint
			// triggers only the output arrangement.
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
				// Only outputs move when the bounds alone change.
				ArrangeListViewOutputs();
			}
		}
        /// <summary>
        /// Sets the icon view geometry.
        /// </summary>
        void SetIconViewGeometry()
        {
            // Icon bounds are fixed at 30 by 10 from the current corner; index 0 is placed at x 30
            // and index 1 at x 3.
            Bounds = new SMRect(Left, Top, 30, 10);
            var nodeTerminals = NodeTerminals.ToArray();
            ((Terminal)nodeTerminals[0]).Hotspot = new SMPoint(30, 5);
            ((Terminal)nodeTerminals[1]).Hotspot = new SMPoint(3, 5);
        }
        #endregion

        #region Dfir Building

        /// <inheritdoc/>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the 64-bit signed conversion Dfir node regardless of the arguments.
            return WaveformToSigned64BitIntegerNode.Create(null);
        }
        #endregion
    }

	/// <summary>
	/// Provides the To Signed 8-bit integer overload of the To Waveform node
	/// </summary>
	[ExportOverloadInformation("NI:ToSigned8BitInteger")]
	public class WaveformToSigned8BitInteger : WaveformUnaryOperation
	{
        #region Static Fields
        
        /// <summary>
        /// Element name for the 8-bit signed conversion, shared by the parser attribute and
        /// XmlElementName.
        /// </summary>
        private const string ElementName = "WaveformToSigned8BitInteger";
		#endregion

		#region Other Members

		/// <summary>
		/// The value of the 'Name' XML attribute.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}
		
		/// <inheritdoc/>
		protected override string RootElementName => "ToSigned8BitInteger";

		/// <summary>
		/// Int8AnalogWaveform output first, DoubleAnalogWaveform input second.
		/// </summary>
		WaveformToSigned8BitInteger(): base(new NodeTerminal(Direction.Output, SolvaNia.Int8AnalogWaveform, "8bit integer"),
				new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "number"))
		{
			SetIconViewGeometry();
		}

		/// <summary>
		/// Method that deserializes instances of this type.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static WaveformToSigned8BitInteger Create(IElementCreateInfo elementCreateInfo)
		{
			// Uses the private constructor, then Initialize, the same two steps as every factory
			// here.
			var waveformToInt8 = new WaveformToSigned8BitInteger();
			waveformToInt8.Initialize(elementCreateInfo);
			return waveformToInt8;
		}
		#endregion

		#region VI Scripting
        
        /// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// Template hints are checked before bounds hints, so a template change always takes
			// this branch.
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
				// A bounds change in list view rearranges just the outputs.
				ArrangeListViewOutputs();
			}
		}
        /// <summary>
        /// Sets the icon view geometry.
        /// </summary>
        void SetIconViewGeometry()
        {
            // Resets size to 30 by 10 at the current position; hotspots sit at y 5, the middle of
            // the height.
            Bounds = new SMRect(Left, Top, 30, 10);
            var nodeTerminals = NodeTerminals.ToArray();
            ((Terminal)nodeTerminals[0]).Hotspot = new SMPoint(30, 5);
            ((Terminal)nodeTerminals[1]).Hotspot = new SMPoint(3, 5);
        }
        #endregion

        #region Dfir Building

        /// <inheritdoc/>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Returns the 8-bit signed conversion Dfir node; arguments are ignored.
            return WaveformToSigned8BitIntegerNode.Create(null);
        }
        #endregion
    }

	/// <summary>
	/// Provides the To Single precision complex overload of the To Waveform node
	/// </summary>
	[ExportOverloadInformation("NI:ToSinglePrecisionComplex")]
	public class WaveformToSinglePrecisionComplex : WaveformUnaryOperation
	{
        #region Static Fields
        
        /// <summary>
        /// Element name for the single-precision complex conversion, used for both reading and
        /// writing.
        /// </summary>
        private const string ElementName = "WaveformToSinglePrecisionComplex";
		#endregion

		#region Other Members

		/// <summary>
		/// The value of the 'Name' XML attribute.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}
		
		/// <inheritdoc/>
		protected override string RootElementName => "ToSinglePrecisionComplex";

		/// <summary>
		/// ComplexSingleAnalogWaveform output first, DoubleAnalogWaveform input second, so index 0
		/// in SetIconViewGeometry is the complex output.
		/// </summary>
		WaveformToSinglePrecisionComplex(): base(new NodeTerminal(Direction.Output, SolvaNia.ComplexSingleAnalogWaveform, "single precision complex"),
				new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "number"))
		{
			SetIconViewGeometry();
		}

		/// <summary>
		/// Method that deserializes instances of this type.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static WaveformToSinglePrecisionComplex Create(IElementCreateInfo elementCreateInfo)
		{
			// Built with the private constructor and then initialized from the create info.
			var waveformToInt64 = new WaveformToSinglePrecisionComplex();
			waveformToInt64.Initialize(elementCreateInfo);
			return waveformToInt64;
		}
		#endregion

		#region VI Scripting
        
        /// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// Same priority as the other overloads: a template hint takes precedence over a bounds
			// hint.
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
				// Bounds-only changes move the outputs alone.
				ArrangeListViewOutputs();
			}
		}
        /// <summary>
        /// Sets the icon view geometry.
        /// </summary>
        void SetIconViewGeometry()
        {
            // Fixed 30 by 10 icon; here the input at index 1 goes to x 0 on the left edge and the
            // output to x 30 on the right edge.
            Bounds = new SMRect(Left, Top, 30, 10);
            var nodeTerminals = NodeTerminals.ToArray();
            ((Terminal)nodeTerminals[0]).Hotspot = new SMPoint(30, 5);
            ((Terminal)nodeTerminals[1]).Hotspot = new SMPoint(0, 5);
        }
        #endregion

        #region Dfir Building

        /// <inheritdoc/>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Returns the single-precision complex Dfir node without using the terminal info or
            // helper.
            return WaveformToSinglePrecisionComplexNode.Create(null);
        }
        #endregion
    }

	/// <summary>
	/// Provides the To Single precision float overload of the To Waveform node
	/// </summary>
	[ExportOverloadInformation("NI:ToSinglePrecisionFloat")]
	public class WaveformToSinglePrecisionFloat : WaveformUnaryOperation
	{
        #region Static Fields
        
        /// <summary>
        /// Element name for the single-precision float conversion, matched by the parser and
        /// returned by XmlElementName.
        /// </summary>
        private const string ElementName = "WaveformToSinglePrecisionFloat";
		#endregion

		#region Other Members

		/// <summary>
		/// The value of the 'Name' XML attribute.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}
		
		/// <inheritdoc/>
		protected override string RootElementName => "ToSinglePrecisionFloat";

		/// <summary>
		/// SingleAnalogWaveform output first, DoubleAnalogWaveform input second.
		/// </summary>
		WaveformToSinglePrecisionFloat(): base(new NodeTerminal(Direction.Output, SolvaNia.SingleAnalogWaveform, "single precision float"),
				new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "number"))
		{
			SetIconViewGeometry();
		}

		/// <summary>
		/// Method that deserializes instances of this type.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static WaveformToSinglePrecisionFloat Create(IElementCreateInfo elementCreateInfo)
		{
			// The factory is the only way in, since the constructor is private; Initialize follows
			// construction.
			var waveformToSinglePrecisionFloat = new WaveformToSinglePrecisionFloat();
			waveformToSinglePrecisionFloat.Initialize(elementCreateInfo);
			return waveformToSinglePrecisionFloat;
		}
		#endregion

		#region VI Scripting
        
        /// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint chooses icon or list layout; a bounds hint is only considered when
			// there is no template hint.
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
				// Only outputs are rearranged on a bounds change.
				ArrangeListViewOutputs();
			}
		}
        /// <summary>
        /// Sets the icon view geometry.
        /// </summary>
        void SetIconViewGeometry()
        {
            // Keeps Left and Top, sets the 30 by 10 size, then places the output at x 30 and the
            // input at x 3.
            Bounds = new SMRect(Left, Top, 30, 10);
            var nodeTerminals = NodeTerminals.ToArray();
            ((Terminal)nodeTerminals[0]).Hotspot = new SMPoint(30, 5);
            ((Terminal)nodeTerminals[1]).Hotspot = new SMPoint(3, 5);
        }
        #endregion

        #region Dfir Building

        /// <inheritdoc/>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Produces the single-precision float Dfir node, ignoring both arguments.
            return WaveformToSinglePrecisionFloatNode.Create(null);
        }
        #endregion
    }

	/// <summary>
	/// Provides the To Unsigned 16-bit integer overload of the To Waveform node
	/// </summary>
	[ExportOverloadInformation("NI:ToUnsigned16BitInteger")]
	public class WaveformToUnsigned16BitInteger : WaveformUnaryOperation
	{
        #region Static Fields
        
        /// <summary>
        /// Element name for the unsigned 16-bit conversion, kept the same for parsing and saving.
        /// </summary>
        private const string ElementName = "WaveformToUnsigned16BitInteger";
		#endregion

		#region Other Members

		/// <summary>
		/// The value of the 'Name' XML attribute.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}
		
		/// <inheritdoc/>
		protected override string RootElementName => "ToUnsigned16BitInteger";

		/// <summary>
		/// UInt16AnalogWaveform output first and DoubleAnalogWaveform input second, the order the
		/// hotspot indices rely on.
		/// </summary>
		WaveformToUnsigned16BitInteger(): base(new NodeTerminal(Direction.Output, SolvaNia.UInt16AnalogWaveform, "unsigned 16bit integer"),
				new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "number"))
		{
			SetIconViewGeometry();
		}

		/// <summary>
		/// Method that deserializes instances of this type.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static WaveformToUnsigned16BitInteger Create(IElementCreateInfo elementCreateInfo)
		{
			// Constructed privately, then Initialize applies the parse info before the node is
			// returned.
			var waveformToUInt16 = new WaveformToUnsigned16BitInteger();
			waveformToUInt16.Initialize(elementCreateInfo);
			return waveformToUInt16;
		}
		#endregion

		#region VI Scripting
        
        /// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// The template hint is checked before the bounds hint, so the two branches never both
			// run for one call.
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
				// A bounds change in list view rearranges only the outputs.
				ArrangeListViewOutputs();
			}
		}
        /// <summary>
        /// Sets the icon view geometry.
        /// </summary>
        void SetIconViewGeometry()
        {
            // Resets to the 30 by 10 icon at the current corner; the output goes to x 30 and the
            // input to x 3, both at y 5.
            Bounds = new SMRect(Left, Top, 30, 10);
            var nodeTerminals = NodeTerminals.ToArray();
            ((Terminal)nodeTerminals[0]).Hotspot = new SMPoint(30, 5);
            ((Terminal)nodeTerminals[1]).Hotspot = new SMPoint(3, 5);
        }
        #endregion

        #region Dfir Building

        /// <inheritdoc/>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Returns the unsigned 16-bit conversion Dfir node; the terminal info and helper are
            // not read.
            return WaveformToUnsigned16BitIntegerNode.Create(null);
        }
        #endregion
    }
}
