/*
 * Defines a block-diagram node with a fixed set of seven terminals that configures a tag endpoint
 * and outputs a tag-configuration reference. Create is registered as the XML parser factory. It
 * builds the node through the private constructor, which makes the owned component collection, and
 * then calls Init, which fills that collection with the terminals and adds two type-definition
 * dependencies after TagBase's. SetIconViewGeometry places the terminals on a 40 by 40 icon, and
 * BuildDfirNode turns the node into a TagConfigureNode for compilation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// Node that configures a Tag Endpoint.
    /// </summary>
    public class TagConfigure : TagBase
    {
        /// <summary>
        /// Joined with the data-comms XML namespace both for parser registration and for XmlElementName.
        /// </summary>
        private const string ElementName = "TagConfigure";

        /// <summary>
        /// NodeTerminals property symbol.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<TagConfigure>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Owns the terminals as child components. It is created in the constructor because Init,
        /// which runs later, adds to it, and Components exposes it unchanged.
        /// </summary>
        private NationalInstruments.SourceModel.OwnerComponentCollection _components;
        private readonly NodeTerminal _initialValueTerminal = new NodeTerminal(Direction.Input, TagBaseNode.ElementDataType, "initial value");
        private readonly NodeTerminal _timestampsTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "Time Stamps");
        private readonly NodeTerminal _deterministicAccessTerminal = new NodeTerminal(Direction.Input, DataTypesUtilities.DeterministicAccessDataType, "Deterministic");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);
        private readonly NodeTerminal _pluginTerminal = new NodeTerminal(Direction.Input, TagBaseNode.TagPluginBaseDataType, "Plugin");
        /// <summary>
        /// Carries the generic tag-configuration type, which is the type TagCreateProxy accepts on
        /// its reference input.
        /// </summary>
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, TagBaseNode.TagConfigurationGenericDataType, TagBaseNode.ReferenceOutTerminalName);
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);


        /// <summary>
        /// Registers Create with the parser under ElementName in the data-comms namespace;
        /// XmlElementName builds the same XName, so a saved node is read back through this method.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static TagConfigure Create(IElementCreateInfo elementCreateInfo)
        {
            TagConfigure element = new TagConfigure();
            // Init must follow construction because it adds the terminals to the collection the
            // constructor created.
            element.Init(elementCreateInfo);
            return element;
        }

        private TagConfigure()
        {
            _components = new NationalInstruments.SourceModel.OwnerComponentCollection(this);
        }

        /// <inheritdoc/>
        protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo info)
        {
            base.Init(info);

            // The add order sets the order in which Components yields the terminals. All seven are
            // added unconditionally, unlike the gated terminals of TagConfigureAndCreate.
            _components.Add(_initialValueTerminal);
            _components.Add(_timestampsTerminal);
            _components.Add(_deterministicAccessTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_pluginTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_errorOutTerminal);

            // These join the endpoint and endpoint-state dependencies added by TagBase.Init, so
            // TagBase and this class together register four type-definition dependencies.
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.ConfigurationQualifiedName));
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.TagConfigurationQualifiedName));
        }

        /// <summary>
        /// Gets the XName for the tag configure node.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Gets the output terminal on this node from which to accept a tag reference.
        /// </summary>
        public NodeTerminal RefOutTerminal
        {
            get
            {
                return _refOutTerminal;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _components;  }
        }
                
        /// <inheritdoc/>
        protected override void SetIconViewGeometry()
        {
            // The icon is fixed at 40 by 40 at the current Left and Top. Inputs take left-side
            // slots 0 to 3 in the order listed, and the plugin input sits on the top edge. Outputs
            // pass the same 40 used for the icon width and use slots 0 and 3, so error out sits
            // level with error in.
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40, 40);
            _initialValueTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 0);
            _timestampsTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 1);
            _deterministicAccessTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 2);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 3);
            _pluginTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Large, 1);
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40, 0);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40, 3);
        }
                             
        /// <inheritdoc/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The DFIR node receives a refnum provider for the target scope that owns this node,
            // together with dependencies built from the helper's build spec.
            return new TagConfigureNode(null, terminalInfo, new DataCommsRefnumProvider(this.GetOwningTargetScope().TargetScope), CreateDependencies(helper.BuildSpec));
        }
    }
}
