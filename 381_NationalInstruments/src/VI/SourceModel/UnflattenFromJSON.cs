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
	/// Provides the element name and parsing implementation for the UnflattenFromJSON node.
	/// </summary>
	public class UnflattenFromJSON : Node, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Defines the complete name (namespace:name) of this XML entity.
		/// </summary>
		public const string ElementName = "UnflattenFromJSON";

		/// <summary>
		/// Exposes the fixed node terminals of this node as a property.
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<UnflattenFromJSON>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>
		/// Combined with SpecificKind to give the error input its special terminal id.
		/// </summary>
		private const string OverrideString = "error in";

		/// <summary>
		/// A growable collection is used here because this node has nine terminals; the order they
		/// are added fixes their indices.
		/// </summary>
		private readonly OwnerComponentCollection _terminals;
		/// <summary>
		/// Protected UnflattenFromJSON constructor.
		/// </summary>
		/// <remarks>
		/// The constructor does not register terminals because in the case that the source model element is being loaded 
		/// by the document persistence engine the model data has not been correctly parsed. Registration waits until 
		/// the Init() function is called.
		/// </remarks>
		protected UnflattenFromJSON()
		{
			// The collection is owned by this node, so every terminal added to it belongs to the
			// node.
			_terminals = new OwnerComponentCollection(this);
			_terminals.Add(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.String, @"JSON string"));
			_terminals.Add(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Void, @"type and defaults"));
			// Added third, so it has index 2, which ErrorInTerminal reads.
			_terminals.Add(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, @"error in (no error)"));
			_terminals.Add(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.StringArray1D, @"path"));
			_terminals.Add(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, @"default null elements"));
			// Added sixth, so it has index 5, the index that GetDefaultValueForTerminal defaults
			// to true.
			_terminals.Add(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, @"enable LabVIEW extensions"));
			_terminals.Add(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, @"strict validation"));
			_terminals.Add(new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Void, @"value"));
			_terminals.Add(new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, @"error out"));

			// Lays out the 40 by 40 icon before Init; the nine hotspots below follow the add order
			// exactly.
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
			// Must match the attribute on Create so a saved node reloads as this class.
			get { return XName.Get(UnflattenFromJSON.ElementName, "http://www.ni.com/LabVIEW.VI");}
		}
		
		// override that returns true for this input terminal
		/// <inheritdoc />
		public override object GetDefaultValueForTerminal(WireableTerminal terminal)
		{
			int id = terminal.Index;
			// Index 5 is "enable LabVIEW extensions"; inserting a terminal earlier in the
			// constructor would shift this default to the wrong input.
			if (id == 5)
			{
				return true;
			}
			return base.GetDefaultValueForTerminal(terminal);
		}

		/// <summary>
		/// Called by the document model persistence engine to create a UnflattenFromJSON instance.
		/// </summary>
		/// <param name="elementCreateInfo">Specifies information for node creation.</param>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static UnflattenFromJSON Create(IElementCreateInfo elementCreateInfo)
		{
			var node = new UnflattenFromJSON();
			// Init follows construction so loaded model data is in place before registration.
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
			// A template hint re-applies the icon or list layout; a bounds hint only re-arranges
			// the list-view outputs.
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

		// UnflattenFromJSON terminals are laid out on or just inside the edge of the icon
		private void SetIconViewGeometry()
		{
			// On the 40 by 40 icon, x 0 and x 40 are the side edges and y 0 and y 40 are the top
			// and bottom.
			Bounds = new SMRect(Left, Top, 40, 40);
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();
			terminals[0].Hotspot = new SMPoint(0, 5);
			terminals[1].Hotspot = new SMPoint(0, 15);
			terminals[2].Hotspot = new SMPoint(0, 35);
			// "path" and "enable LabVIEW extensions" go on the top edge, and "default null
			// elements" and "strict validation" go on the bottom edge.
			terminals[3].Hotspot = new SMPoint(15, 0);
			terminals[4].Hotspot = new SMPoint(15, 40);
			terminals[5].Hotspot = new SMPoint(25, 0);
			terminals[6].Hotspot = new SMPoint(25, 40);
			// Both outputs sit on the right edge, with value at y 5 and error out at y 35.
			terminals[7].Hotspot = new SMPoint(40, 5);
			terminals[8].Hotspot = new SMPoint(40, 35);
		}

		#region IDfirBuilderNodeProvider Implementation
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// Ignores the terminal info and helper; the primitive is created the same way for
			// every instance.
			return UnflattenFromJSONPrimitive.Create(null);
		}
		#endregion
		
		// get the error in terminal
		Terminal ErrorInTerminal
		{
			get
			{
				// Index 2 must stay the error input added third in the constructor.
				return Terminals.ElementAt(2);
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
			// Gives the error input the special id and defers to the base kind for every other
			// terminal.
			return OverrideTerminalId.OverrideSpecificTerminalId(terminal, this.ErrorInTerminal, this.SpecificKind + "." + OverrideString, base.TerminalSpecificKind);
		}
	}
}
#pragma warning restore 1591
#pragma warning restore 0618
#pragma warning restore 618
