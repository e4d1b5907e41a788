using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;


#pragma warning disable 618
#pragma warning disable 1591
#pragma warning disable 0618
namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Provides the element name and parsing implementation for the FlattenToJSON node.
	/// </summary>
	public class FlattenToJSON : Node, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Defines the complete name (namespace:name) of this XML entity.
		/// </summary>
		public const string ElementName = "FlattenToJSON";

		/// <summary>
		/// Exposes the fixed node terminals of this node as a property.
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<FlattenToJSON>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>
		/// Appended to SpecificKind to build the special terminal id for the error input, for
		/// example the node kind plus ".error in".
		/// </summary>
		private const string OverrideString = "error in";

		/// <summary>
		/// Item1 must stay the error input, since ErrorInTerminal reads Item1 directly.
		/// </summary>
		private readonly FiveItemEnumerable<Element> _terminals;
		/// <summary>
		/// Protected FlattenToJSON constructor.
		/// </summary>
		/// <remarks>
		/// The constructor does not register terminals because in the case that the source model element is being loaded 
		/// by the document persistence engine the model data has not been correctly parsed. Registration waits until 
		/// the Init() function is called.
		/// </remarks>
		protected FlattenToJSON()
		{
			// Order fixes terminal indices: GetDefaultValueForTerminal treats index 2 as "enable
			// LabVIEW extensions", and AnythingTerminal and JSONStringTerminal take the first
			// input and first output.
			_terminals = new FiveItemEnumerable<Element>
			{
				Item0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Void, @"anything"),
				Item1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, @"error in (no error)"),
				Item2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, @"enable LabVIEW extensions"),
				Item3 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.String, @"JSON string"),
				Item4 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, @"error out")
			};

			// Gives a newly constructed node its 40 by 40 icon layout before Init runs.
			SetIconViewGeometry();
		}

		// This property is hooked by the persistence layers to persist the terminals.
		/// <inheritdoc />
		public override IEnumerable<Element> Components
		{
			get { return _terminals; }
		}

		/// <summary>
		/// Gets the name of the <see cref="XName"/> corresponding to the rootmost XML element in the persistence representation of the element.
		/// </summary>
		public override XName XmlElementName 
		{
			// Has to agree with the XmlParserFactoryMethod attribute on Create so saved files map
			// back to this class.
			get { return XName.Get(FlattenToJSON.ElementName, "http://www.ni.com/LabVIEW.VI");}
		}
		
		// Override for "enable LabVIEW extensions" terminal
		/// <inheritdoc />
		public override object GetDefaultValueForTerminal(WireableTerminal terminal)
		{
			// The index is the position in the terminal list, so this check breaks if Item2 is
			// moved.
			int id = terminal.Index;
			if (id == 2)
			{
				// An unwired "enable LabVIEW extensions" input defaults to true rather than the
				// Boolean default of false.
				return true;
			}
			return base.GetDefaultValueForTerminal(terminal);
		}

		/// <summary>
		/// Called by the document model persistence engine to create a FlattenToJSON instance.
		/// </summary>
		/// <param name="elementCreateInfo">Specifies information for node creation.</param>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static FlattenToJSON Create(IElementCreateInfo elementCreateInfo)
		{
			var node = new FlattenToJSON();
			// Init runs after construction so the persisted data is applied before terminals are
			// registered.
			node.Init(elementCreateInfo);
			return node;
		}

		
		/// <inheritdoc />
		/// <summary>
		///  Ensures that the block diagram node view model's view reflects the current state of the block diagram node.
		///  The block diagram node's bounds may be set to the default bounds based on the given <paramref name="hints."/>
		/// </summary>
		/// <param name="hints">Displays which aspect of the view should be ensured.</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			// Only a template hint re-applies the icon geometry; a bounds hint touches the
			// list-view outputs alone.
			if (hints.HasTemplateHint())
			{
				if (Template == ViewElementTemplate.IconView)
					SetIconViewGeometry();
				else
					ArrangeListView();
			}
			else if (hints.HasBoundsHint())
				ArrangeListViewOutputs();
		}

		// FlattenToJSON terminals are laid out on or just inside the edge of the icon
		private void SetIconViewGeometry()
		{
			// With a 40 by 40 icon, x 0 is the left edge, x 40 the right edge and y 0 the top
			// edge.
			Bounds = new SMRect(Left, Top, 40, 40);
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();
			terminals[0].Hotspot = new SMPoint(0, 5);
			terminals[1].Hotspot = new SMPoint(0, 35);
			// The extensions input sits on the top edge at x 25, apart from the data inputs on the
			// left.
			terminals[2].Hotspot = new SMPoint(25, 0);
			terminals[3].Hotspot = new SMPoint(40, 5);
			terminals[4].Hotspot = new SMPoint(40, 35);
		}

		#region IDfirBuilderNodeProvider Implementation
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The terminal info and helper are not needed, so every instance builds the same
			// primitive.
			return FlattenToJSONPrimitive.Create(null);
		}
		#endregion
		
		// get the error in terminal
		Terminal ErrorInTerminal
		{
			get
			{
				// Relies on Item1 being the error input as set in the constructor.
				return _terminals.Item1 as Terminal;
			}
		}
		
		/// <summary>
		/// For certain types of node (such as primitives, globals and locals) the same dataitem (e.g., "Controls.lvlib:Random Number")
		/// is used for all instances of the node, and this property returns the same value regardless of which terminal is passed in.
		/// For other types of node, the kind of a node terminal may vary depending on what the terminal is connected to, and in such
		/// cases the node must have implemented its own TerminalKind override for which this would be the default implementation.
		/// </summary>
		/// <param name="terminal">The terminal for which to return kind information</param>
		/// <returns>"special" terminal id strings (eg. "LVFDI.Add.terminal0") </returns>
		public override string TerminalSpecificKind(Terminal terminal)
		{
			// Only the error input gets the special id; every other terminal falls back to the
			// base kind.
			return OverrideTerminalId.OverrideSpecificTerminalId(terminal, this.ErrorInTerminal, this.SpecificKind + "." + OverrideString, base.TerminalSpecificKind);
		}

		/// <summary>
		/// Returns the first input terminal of this node, whose value is flattened.
		/// </summary>
		/// <value>A Terminal object</value>
		public Terminal AnythingTerminal
		{
			get
			{
				// Depends on "anything" being the first input in terminal order.
				return InputTerminals.First();
			}
		}
		
		/// <summary>
		/// Returns the terminal of this node which the value is returned through.
		/// </summary>
		/// <value>A Terminal object</value>
		public Terminal JSONStringTerminal
		{
			get
			{
				// Depends on "JSON string" coming before "error out" among the outputs.
				return OutputTerminals.First();
			}
		}
	}
}
#pragma warning restore 1591
#pragma warning restore 0618
#pragma warning restore 618
