/*
 * Defines a node that configures and creates a message endpoint. Create builds the instance with
 * the private constructor and then runs Init, which adds the terminals to the owned component
 * collection and appends typedef dependencies. SetIconViewGeometry places each terminal's hotspot
 * on a fixed-size icon. At build time BuildDfirNode turns the node into a
 * MessageConfigureAndCreateEndpointNode, passing it a refnum provider for the owning target scope
 * and the Dfir dependencies derived from the recorded qualified dependencies. An unwired queue
 * size defaults to -1.
 */
namespace NationalInstruments.DataComms.VI.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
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

    /// <summary>
    /// Represents a node for creating a data communications endpoint.
    /// </summary>
    public class MessageConfigureAndCreateEndpoint : MessageBase
    {
        /// <summary>
        /// Used both for the XML parser factory registration and for XmlElementName, so the element
        /// name written on save matches the one the factory loads.
        /// </summary>
        private const string ElementName = "MessageConfigureAndCreateEndpoint";
        /// <summary>
        /// Always gets a hotspot in SetIconViewGeometry, but is added to the components only when
        /// the PreviewSafe readiness check passes in Init.
        /// </summary>
        private readonly NodeTerminal _pluginTerminal = new NodeTerminal(Direction.Input, MessageBaseNode.MessagePluginDataType, "plugin");
        private readonly NodeTerminal _dataTypeTerminal = new NodeTerminal(Direction.Input, MessageBaseNode.ElementDataType, "data type");
        private readonly NodeTerminal _messageQueueSizeTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "queue size");
        private readonly NodeTerminal _roleTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt16, "role");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Error,
            DataCommsBaseNode.ErrorInTermName);
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(
            Direction.Output,
            MessageBaseNode.MessageEndpointGenericDataType,
            MessageBaseNode.ReferenceOutTermName);
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(
            Direction.Output,
            PFTypes.Error,
            DataCommsBaseNode.ErrorOutTermName);
        /// <summary>
        /// Holds the terminals this node owns; the order of the Add calls in Init sets their order
        /// in Components.
        /// </summary>
        private OwnerComponentCollection _components;

        /// <summary>
        /// Private so instances come only through Create, which runs Init right after construction.
        /// </summary>
        private MessageConfigureAndCreateEndpoint()
        {
            _components = new OwnerComponentCollection(this);
        }

        /// <summary> Factory method for <see cref="MessageConfigureAndCreateEndpoint"/>.</summary>
        /// <param name="elementCreateInfo"><see cref="IElementCreateInfo"/> for loading a <see cref="MessageConfigureAndCreateEndpoint"/>.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static MessageConfigureAndCreateEndpoint Create(IElementCreateInfo elementCreateInfo)
        {
            var ret = new MessageConfigureAndCreateEndpoint();
            ret.Init(elementCreateInfo);
            return ret;
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms");

        /// <summary>
        /// Gets components associated with this owner.
        /// </summary>
        public override IEnumerable<Element> Components => _components;

        /// <inheritdoc />
        protected override void SetIconViewGeometry()
        {
            // The icon is a fixed NodeWidth by NodeHeight box at the current position. Inputs take
            // left rows 0 to 3, plugin takes top slot 1, and outputs sit on the right edge at x =
            // NodeWidth, so reference out shares row 0 with data type and error out shares row 3
            // with error in.
            Bounds = new SMRect(Left, Top, NodeWidth, NodeHeight);
            _dataTypeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            _roleTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            _messageQueueSizeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            _pluginTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 1);
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, NodeWidth, 0);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, NodeWidth, 3);
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Addition of the Plugin Wire is under feature flag.
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.PreviewSafe))
            {
                _components.Add(_pluginTerminal);
            }

            _components.Add(_dataTypeTerminal);
            _components.Add(_roleTerminal);
            _components.Add(_messageQueueSizeTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_errorOutTerminal);

            // Added after the base call, so these follow the message endpoint and endpoint state
            // dependencies that MessageBase records.
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.ConfigurationQualifiedName));
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.MessageConfigurationQualifiedName));
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.PluginQualifiedName));
        }

        /// <summary>
        /// Gets the default value to use for any unwired terminals that does not have a literal constant passed.
        /// </summary>
        /// <param name="terminal">GetDefaultValueForTerminal is called to check if a terminal is a valid unwired terminal.</param>
        /// <returns>The default constant value.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Compares by reference against this node's own terminal instance; an unwired queue
            // size yields -1.
            if (terminal == _messageQueueSizeTerminal)
            {
                return -1;
            }

            // Every other terminal uses the base default.
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <inheritdoc />
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The refnum provider gets the target scope that owns this node, and the dependencies
            // come from CreateDependencies for the given build spec; that sequence is lazy, so it
            // is converted when enumerated, not here.
            var node = new MessageConfigureAndCreateEndpointNode(null, terminalInfo, new DataCommsRefnumProvider(this.GetOwningTargetScope().TargetScope), this.CreateDependencies(helper.BuildSpec));
            return node;
        }

        /// <inheritdoc />
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<MessageConfigureAndCreateEndpoint>(
                PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
