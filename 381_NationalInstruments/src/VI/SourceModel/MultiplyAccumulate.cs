namespace NationalInstruments.VI.SourceModel
{
	#region Using Directives

	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Text;
	using System.Windows;
	using System.Xml.Linq;
	using NationalInstruments.DataTypes;
	using NationalInstruments.Design;
	using NationalInstruments.Dfir;
	using NationalInstruments.Dfir.Plugin;
	using NationalInstruments.Compiler;
	using NationalInstruments.Core;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using NationalInstruments.CodeGeneration;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.MocCommon.SourceModel;
	using NationalInstruments.VI.CommonModel;
	using NationalInstruments.VI.Dfir;
	using NationalInstruments.VI.CommonModel.Interfaces;
	#endregion

	/// <summary>
	/// Represents a Multiply Accumulate node in a diagram.
	/// </summary>
	public class MultiplyAccumulate : ConfigurableNode, IDfirBuilderNodeProvider, IConfigurableTerminalOwner
	{
		#region Constructors

		/// <summary>
		/// Creates a MultiplyAccumulate node.
		/// </summary>
		/// <param name="elementCreateInfo">The data used in the element's initialization.</param>
		/// <returns>A MultiplyAccumulate node.</returns>
		[XmlParserFactoryMethod(ElementName, Namespaces.SourceModel)]
		public static MultiplyAccumulate Create(IElementCreateInfo elementCreateInfo)
		{
			// Parsed nodes are built through this factory so that Init runs on the fully
			// constructed node, after the terminals and icon geometry exist.
			MultiplyAccumulate result = new MultiplyAccumulate();
			result.Init(elementCreateInfo);
			return result;
		}
		private MultiplyAccumulate()
		{
			// Add is the default mode; a saved file with no mode value loads as Add, matching the
			// default given to AccumulatorModePropertySymbol.
			_mode = AccumulatorMode.Add;
			// The icon geometry is laid out in the constructor so a new node has bounds and
			// hotspots before any view hint arrives.
			SetIconViewGeometry();
		}
		#endregion

		#region XmlElementName
		/// <summary>
		/// Gets the XML Element Name for the MultiplyAccumulate node.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, Namespaces.SourceModel); }
		}
		#endregion
		
		// Must match the function name of the NativeNodeModel.
		private const string ElementName = "MultiplyAccumulate";
		/// <summary>
		/// The inputs start as signed fixed point with word length 8 and integer length 8; the
		/// configurable result terminal can change its type later.
		/// </summary>
		private readonly NodeTerminal _xTerminal = new NodeTerminal(Direction.Input, PFTypes.Factory.MakeFixedPoint(true, 8, 8), "x");
		private readonly NodeTerminal _yTerminal = new NodeTerminal(Direction.Input, PFTypes.Factory.MakeFixedPoint(true, 8, 8), "y");
		private readonly NodeTerminal _initValueTerminal = new NodeTerminal(Direction.Input, PFTypes.Factory.MakeFixedPoint(true, 8, 8), "initial value");
		private readonly NodeTerminal _enableInitTerminal = new NodeTerminal(Direction.Input, PFTypes.Factory.Boolean, "initialize?");
		/// <summary>
		/// Not readonly: a parsed ConfigurableTerminal replaces this default through the Result
		/// setter.
		/// </summary>
		private ConfigurableTerminal _result = new ConfigurableTerminal(Direction.Output, PFTypes.Factory.MakeFixedPoint(true, 8, 8), "result");
		private AccumulatorMode _mode;

		/// <summary>
		/// Gets the X Input terminal.
		/// </summary>
		public NodeTerminal XTerminal
		{
			get { return _xTerminal; }
		}

		/// <summary>
		/// Gets the Y input terminal.
		/// </summary>
		public NodeTerminal YTerminal
		{
			get { return _yTerminal; }
		}

		/// <summary>
		/// Gets the Initial Value input terminal.
		/// </summary>
		public NodeTerminal InitValueTerminal
		{
			get { return _initValueTerminal; }
		}
		
		/// <summary>
		/// Gets the Enable Init input terminal.
		/// </summary>
		public NodeTerminal EnableInitTerminal
		{
			get { return _enableInitTerminal; }
		}

		/// <summary>
		/// Gets/Sets the result output terminal.
		/// </summary>
		public NodeTerminal Result
		{
			get
			{
				return _result;
			}
			set
			{
				if (_result != value)
				{
					// The cast throws if a terminal that is not a ConfigurableTerminal is
					// assigned, so only configurable terminals can become the result.
					_result = (ConfigurableTerminal)value;
					// The replacement terminal is announced as an inserted component so that it
					// joins the element tree like the original did.
					OnComponentInserted(_result);
				}
			}
		}
		
		/// <summary>
		/// Adds parsed component
		/// </summary>
		/// <param name="component">Component to be added</param>
		protected override void AddParsedComponent(Element component)
		{
			var configurableComponent = component as ConfigurableTerminal;
			if (configurableComponent != null)
			{
				// A parsed configurable terminal is the saved result, so it takes the place of the
				// default instead of being added as an extra child.
				Result = configurableComponent;
			}
			else
			{
				base.AddParsedComponent(component);
			}
		}
		/// <summary>
		/// Gets the Components of this element in the tree hierarchy.
		/// </summary>
		public override IEnumerable<Element> Components
		{
			get
			{
				// This order (x, y, initial value, initialize?, result) fixes how the components
				// are listed.
				yield return _xTerminal;
				yield return _yTerminal;
				yield return _initValueTerminal;
				yield return _enableInitTerminal;
				yield return _result;
			}
		}

		/// <summary>
		/// Ensures that the appropriate view exists.
		/// </summary>
		/// <param name="hints">Any hints to assist in view selection.</param>
		public override void EnsureView(EnsureViewHints hints)
		{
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

		/// <summary>
		/// General API User Documentation.
		/// </summary>
		/// <returns>The documentation for this application API element.</returns>
		protected override IDocumentation CreateDocumentation()
		{
			return StaticDocumentation.Retrieve(this);
		}
		/// <summary>
		/// The width of the node's icon.
		/// </summary>
		public const float NodeWidth = 40.0f;
		/// <summary>
		/// The height of the node's icon.
		/// </summary>
		public const float NodeHeight = 40.0f;

		/// <summary>
		/// Gets the base "type kind" for the VI Analyzer. Used in searching for specific diagram/source model elements.
		/// </summary>
		public override string SpecificKind
		{
			get
			{
				var specificKind = new StringBuilder(base.SpecificKind);
				// The mode is added as a suffix, so each accumulator mode gets its own kind, for
				// example the base kind followed by ".Add".
				specificKind.Append("." + _mode);
				return specificKind.ToString();
			}
		}

		/// <summary>
		/// Gets the configurable terminal capabilities based on the configure terminal state.
		/// </summary>
		/// <param name="terminal">The owning terminal of this node.</param>
		/// <returns>The base configurable terminal capabilities.</returns>
		public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
		{
			return ConfigurableTerminalCapabilities.MultiplyAccumulate;
		}

		/// <summary>
		/// Gets the input terminals that may be swapped with this terminals, i.e. terminals whose configuration should be changed along.
		/// </summary>
		/// <param name="terminal">The owning terminal of this node.</param>
		/// <returns>An enumerable of terminals of this node that are also configurable.</returns>
		public override IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
		{
			// Take(2) keeps only the first two numeric inputs in InputTerminals order, so just
			// those change along with the result.
			return InputTerminals.Where(t => t.DataType.IsOrContains(type => type.IsNumeric())).Take(2);
		}

		/// <summary>
		/// Gets the Accumulation Mode of the node.  The default is Add.  Use the default to maintain API compatibility.
		/// </summary>
		public AccumulatorMode AccumulatorMode
		{
			get
			{
				return _mode;
			}
			set
			{
				if (_mode != value)
				{
					var oldValue = _mode;
					_mode = value;
					// Setting the mode is recorded in the transaction, and the setter lambda
					// restores either value on undo or redo without raising a new transaction.
					TransactionRecruiter.EnlistPropertyItem(
						this,
						"AccumulatorMode",
						oldValue,
						_mode,
						(newValue, _) => _mode = newValue,
						TransactionHints.Semantic);
				}
			}
		}

		private void SetIconViewGeometry()
		{
			Bounds = new SMRect(Left, Top, NodeWidth, NodeHeight);

			// The input indices 0 to 2 stack x, y and the initial value down the left edge, while
			// initialize? sits centred on the top.
			_xTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
			_yTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
			_initValueTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
			_enableInitTerminal.Hotspot = TerminalHotspots.CreateSingleCenteredTopTerminalHotspot(NodeHeight);
			_result.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Medium, NodeWidth);
		}

		#region IDfirBuilderNodeProvider Members

		/// <summary>
		/// Builds a Dfir node.
		/// </summary>
		/// <param name="terminalInfo">The terminal info.</param>
		/// <param name="helper">The <see cref="NationalInstruments.Dfir.Plugin.IPluginNodeDfirBuilderHelper"/>.</param>
		/// <returns>
		/// A <see cref="NationalInstruments.Dfir.Node"/>.
		/// </returns>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The compiler node gets only the terminal info and the current mode; the helper is
			// not used.
			return new MultiplyAccumulateNode(null, terminalInfo, AccumulatorMode);
		}

		#endregion

		#region IConfigurableTerminalOwner Members

		/// <summary>
		/// Gets the fixed point parameters based on the <see cref="FunctionDefinition"/>.  If the memeber is null, it will return the fixed point default.
		/// </summary>
		public IFixedPointParameters ConfiguredFixedPointParameters
		{
			get
			{
				// A node with no owner, an owner with no definition, or a definition with no
				// parameters all fall back to the fixed point defaults.
				if (Owner == null)
				{
					return FixedPointParameters.Defaults;
				}

				// The direct cast throws if the owner's definition is present but is not a
				// FunctionDefinition.
				var functionDefinition = (FunctionDefinition)Owner.Definition;
				if (functionDefinition == null)
				{
					return FixedPointParameters.Defaults;
				}

				if (functionDefinition.FixedPointParameters == null)
				{
					return FixedPointParameters.Defaults;
				}

				return functionDefinition.FixedPointParameters;
			}
		}

		#endregion

		/// <summary>
		/// Describes the <see cref="NodeTerminals"/> and its serialization
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<MultiplyAccumulate>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
		/// <summary>
		/// Describes the <see cref="AccumulatorMode"/> property and its serialization
		/// </summary>
		public static readonly PropertySymbol AccumulatorModePropertySymbol = ExposeStaticProperty<MultiplyAccumulate>("AccumulatorMode", (obj) => obj.AccumulatorMode, (obj, value) => obj.AccumulatorMode = (AccumulatorMode)value, PropertySerializers.CreateEnumSerializer<AccumulatorMode>(), AccumulatorMode.Add);
	}
}
