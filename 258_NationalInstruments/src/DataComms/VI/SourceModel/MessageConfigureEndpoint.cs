/*
 * Defines a block-diagram node that configures a message endpoint. It has six fixed terminals:
 * plugin, data type, queue size and error in as inputs, and reference and error out as outputs,
 * all placed on a 40 by 40 icon. Nodes come from the XML parser factory Create, which builds the
 * object and then runs Init. Init adds the terminals to the owned component collection and records
 * two type-definition dependencies. The terminal set does not change after Init, and at compile
 * time the node becomes a MessageConfigureEndpointNode.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.DataComms.VI.SourceModel
{
	/// <summary>
	/// The DataComms MessageConfigureEndpoint VI node.
	/// </summary>
	public class MessageConfigureEndpoint : MessageBase
    {
        #region Constructors / Node Overrides

        /// <summary>
        /// Private so nodes are built only through Create; the collection must exist here because
        /// Init adds the terminals to it.
        /// </summary>
        private MessageConfigureEndpoint()
        {
            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Implements <see cref="IXmlParserFactory"/>.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static MessageConfigureEndpoint Create(IElementCreateInfo elementCreateInfo)
        {
            MessageConfigureEndpoint node = new MessageConfigureEndpoint();
            // Init must run before the node is returned, since the terminals and the
            // type-definition dependencies are attached only there.
            node.Init(elementCreateInfo);
            return node;
        }

        /// <exclude />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // The terminals are added after base.Init has run.
            _components.Add(_pluginTerminal);
            _components.Add(_dataTypeTerminal);
            _components.Add(_messageQueueSizeTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_errorOutTerminal);
            // Records that this node depends on the two configuration type definitions named by
            // DataCommsRefnumInformation.
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.ConfigurationQualifiedName));
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.MessageConfigurationQualifiedName));
        }

        /// <exclude/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName); }
        }
        #endregion

        #region Terminals
        /// <summary>
        /// Field initializers run before any constructor body, so these terminals already exist
        /// when Init adds them and when SetIconViewGeometry assigns their hotspots.
        /// </summary>
        private readonly NodeTerminal _pluginTerminal = new NodeTerminal(Direction.Input, MessageBaseNode.MessagePluginDataType, "plugin");
        private readonly NodeTerminal _dataTypeTerminal = new NodeTerminal(Direction.Input, MessageBaseNode.ElementDataType, "data type");
        private readonly NodeTerminal _messageQueueSizeTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "queue size");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, MessageBaseNode.MessageConfigurationGenericDataType, MessageBaseNode.ReferenceOutTermName);
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);
        #endregion

        #region Views

        /// <summary>
        /// The reference output terminal for the MessageConfigureEndpoint node.
        /// </summary>
        public NodeTerminal RefOutTerminal
        {
            get { return _refOutTerminal; }
        }
        #endregion

        #region Node Components

        private OwnerComponentCollection _components;

        /// <summary>
        /// See <see cref="Element.Components"/>
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _components; }
        }
        #endregion

        #region Node Overrides

        /// <exclude />
        protected override void SetIconViewGeometry()
        {
            // The icon is a fixed 40 by 40 square, and the output hotspots below take the same 40
            // as their x offset so they sit on its right edge.
            Bounds = new Core.SMRect(Left, Top, 40f,
                40f);
            // Left edge: data type at slot 0, queue size at slot 1, slot 2 unused, error in at
            // slot 3; the plugin terminal goes on the top edge at slot 1.
            _dataTypeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumIconTerminal, 0u);
            _messageQueueSizeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumIconTerminal, 1u);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumIconTerminal, 3u);
            _pluginTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.MediumIconTerminal, 1u);
            // Right edge: reference out at slot 0 and error out at slot 3, the same slot as error
            // in, so the error wire runs straight across.
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumIconTerminal,
                40f, 0u);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumIconTerminal,
                40f, 3u);
        }
        #endregion

        #region IDfirBuilderNodeProvider Members

        /// <summary>
        /// See <see cref="IDfirBuilderNodeProvider"/>.
        /// </summary>
		public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// The DFIR node receives the terminal info, a refnum provider built from the target
			// scope that owns this node, and dependencies created from the helper's build spec.
			return new MessageConfigureEndpointNode(null, terminalInfo, new DataCommsRefnumProvider(NationalInstruments.SourceModel.TargetScopeServiceHelpers.GetOwningTargetScope(this).TargetScope), CreateDependencies(helper.BuildSpec));
		}
		#endregion

		#region Private constants

		private const string ElementName = "MessageConfigureEndpoint";

        /// <summary>
        /// Publishes the fixed terminal set as a property serialized with
        /// NodeTerminalsConnectedFixedReferenceSerializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<MessageConfigureEndpoint>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
    }
}
