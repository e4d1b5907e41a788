using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.DataComms.VI.SourceModel
{
	/// <summary>
	/// The M of MVC for the Message Send
	/// </summary>
	public class MessageSend : MessageBase
	{
		/// <summary>
		/// The element name of the MessageSend node
		/// </summary>
		private const string ElementName = "MessageSend";

		/// <summary>
		/// Filled only by Init, which Create always calls after the private constructor.
		/// </summary>
		private OwnerComponentCollection _components;

		/// <summary>
		/// Private constructor to prevent instantiation - use the create method instead.
		/// </summary>
		private MessageSend () { _components = new OwnerComponentCollection( this ); }

		/// <summary>
		/// The create method to be used to create this element
		/// </summary>
		/// <param name="elementCreateInfo">The IElementCreateInfo for the element being created</param>
		/// <returns>The created MessageSend node</returns>
		[XmlParserFactoryMethod( ElementName, "http://www.ni.com/LabVIEW.DataComms" )]
		public static MessageSend Create ( IElementCreateInfo elementCreateInfo )
		{
			// The terminal fields are initialised before the constructor body, so they exist when
			// Init adds them.
			var newMessageSend = new MessageSend();
			newMessageSend.Init( elementCreateInfo );
			return newMessageSend;
		}

		/// <summary>
		/// Initializes the element with the XName when the ElementFactory is used
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get( ElementName, "http://www.ni.com/LabVIEW.DataComms" ); }
		}

		/// <summary>
		/// Initializes the element.
		/// </summary>
		protected override void Init ( IElementCreateInfo info )
		{
			base.Init( info );
			// Seven terminals: four inputs, then three outputs. Each one also needs a hotspot in
			// SetIconViewGeometry.
			_components.Add( _refInTerminal );
			_components.Add( _messageTerminal );
			_components.Add( _timeoutTerminal );
			_components.Add( _errorInTerminal );
			_components.Add( _refOutTerminal );
			_components.Add( _timedOutTerminal );
			_components.Add( _errorOutTerminal );
		}

		/// <summary>
		/// Gets the reference in terminal
		/// </summary>
		public NodeTerminal RefInTerminal
		{
			get { return _refInTerminal; }
		}

		/// <summary>
		/// Gets the reference out terminal
		/// </summary>
		public NodeTerminal RefOutTerminal
		{
			get { return _refOutTerminal; }
		}

		/// <summary>
		/// The MessageSend Node contains the nodeTerminals as its child elements
		/// and these need to be initialized.  
		/// </summary>
		public override IEnumerable<Element> Components
		{
			get { return _components; }
		}

		/// <inheritdoc/>
		public override object GetDefaultValueForTerminal (WireableTerminal terminal)
		{
			// Only this node's own timeout terminal, matched by identity, gets the default. The
			// default is boxed as an int to suit its Int32 type.
			if (ReferenceEquals (terminal, _timeoutTerminal))
			{
				return 10000;
			}

			return base.GetDefaultValueForTerminal (terminal);
		}

		/// <summary>
		/// SetViewGeometry
		/// </summary>
		protected override void SetIconViewGeometry()
		{
			// The 40 passed to the output hotspots must match this width, or the outputs leave the
			// right edge.
			Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40, 40);
	
			_refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot( TerminalSize.TwelvePixel, 0 );
			// Message has no output counterpart, so row 1 on the right is left blank. Timed out
			// and error out stay in rows 2 and 3, level with timeout and error in.
			_messageTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.TwelvePixel, 1);
			_timeoutTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot( TerminalSize.TwelvePixel, 2 );
			_errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot( TerminalSize.TwelvePixel, 3 );

			_refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot( TerminalSize.TwelvePixel, 40, 0 );
		
			_timedOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot( TerminalSize.TwelvePixel, 40, 2 );
			_errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot( TerminalSize.TwelvePixel, 40, 3 );
		}

		/// <summary>
		/// This function is responsible for inserting the message send dfir node.
		/// </summary>
		/// <param name="terminalInfo">Holds the DataType for each named terminal. If you only have a single terminal of fixed type, it only has one.</param>
		/// <param name="helper">Helper that exposes commonly used dfir building functionality.</param>
		/// <returns>The message send Dfir node that is inserted into the block diagram.</returns>
		public override NationalInstruments.Dfir.Node BuildDfirNode ( PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper )
		{
			// Dependencies come from this build's spec each time the node is built.
			return new MessageSendNode( null, terminalInfo, CreateDependencies( helper.BuildSpec ) );
		}

		/// <summary>
		/// Defines a mapping between a PropertySymbol and the node expressing the property.
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<MessageSend>( PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer );

		private readonly NodeTerminal _refInTerminal = new NodeTerminal( Direction.Input, MessageBaseNode.MessageEndpointDataType, MessageBaseNode.ReferenceInTermName );
		/// <summary>
		/// The message input uses ElementDataType, the same type the receive node emits on message
		/// out.
		/// </summary>
		private readonly NodeTerminal _messageTerminal = new NodeTerminal(Direction.Input, MessageBaseNode.ElementDataType, "message");
		private readonly NodeTerminal _timeoutTerminal = new NodeTerminal( Direction.Input, PFTypes.Int32, "timeout" );
		private readonly NodeTerminal _errorInTerminal = new NodeTerminal( Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName );

		private readonly NodeTerminal _refOutTerminal = new NodeTerminal( Direction.Output, MessageBaseNode.MessageEndpointDataType, MessageBaseNode.ReferenceOutTermName );
		private readonly NodeTerminal _timedOutTerminal = new NodeTerminal( Direction.Output, PFTypes.Boolean, "timed out" );
		private readonly NodeTerminal _errorOutTerminal = new NodeTerminal( Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName );
	}
}
