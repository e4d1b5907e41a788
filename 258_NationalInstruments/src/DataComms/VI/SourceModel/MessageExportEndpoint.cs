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
    /// Node that publishes an endpoint under a name within a scope. It passes the endpoint
    /// reference through to its output.
    /// </summary>
    public class MessageExportEndpoint : MessageBase
    {
        private const string ElementName = "MessageExportEndpoint";
        private OwnerComponentCollection _components;
        /// <summary>
        /// Factory method for the MessageExportEndpoint.
        /// </summary>
        /// <param name="elementCreateInfo">The information provided in the constructor in order to create the element.</param>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static MessageExportEndpoint Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so this is the only way to get an instance, and Init
            // always runs on a new element.
            var newElement = new MessageExportEndpoint();
            newElement.Init(elementCreateInfo);

            return newElement;
        }

        /// <summary>
        /// Initialize the SM element.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Components yields the terminals in the order of these Add calls.
            _components.Add(_refInTerminal);
            _components.Add(_nameTerminal);
            _components.Add(_scopeTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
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

        private MessageExportEndpoint()
        {
            _components = new OwnerComponentCollection(this);
        }
        #endregion

        // Terminals
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(Direction.Input, MessageBaseNode.MessageEndpointGenericDataType, MessageBaseNode.ReferenceInTermName);
        /// <summary>
        /// The pointer for this node
        /// </summary>
        public NodeTerminal RefInTerminal
        {
            get { return _refInTerminal; }
        }

        private readonly NodeTerminal _nameTerminal = new NodeTerminal(Direction.Input, PFTypes.String, "Name");
        /// <summary>
        /// Scope is a UInt16, the same type as the scope terminal on the link node.
        /// </summary>
        private readonly NodeTerminal _scopeTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt16, "Scope");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);

        /// <summary>
        /// The output has the same generic endpoint type as the input, so the reference can be
        /// chained into the next endpoint node.
        /// </summary>
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, MessageBaseNode.MessageEndpointGenericDataType, MessageBaseNode.ReferenceOutTermName);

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

            this._refInTerminal.Hotspot = TH.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            // Name takes input slot 1, the slot the create node gives to role.
            this._nameTerminal.Hotspot = TH.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            this._errorInTerminal.Hotspot = TH.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            // Scope sits on the bottom edge, so the left-side inputs keep slots 0, 1 and 3 as on
            // the other nodes. The 40F matches the node size set above.
            this._scopeTerminal.Hotspot = TH.CreateBottomTerminalHotspot(TerminalSize.Small, 1, 40F);

            // 40F equals the node width and puts the outputs on the right edge.
            this._refOutTerminal.Hotspot = TH.CreateOutputTerminalHotspot(TerminalSize.Small, 40F, 0);
            this._errorOutTerminal.Hotspot = TH.CreateOutputTerminalHotspot(TerminalSize.Small, 40F, 3);
        }

        /// <summary>
        /// This method builds the Dfir node that is used in compilation of this element
        /// </summary>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Make a new Dfir Node
            return new MessageExportEndpointNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
        }
        #endregion

        #region Property Symbols
        /// <summary>
        /// A property to get the Node Terminal Definitions. This is an internal property used to represent
        /// the complete list of Node Terminal, This cannot be bound to and is only used during Clone and Paste operations.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<MessageExportEndpoint>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
    }
}
