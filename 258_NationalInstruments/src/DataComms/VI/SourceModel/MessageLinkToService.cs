using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.DataComms.VI.SourceModel
{
	/// <summary>
	/// The M of MVC for the Message Link named terminal
	/// </summary>
	public class MessageLinkToService : MessageBase
	{
		/// <summary>
		/// The element name of the MessageLinkToService node
		/// </summary>
		private const string ElementName = "MessageLinkToService";

		/// <summary>
		/// Filled only by Init. Create is the only caller of the private constructor, and it always
		/// runs Init, so a created node always reports its terminals here.
		/// </summary>
		private OwnerComponentCollection _components;

		/// <summary>
		/// Private constructor to prevent instantiation - use the create method instead.
		/// </summary>
		private MessageLinkToService () { _components = new OwnerComponentCollection(this); }

		/// <summary>
		/// The create method to be used to create this element
		/// </summary>
		/// <param name="elementCreateInfo">The IElementCreateInfo for the element being created</param>
		/// <returns>The created MessageLinkToService node</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
		public static MessageLinkToService Create(IElementCreateInfo elementCreateInfo)
		{
			// Field initializers run before the constructor body, so every terminal field is
			// already set when Init adds them to the collection.
			var newMessageLinkToService = new MessageLinkToService();
			newMessageLinkToService.Init(elementCreateInfo);
			return newMessageLinkToService;
		}

		/// <summary>
		/// Initializes the element with the XName when the ElementFactory is used
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms"); }
		}

		/// <summary>
		/// Initializes the element.
		/// </summary>
		protected override void Init(IElementCreateInfo info)
		{
			base.Init(info);
			// These eight terminals are attached here and nowhere else. Adding or removing one
			// also means giving it, or taking away, a hotspot in SetIconViewGeometry.
			_components.Add(_messageEndpointLinkerRefInTerminal);
			_components.Add(_messageServiceNameTerminal);
			_components.Add(_timeoutTerminal);
			_components.Add(_scopeTerminal);
			_components.Add(_errorInTerminal);
			_components.Add(_messageEndpointRefOutTerminal);
			_components.Add( _timedoutTerminal );
			_components.Add(_errorOutTerminal);
		}

		/// <summary>
		/// Gets the reference in terminal
		/// </summary>
		public NodeTerminal RefInTerminal
		{
			get { return _messageEndpointLinkerRefInTerminal; }
		}

		/// <summary>
		/// Gets the reference out terminal
		/// </summary>
		public NodeTerminal RefOutTerminal
		{
			get { return _messageEndpointRefOutTerminal; }
		}

		/// <summary>
		/// The MessageLinkToService Node contains the nodeTerminals as its child elements
		/// and these need to be initialized.  
		/// </summary>
		public override IEnumerable<Element> Components
		{
			get { return _components; }
		}

		/// <summary>
		/// SetViewGeometry
		/// </summary>
		protected override void SetIconViewGeometry()
		{
			// The outputs below are placed against a width of 40, which matches this bound, so
			// they sit on the right edge. Change the two together.
			Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40, 40);

			// Inputs fill rows 0 to 3 on the left. Outputs use rows 0, 2 and 3, so reference out
			// lines up with reference in and error out with error in. Row 1 on the right stays
			// empty.
			_messageEndpointLinkerRefInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot( TerminalSize.TwelvePixel, 0 );
			_messageServiceNameTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot( TerminalSize.TwelvePixel, 1 );
			_timeoutTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot( TerminalSize.TwelvePixel, 2 );
			_errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot( TerminalSize.TwelvePixel, 3 );

			// Scope is the only terminal on the bottom edge, at position 1 of a 40-wide node. It
			// has no output counterpart.
			_scopeTerminal.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot( TerminalSize.TwelvePixel, 1, 40 );

			_messageEndpointRefOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot( TerminalSize.TwelvePixel, 40, 0 );
			_timedoutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot( TerminalSize.TwelvePixel, 40, 2 );
			_errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot( TerminalSize.TwelvePixel, 40, 3 );
		}

		/// <inheritdoc/>
		public override object GetDefaultValueForTerminal (WireableTerminal terminal)
		{
			// ReferenceEquals matches this node's own timeout terminal by identity. Every other
			// terminal, including those of other nodes, falls through to the base default.
			if (ReferenceEquals (terminal, _timeoutTerminal))
			{
				// Boxed as an int, which matches the Int32 type of the timeout terminal.
				return 10000;
			}

			return base.GetDefaultValueForTerminal (terminal);
		}

		/// <summary>
		/// This function is responsible for inserting the message link to service dfir node.
		/// </summary>
		/// <param name="terminalInfo">Holds the DataType for each named terminal. If you only have a single terminal of fixed type, it only has one.</param>
		/// <param name="helper">Helper that exposes commonly used dfir building functionality.</param>
		/// <returns>The message link to service Dfir node that is inserted into the block diagram.</returns>
		public override NationalInstruments.Dfir.Node BuildDfirNode (PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// CreateDependencies is called on every build with that build's spec.
			return new MessageLinkToServiceNode (null, terminalInfo, CreateDependencies (helper.BuildSpec));
		}

		/// <summary>
		/// Defines a mapping between a PropertySymbol and the node expressing the property.
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<MessageLinkToService> (PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

		private readonly NodeTerminal _messageEndpointLinkerRefInTerminal = new NodeTerminal (Direction.Input, MessageBaseNode.MessageEndpointGenericDataType, MessageBaseNode.ReferenceInTermName);
		private readonly NodeTerminal _messageServiceNameTerminal = new NodeTerminal (Direction.Input, PFTypes.String, "service name" );
		private readonly NodeTerminal _timeoutTerminal = new NodeTerminal (Direction.Input, PFTypes.Int32, "timeout");
		private readonly NodeTerminal _scopeTerminal = new NodeTerminal( Direction.Input, PFTypes.UInt16, "scope" );
		private readonly NodeTerminal _errorInTerminal = new NodeTerminal (Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);
		
		private readonly NodeTerminal _messageEndpointRefOutTerminal = new NodeTerminal (Direction.Output, MessageBaseNode.MessageEndpointGenericDataType, MessageBaseNode.ReferenceOutTermName);
		private readonly NodeTerminal _timedoutTerminal = new NodeTerminal (Direction.Output, PFTypes.Boolean, "timed out" );
		private readonly NodeTerminal _errorOutTerminal = new NodeTerminal (Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);
	}
}
