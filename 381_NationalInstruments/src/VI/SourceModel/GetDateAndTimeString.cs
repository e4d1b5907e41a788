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
	/// Provides the element name and parsing implementation for the GetDateAndTimeString node.
	/// </summary>
	public class GetDateAndTimeString : Node, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// Defines the complete name (namespace:name) of this XML entity.
		/// </summary>
		public const string ElementName = "GetDateAndTimeString";

		/// <summary>
		/// Exposes the fixed node terminals of this node as a property.
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<GetDateAndTimeString>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		/// <summary>
		/// The order of the five items fixes each terminal's index, which SetIconViewGeometry and
		/// the saved terminal references rely on.
		/// </summary>
		private readonly FiveItemEnumerable<Element> _terminals;
		/// <summary>
		/// Protected GetDateAndTimeString constructor.
		/// </summary>
		/// <remarks>
		/// The constructor does not register terminals because in the case that the source model element is being loaded 
		/// by the document persistence engine the model data has not been correctly parsed. Registration waits until 
		/// the Init() function is called.
		/// </remarks>
		protected GetDateAndTimeString()
		{
			// Item0 through Item4 become terminals 0 to 4, so reordering them moves hotspots and
			// changes which terminal a saved wire points at.
			_terminals = new FiveItemEnumerable<Element>
			{
				Item0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.String, @"time string"),
				Item1 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.String, @"date string"),
				Item2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, @"want seconds? (F)"),
				Item3 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Timestamp, @"time stamp"),
				Item4 = new NodeTerminal(Direction.Input, NationalInstruments.VI.DataTypes.VITypes.DateTimeStringFormat, @"date format (0)")
			};

			// Runs before Init, so a new node already has the 35 by 30 icon bounds and hotspots
			// before the persistence engine fills in the model data.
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
			// Must match the name and namespace in the XmlParserFactoryMethod attribute on Create,
			// or a saved node will not be found when the file is loaded.
			get { return XName.Get(GetDateAndTimeString.ElementName, "http://www.ni.com/LabVIEW.VI");}
		}

		/// <summary>
		/// Called by the document model persistence engine to create a GetDateAndTimeString instance.
		/// </summary>
		/// <param name="elementCreateInfo">Specifies information for node creation.</param>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static GetDateAndTimeString Create(IElementCreateInfo elementCreateInfo)
		{
			var node = new GetDateAndTimeString();
			// Init is called only after construction, so terminal registration happens once the
			// element create info is available.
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
			// A template hint rebuilds the whole layout; a bounds-only hint just repositions the
			// outputs in list view.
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

		// GetDateAndTimeString terminals are laid out on or just inside the edge of the icon
		private void SetIconViewGeometry()
		{
			// Hotspots below are in icon coordinates, so x 35 is the right edge of this 35 wide
			// icon and x 0 the left edge.
			Bounds = new SMRect(Left, Top, 35, 30);
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();
			// Outputs sit on the right edge at y 25 and 5; the three inputs sit on the left edge
			// at y 25, 15 and 5.
			terminals[0].Hotspot = new SMPoint(35, 25);
			terminals[1].Hotspot = new SMPoint(35, 5);
			terminals[2].Hotspot = new SMPoint(0, 25);
			terminals[3].Hotspot = new SMPoint(0, 15);
			terminals[4].Hotspot = new SMPoint(0, 5);
		}

		#region IDfirBuilderNodeProvider Implementation
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// Terminal info and helper are not used; the primitive is created the same way for
			// every instance.
			return GetDateAndTimeStringPrimitive.Create(null);
		}
		#endregion
	}
}
#pragma warning restore 1591
#pragma warning restore 0618
#pragma warning restore 618
