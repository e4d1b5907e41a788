/*
 * Defines a block-diagram node that takes a tag-configuration reference and produces a read tag
 * reference through a proxy endpoint, with a boolean input that requests write access. Create
 * builds the node via the private constructor and Init, which adds five terminals and two
 * type-definition dependencies after TagBase's. SetIconViewGeometry lays the terminals out on a 40
 * by 40 icon with write access on the bottom edge, and BuildDfirNode converts the node to a
 * TagCreateProxyNode.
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
    /// Node that creates a TagCreateProxyEndpoint through a plugin. 
    /// </summary>
    public class TagCreateProxy : TagBase
    {
        /// <summary>
        /// The element name is joined with the data-comms XML namespace both for the parser registration and for
        /// XmlElementName, so the two only match while both read this constant.
        /// </summary>
        private const string ElementName = "TagCreateProxy";

        /// <summary>
        /// NodeTerminals property symbol.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<TagCreateProxy>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Created in the constructor and filled by Init; Components returns it as the node's
        /// children.
        /// </summary>
        private NationalInstruments.SourceModel.OwnerComponentCollection _components;
        /// <summary>
        /// Accepts the generic tag-configuration type, the type that TagConfigure's reference
        /// output produces.
        /// </summary>
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(Direction.Input, TagBaseNode.TagConfigurationGenericDataType, TagBaseNode.ReferenceInTerminalName);
        private readonly NodeTerminal _requestWriteAccessInTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, TagCreateProxyNode.WriteAccessInTerminalName);
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);
        /// <summary>
        /// The output is the read tag reference type, whereas TagConfigureAndCreate outputs the
        /// read-write type.
        /// </summary>
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, TagBaseNode.ReadTagReferenceDataType, TagBaseNode.ReferenceOutTerminalName);
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// Called by the XML parser for saved elements of this name; it returns a node that has
        /// already run Init.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static TagCreateProxy Create(IElementCreateInfo elementCreateInfo)
        {
            TagCreateProxy element = new TagCreateProxy();
            element.Init(elementCreateInfo);
            return element;
        }

        private TagCreateProxy()
        {
            _components = new NationalInstruments.SourceModel.OwnerComponentCollection(this);
        }

        /// <inheritdoc/>
        protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo info)
        {
            // Base initialization comes first, so TagBase's two dependencies precede the two added
            // below.
            base.Init(info);

            // All five terminals are added unconditionally, and the add order is the order
            // Components yields them.
            _components.Add(_refInTerminal);
            _components.Add(_requestWriteAccessInTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_errorOutTerminal);

            // Unlike TagConfigureAndCreate, no plugin-type dependency is added here.
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.ConfigurationQualifiedName));
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.TagConfigurationQualifiedName));
        }

        /// <summary>
        /// Gets the XName for the tag create proxy node.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Gets the input terminal on this node to which to give a tag reference.
        /// </summary>
        public NodeTerminal RefInTerminal
        {
            get
            {
                // Returns the same instance Init added to the component collection.
                return _refInTerminal;
            }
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
            // Reference in and error in take left slots 0 and 3, leaving 1 and 2 empty. Write
            // access goes on the bottom edge at slot 1, with the same 40 used for the icon size.
            // Outputs sit at the 40-unit right edge in slots 0 and 3.
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40, 40);
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 0);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 3);
            _requestWriteAccessInTerminal.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Large, 1, 40);
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40, 0);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40, 3);
        }
        
        /// <inheritdoc/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes a refnum provider for the owning target scope and build-spec dependencies, as
            // TagConfigure and TagConfigureAndCreate do.
            return new TagCreateProxyNode(null, terminalInfo, new DataCommsRefnumProvider(this.GetOwningTargetScope().TargetScope), CreateDependencies(helper.BuildSpec));
        }
    }
}
