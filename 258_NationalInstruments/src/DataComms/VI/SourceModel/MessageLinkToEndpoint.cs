using Direction = NationalInstruments.SourceModel.Direction;
using System.Collections.Generic;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Compiler;

using DM = NationalInstruments.DynamicProperties;
using SM = NationalInstruments.SourceModel;
using TH = NationalInstruments.SourceModel.TerminalHotspots;
using NationalInstruments.Dfir;

using MessageBaseNodeRestricted = NationalInstruments.Restricted.DataComms.VI.Dfir.MessageBaseNode;
using DataTypesRestricted = NationalInstruments.Restricted.DataComms.DataTypes;
using NodeRestricted = NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// Node that links an endpoint to a target given as a string reference or url. It waits up to a
    /// timeout and reports whether the wait timed out.
    /// </summary>
    public class MessageLinkToEndpoint : MessageBase
    {
        private const string ElementName = "MessageLinkToEndpoint";
        private OwnerComponentCollection _components;
        /// <summary>
        /// Factory method for the MessageLinkToEndpoint.
        /// </summary>
        /// <param name="elementCreateInfo">The information provided in the constructor in order to create the element.</param>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static MessageLinkToEndpoint Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so this is the only way to get an instance, and Init
            // always runs on a new element.
            var newElement = new MessageLinkToEndpoint();
            newElement.Init(elementCreateInfo);

            return newElement;
        }

        /// <summary>
        /// Initialize the SM element.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // There are two reference inputs: the endpoint doing the linking, which has the
            // endpoint type, and the target, which is a String.
            _components.Add(_messageEndpointLinkerRefInTerminal);
            _components.Add(_messageEndpointLinkeeRefInTerminal);
            _components.Add(_timeoutTerminal);
            _components.Add(_scopeTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_messageEndpointRefOutTerminal);
            _components.Add(_timedoutTerminal);
            _components.Add(_errorOutTerminal);
        }

        #region SM init
        /// <summary>
        /// This is called to associate a name with this type of node.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName);
            }
        }

        private MessageLinkToEndpoint()
        {
            _components = new OwnerComponentCollection(this);
        }
        #endregion

        // Terminals
        private readonly NodeTerminal _messageEndpointLinkerRefInTerminal = new NodeTerminal(Direction.Input, MessageBaseNode.MessageEndpointGenericDataType, MessageBaseNode.ReferenceInTermName);
        /// <summary>
        /// The pointer for this node
        /// </summary>
        public NodeTerminal RefInTerminal
        {
            // Exposes the typed endpoint input, not the string target input.
            get { return _messageEndpointLinkerRefInTerminal; }
        }

        private readonly NodeTerminal _messageEndpointLinkeeRefInTerminal = new NodeTerminal(Direction.Input, PFTypes.String, "message endpoint ref/url");
        /// <summary>
        /// When this terminal is unwired, its value comes from GetDefaultValueForTerminal below.
        /// </summary>
        private readonly NodeTerminal _timeoutTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "timeout");
        private readonly NodeTerminal _scopeTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt16, "scope");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);

        /// <summary>
        /// Typed with the endpoint type, like the endpoint-typed reference outputs of the create and export
        /// nodes.
        /// </summary>
        private readonly NodeTerminal _messageEndpointRefOutTerminal = new NodeTerminal(Direction.Output, MessageBaseNode.MessageEndpointGenericDataType, MessageBaseNode.ReferenceOutTermName);
        /// <summary>
        /// The pointer output.
        /// </summary>
        public NodeTerminal RefOutTerminal
        {
            get { return _messageEndpointRefOutTerminal; }
        }

        private readonly NodeTerminal _timedoutTerminal = new NodeTerminal(Direction.Output, PFTypes.Boolean, "timed out");
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);

        #region SM integration
        public override IEnumerable<Element> Components
        {
            get
            {
                return this._components;
            }
        }

        /// <summary>
        /// This overrides the elements viewIconViewGeometry to be customized for the block diagram Node
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(Left, Top, 40F, 40F);

            this._messageEndpointLinkerRefInTerminal.Hotspot = TH.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            this._messageEndpointLinkeeRefInTerminal.Hotspot = TH.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            // Timeout fills input slot 2, which the other endpoint nodes leave empty; timed out
            // uses output slot 2 beside it.
            this._timeoutTerminal.Hotspot = TH.CreateInputTerminalHotspot(TerminalSize.Small, 2);
            this._errorInTerminal.Hotspot = TH.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            // Scope sits on the bottom edge, as on the export node, so the left-side slots stay
            // free.
            this._scopeTerminal.Hotspot = TH.CreateBottomTerminalHotspot(TerminalSize.Small, 1, 40F);

            this._messageEndpointRefOutTerminal.Hotspot = TH.CreateOutputTerminalHotspot(TerminalSize.Small, 40F, 0);
            this._timedoutTerminal.Hotspot = TH.CreateOutputTerminalHotspot(TerminalSize.Small, 40F, 2);
            this._errorOutTerminal.Hotspot = TH.CreateOutputTerminalHotspot(TerminalSize.Small, 40F, 3);
        }

        /// <summary>
        /// Gets the default value for a terminal that is not wired in the diagram.
        /// </summary>
        /// <param name="terminal">The terminal being queried.</param>
        /// <returns>The constant value used if no wire is connected.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // This is a reference comparison, so only this exact terminal instance gets 10000,
            // boxed as an int to match the Int32 terminal. Every other terminal, including scope
            // and the string target, falls through to the base default.
            if (terminal == _timeoutTerminal)
                return 10000;
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// This method builds the Dfir node that is used in compilation of this element
        /// </summary>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Make a new Dfir Node
            return new MessageLinkToEndpointNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
        }
        #endregion

        #region Property Symbols
        /// <summary>
        /// A property to get the Node Terminal Definitions. This is an internal property used to represent
        /// the complete list of Node Terminal, This cannot be bound to and is only used during Clone and Paste operations.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<MessageLinkToEndpoint>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
    }
}
