/*
 * Defines a block-diagram node that links a tag endpoint asynchronously. It has matching input and
 * output pairs for a string tag reference and a generic proxy reference, plus the error pair.
 * Create builds it via the private constructor and Init, which always adds six terminals and adds
 * a UInt16 scope input only under Advanced code readiness. Init adds no type-definition
 * dependencies of its own. BuildDfirNode yields a TagLinkAsynchronousNode without the refnum
 * provider that TagConfigure, TagConfigureAndCreate and TagCreateProxy pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;


namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// Node that Links a Tag Endpoint asynchronously on a VI's block diagram.
    /// </summary>
    public class TagLinkAsynchronous : TagBase
    {
        /// <summary>
        /// Joined with the data-comms XML namespace both for parser registration and for XmlElementName.
        /// </summary>
        private const string ElementName = "TagLinkAsynchronous";

        /// <summary>
        /// NodeTerminals property symbol.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<TagLinkAsynchronous>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Filled by Init and returned by Components; it holds the scope terminal only when
        /// Advanced readiness was allowed at Init time.
        /// </summary>
        private NationalInstruments.SourceModel.OwnerComponentCollection _components;

        /// <summary>
        /// The tag reference here is a plain string, not a refnum type like the reference inputs on
        /// TagCreateProxy.
        /// </summary>
        private readonly NodeTerminal _tagRefInTerminal = new NodeTerminal(Direction.Input, PFTypes.String, TagBaseNode.ReferenceInTerminalName);
        private readonly NodeTerminal _proxyRefInTerminal = new NodeTerminal(Direction.Input, TagBaseNode.TagReferenceGenericDataType, "proxy in");
        private readonly NodeTerminal _scopeTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt16, "scope");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);
        private readonly NodeTerminal _tagRefOutTerminal = new NodeTerminal(Direction.Output, PFTypes.String, TagBaseNode.ReferenceOutTerminalName);
        private readonly NodeTerminal _proxyRefOutTerminal = new NodeTerminal(Direction.Output, TagBaseNode.TagReferenceGenericDataType, "proxy out");
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// Parser factory for ElementName in the data-comms namespace, the same XName that
        /// XmlElementName returns.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static TagLinkAsynchronous Create(IElementCreateInfo elementCreateInfo)
        {
            TagLinkAsynchronous element = new TagLinkAsynchronous();
            // Init follows construction so the terminals go into the collection the constructor
            // made.
            element.Init(elementCreateInfo);
            return element;
        }

        private TagLinkAsynchronous()
        {
            _components = new NationalInstruments.SourceModel.OwnerComponentCollection(this);
        }

        /// <inheritdoc/>
        protected override void Init(NationalInstruments.SourceModel.IElementCreateInfo info)
        {
            // Nothing after this call adds dependencies, so the node has only those set by the
            // base classes.
            base.Init(info);

            // The tag reference is added before the proxy, though the icon puts proxy in slot 0
            // and tag in slot 1, so Components order differs from visual order.
            _components.Add(_tagRefInTerminal);
            _components.Add(_proxyRefInTerminal);
            // Scope is checked once at Init; without Advanced readiness the node has no scope
            // terminal.
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Advanced))
            {
                _components.Add(_scopeTerminal);
            }
            _components.Add(_errorInTerminal);
            _components.Add(_tagRefOutTerminal);
            _components.Add(_proxyRefOutTerminal);
            _components.Add(_errorOutTerminal);
        }

        /// <summary>
        /// Gets the XName for the tag link asynchronous node.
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
                // Returns the string tag reference input, not the proxy input.
                return _tagRefInTerminal;
            }
        }

        /// <summary>
        /// Gets the output terminal on this node from which to accept a tag reference.
        /// </summary>
        public NodeTerminal RefOutTerminal
        {
            get
            {
                // Likewise returns the string tag reference output rather than the proxy output.
                return _tagRefOutTerminal;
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
            // Proxy and tag references take slots 0 and 1 on each side, and errors take slot 3.
            // The scope hotspot is set on the bottom edge even when Init left that terminal out.
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, 40, 40);
            _proxyRefInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 0);
            _tagRefInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 1);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 3);
            _scopeTerminal.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Large, 1, 40);
            _proxyRefOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40, 0);
            _tagRefOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40, 1);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, 40, 3);

        }

        /// <inheritdoc/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // No refnum provider is passed; only the terminal info and the build-spec dependencies
            // reach the DFIR node.
            return new TagLinkAsynchronousNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
        }
    }
}
