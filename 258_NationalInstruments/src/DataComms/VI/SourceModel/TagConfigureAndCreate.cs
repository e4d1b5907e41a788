/*
 * Defines a block-diagram node that configures and creates a tag endpoint in one step and outputs
 * a read-write tag reference. Create builds it through the private constructor and Init. Unlike
 * TagConfigure, Init decides which terminals exist: the plugin input only when Advanced code
 * readiness is allowed, and the deterministic-access input only when its feature toggle is on.
 * SetIconViewGeometry positions all seven terminal fields regardless, and BuildDfirNode produces a
 * TagConfigureAndCreateNode, whose class also supplies most of the terminal names.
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
using NationalInstruments.FeatureToggles;
using NationalInstruments.VI;
using NationalInstruments.DataComms.VI.Dfir;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// A node that configures and creates a Tag Endpoint.
    /// </summary>
    public class TagConfigureAndCreate : TagBase
    {
        /// <summary>
        /// Joined with the data-comms XML namespace both for parser registration and for XmlElementName.
        /// </summary>
        private const string ElementName = "TagConfigureAndCreate";

        /// <summary>
        /// NodeTerminals property symbol.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<TagConfigureAndCreate>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Holds only the terminals Init chose to add. Components returns this collection, so a
        /// gated terminal left out here is absent from the node.
        /// </summary>
        private NationalInstruments.SourceModel.OwnerComponentCollection _components;
        /// <summary>
        /// Terminal names come from TagConfigureAndCreateNode constants, the same class
        /// BuildDfirNode instantiates.
        /// </summary>
        private readonly NodeTerminal _pluginTerminal = new NodeTerminal(Direction.Input, TagBaseNode.TagPluginBaseDataType, TagConfigureAndCreateNode.PluginTerminalName);
        private readonly NodeTerminal _dataTypeInTerminal = new NodeTerminal(Direction.Input, TagBaseNode.ElementDataType, TagConfigureAndCreateNode.DataTypeInTerminalName);
        private readonly NodeTerminal _timestampsInTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, TagConfigureAndCreateNode.TimestampsInTerminalName);
        private readonly NodeTerminal _deterministicAccessInTerminal = new NodeTerminal(Direction.Input, DataTypesUtilities.DeterministicAccessDataType, TagConfigureAndCreateNode.DeterministicAccessInTerminalName);
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);
        /// <summary>
        /// Unlike TagConfigure's reference output, this one carries the read-write tag reference
        /// type.
        /// </summary>
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, TagBaseNode.ReadWriteTagReferenceDataType, TagBaseNode.ReferenceOutTerminalName);
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// Registers Create as the parser factory for ElementName in the data-comms namespace,
        /// matching the XName that XmlElementName returns.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static TagConfigureAndCreate Create(IElementCreateInfo elementCreateInfo)
        {
            TagConfigureAndCreate element = new TagConfigureAndCreate();
            // Init runs after the constructor has created the component collection it fills.
            element.Init(elementCreateInfo);
            return element;
        }

        private TagConfigureAndCreate()
        {
            _components = new NationalInstruments.SourceModel.OwnerComponentCollection(this);
        }

        /// <inheritdoc/>
        protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo info)
        {
            base.Init(info);

            // Readiness is checked only once, when Init runs; a node initialized without Advanced
            // readiness has no plugin terminal in Components.
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Advanced))
            {
                _components.Add(_pluginTerminal);
            }

            _components.Add(_dataTypeInTerminal);
            _components.Add(_timestampsInTerminal);
            // The deterministic-access toggle is likewise checked only at Init. With it off, slot
            // 2 on the left edge stays unused, though SetIconViewGeometry still assigns that
            // terminal a hotspot.
            if (DataCommsFeatureToggles.IsDeterministicAccessEnabled)
            {
                _components.Add(_deterministicAccessInTerminal);
            }
            // Error in and both outputs are always added. The add order, with gated terminals
            // skipped, is the order Components yields.
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_errorOutTerminal);

            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.ConfigurationQualifiedName));
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.TagConfigurationQualifiedName));
            // The plugin-type dependency is added whether or not the plugin terminal was, giving
            // three node-specific dependencies on top of TagBase's two.
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.PluginQualifiedName));
        }

        /// <summary>
        /// Gets the XName for the tag configure and create node.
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
            get { return _components; }
        }

        /// <inheritdoc/>
        protected override void SetIconViewGeometry()
        {
            // Hotspots are set on every terminal field, including any that Init left out of the
            // collection. The layout matches TagConfigure, with data type in slot 0 where that
            // node has its initial value.
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40, 40);
            _dataTypeInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 0);
            _timestampsInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 1);
            _deterministicAccessInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 2);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 3);
            _pluginTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Large, 1);
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40, 0);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40, 3);
        }

        /// <inheritdoc/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the DFIR node with a refnum provider for the owning target scope and
            // dependencies derived from the helper's build spec.
            return new TagConfigureAndCreateNode(null, terminalInfo, new DataCommsRefnumProvider(this.GetOwningTargetScope().TargetScope), CreateDependencies(helper.BuildSpec));
        }
    }
}
