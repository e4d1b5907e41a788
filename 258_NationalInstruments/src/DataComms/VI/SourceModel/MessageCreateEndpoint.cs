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
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Compiler;

using DM = NationalInstruments.DynamicProperties;
using SM = NationalInstruments.SourceModel;
using TH = NationalInstruments.SourceModel.TerminalHotspots;

using MessageBaseNodeRestricted = NationalInstruments.Restricted.DataComms.VI.Dfir.MessageBaseNode;
using DataTypesRestricted = NationalInstruments.Restricted.DataComms.DataTypes;
using NodeRestricted = NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// Block diagram node that creates a message endpoint from a configuration reference and a
    /// role. It outputs the new endpoint reference and passes the error through.
    /// </summary>
    public class MessageCreateEndpoint : MessageBase
    {
        /// <summary>
        /// One constant feeds both the parser factory attribute and XmlElementName, so the name
        /// read from XML and the name written to it stay the same.
        /// </summary>
        private const string ElementName = "MessageCreateEndpoint";
        private OwnerComponentCollection _components;

        /// <summary>
        /// Factory method for the MessageCreateEndpoint.
        /// </summary>
        /// <param name="elementCreateInfo">The information provided in the constructor in order to create the element.</param>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static MessageCreateEndpoint Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so this is the only way to get an instance, and Init
            // always runs on a new element.
            var newElement = new MessageCreateEndpoint();
            newElement.Init(elementCreateInfo);

            return newElement;
        }

        /// <summary>
        /// Initialize the SM element.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // The terminals are field initializers, so they already exist here. Components yields
            // them in the order of these Add calls.
            _components.Add(_refInTerminal);
            _components.Add(_roleTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_errorOutTerminal);

            // Need to add a dependency to declares as long as we return type definition types in this node instead of declaring new types
            // Add a type definition dependency to the DataCommsRefnum type
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.ConfigurationQualifiedName));
            // Both configuration type definitions are registered because the reference terminals
            // use these types directly.
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.MessageConfigurationQualifiedName));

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

        /// <summary>
        /// Private so that callers must go through Create, which also runs Init.
        /// </summary>
        private MessageCreateEndpoint()
        {
            // _components is built in the constructor with this element as its owner; Init fills
            // it after base.Init.
            _components = new OwnerComponentCollection(this);
        }
        #endregion

        // Terminals
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(Direction.Input, MessageBaseNode.MessageConfigurationDataType, MessageBaseNode.ReferenceInTermName);
        /// <summary>
        /// The pointer for this node
        /// </summary>
        public NodeTerminal RefInTerminal
        {
            get { return _refInTerminal; }
        }

        private readonly NodeTerminal _roleTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt16, "role");

        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);

        /// <summary>
        /// The input is a configuration type, but the output is the generic endpoint type that the
        /// destroy, export and link nodes take as their reference input.
        /// </summary>
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, MessageBaseNode.MessageEndpointGenericDataType, MessageBaseNode.ReferenceOutTermName);
        /// <summary>
        /// The pointer output.
        /// </summary>
        public NodeTerminal RefOutTerminal
        {
            get { return _refOutTerminal; }
        }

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

            // Input slots 0, 1 and 3 are used and slot 2 stays empty, so error in sits at slot 3
            // like error out.
            this._refInTerminal.Hotspot = TH.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            this._roleTerminal.Hotspot = TH.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            this._errorInTerminal.Hotspot = TH.CreateInputTerminalHotspot(TerminalSize.Small, 3);

            // 40F equals the node width set above and puts the outputs on the right edge; change
            // both together.
            this._refOutTerminal.Hotspot = TH.CreateOutputTerminalHotspot(TerminalSize.Small, 40F, 0);
            this._errorOutTerminal.Hotspot = TH.CreateOutputTerminalHotspot(TerminalSize.Small, 40F, 3);
        }

        /// <summary>
        /// This method builds the Dfir node that is used in compilation of this element
        /// </summary>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Make a new Dfir Node
            return new MessageCreateEndpointNode(null, terminalInfo, new DataCommsRefnumProvider(this.GetOwningTargetScope().TargetScope), CreateDependencies(helper.BuildSpec));
        }
        #endregion

        #region Property Symbols
        /// <summary>
        /// A property to get the Node Terminal Definitions. This is an internal property used to represent
        /// the complete list of Node Terminal, This cannot be bound to and is only used during Clone and Paste operations.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<MessageCreateEndpoint>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
    }
}
