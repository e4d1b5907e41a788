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
	/// The M of MVC for the Message Receive
	/// </summary>
	public class MessageReceive : MessageBase
	{
		/// <summary>
		/// The element name of the MessageReceive node
		/// </summary>
		private const string ElementName = "MessageReceive";

		/// <summary>
		/// Filled only by Init. Create is the only caller of the private constructor and always
		/// runs Init.
		/// </summary>
		private OwnerComponentCollection _components;

		/// <summary>
		/// Private constructor to prevent instantiation - use the create method instead.
		/// </summary>
		private MessageReceive () { _components = new OwnerComponentCollection( this ); }

		/// <summary>
		/// The create method to be used to create this element
		/// </summary>
		/// <param name="elementCreateInfo">The IElementCreateInfo for the element being created</param>
		/// <returns>The created MessageReceive node</returns>
		[XmlParserFactoryMethod( ElementName, "http://www.ni.com/LabVIEW.DataComms" )]
		public static MessageReceive Create ( IElementCreateInfo elementCreateInfo )
		{
			// The terminal fields are set by their initializers before the constructor body runs,
			// so Init can add them safely.
			var newMessageReceive = new MessageReceive();
			newMessageReceive.Init( elementCreateInfo );
			return newMessageReceive;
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
			// Each terminal added here must also get a hotspot in SetIconViewGeometry. The two
			// lists are kept in step by hand.
			_components.Add( _refInTerminal );
			_components.Add(_dataTypeTerminal);
			_components.Add( _timeoutTerminal );
			_components.Add( _errorInTerminal );
			_components.Add( _refOutTerminal );
			_components.Add(_messageOutTerminal);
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
		/// The MessageReceive Node contains the nodeTerminals as its child elements
		/// and these need to be initialized.  
		/// </summary>
		public override IEnumerable<Element> Components
		{
			get { return _components; }
		}

		/// <inheritdoc/>
		public override object GetDefaultValueForTerminal (WireableTerminal terminal)
		{
			// Identity comparison, so only this node's timeout terminal gets the default. The
			// value is boxed as an int to match its Int32 type.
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
			// Output hotspots pass 40 as the node width so they land on the right edge of this 40
			// by 40 bound.
			Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40, 40);

			_refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot( TerminalSize.TwelvePixel, 0 );
			// Data type sits in row 1, opposite message out in row 1 on the right. Both use
			// ElementDataType, so the message type flows straight across.
			_dataTypeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.TwelvePixel, 1);
			_timeoutTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot( TerminalSize.TwelvePixel, 2 );
			_errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot( TerminalSize.TwelvePixel, 3 );

			// Rows 0, 2 and 3 on the right mirror reference, timeout and error on the left:
			// reference in and out line up, and error in and out line up.
			_refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot( TerminalSize.TwelvePixel, 40, 0 );
			_messageOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.TwelvePixel, 40, 1);
			_timedOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot( TerminalSize.TwelvePixel, 40, 2 );
			_errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot( TerminalSize.TwelvePixel, 40, 3 );
		}

		/// <summary>
		/// This function is responsible for inserting the message receive dfir node.
		/// </summary>
		/// <param name="terminalInfo">Holds the DataType for each named terminal. If you only have a single terminal of fixed type, it only has one.</param>
		/// <param name="helper">Helper that exposes commonly used dfir building functionality.</param>
		/// <returns>The message receive Dfir node that is inserted into the block diagram.</returns>
		public override NationalInstruments.Dfir.Node BuildDfirNode ( PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper )
		{
			// Dependencies are rebuilt from the helper's current build spec on each call.
			return new MessageReceiveNode( null, terminalInfo, CreateDependencies( helper.BuildSpec ) );
		}

		/// <summary>
		/// Defines a mapping between a PropertySymbol and the node expressing the property.
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<MessageReceive>( PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer );

		/// <summary>
		/// Reference in and reference out share MessageEndpointDataType, so the endpoint passes
		/// through unchanged in type.
		/// </summary>
		private readonly NodeTerminal _refInTerminal = new NodeTerminal( Direction.Input, MessageBaseNode.MessageEndpointDataType, MessageBaseNode.ReferenceInTermName );
		private readonly NodeTerminal _dataTypeTerminal = new NodeTerminal(Direction.Input, MessageBaseNode.ElementDataType, "data type");
		private readonly NodeTerminal _timeoutTerminal = new NodeTerminal( Direction.Input, PFTypes.Int32, "timeout" );
		private readonly NodeTerminal _errorInTerminal = new NodeTerminal( Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName );

		private readonly NodeTerminal _refOutTerminal = new NodeTerminal( Direction.Output, MessageBaseNode.MessageEndpointDataType, MessageBaseNode.ReferenceOutTermName );
		private readonly NodeTerminal _messageOutTerminal = new NodeTerminal(Direction.Output, MessageBaseNode.ElementDataType, "message out");

		private readonly NodeTerminal _timedOutTerminal = new NodeTerminal( Direction.Output, PFTypes.Boolean, "timed out" );
		private readonly NodeTerminal _errorOutTerminal = new NodeTerminal( Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName );
	}
}
