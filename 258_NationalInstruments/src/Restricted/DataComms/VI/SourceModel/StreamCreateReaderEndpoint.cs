using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;
using Direction = NationalInstruments.SourceModel.Direction;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;


namespace NationalInstruments.Restricted.DataComms.VI.SourceModel
{
    /// <summary>
    /// Diagram node with only ref in, error in, ref out and error out terminals, producing a read
    /// stream reference. ElementName is shared by the loading factory attribute and XmlElementName,
    /// so renaming it stops files saved under the old name from matching this factory.
    /// </summary>
    internal class StreamCreateReaderEndpoint : StreamBase
    {
        /// <summary>
        /// The name of this element.
        /// </summary>
        private const string ElementName = "StreamCreateReaderEndpoint";

        /// <summary>
        /// This element's owner component collection.
        /// </summary>
        private OwnerComponentCollection _components;

        /// <summary>
        /// Create a <see cref="StreamCreateReaderEndpoint"/>.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static StreamCreateReaderEndpoint Create(IElementCreateInfo elementCreateInfo)
        {
            // Init adds terminals to the collection made in the constructor, so it must follow
            // construction.
            StreamCreateReaderEndpoint result = new StreamCreateReaderEndpoint();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // A terminal missing from this list is not reported by Components.
            _components.Add(_refInTerminal);

            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_errorOutTerminal);

            // The node depends on the configuration and stream configuration type definitions,
            // like the linked variants.
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.ConfigurationQualifiedName));
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.StreamConfigurationQualifiedName));
        }

        /// <summary>
        /// Field initializers run before the constructor body, so SetIconViewGeometry can set
        /// hotspots on these terminals.
        /// </summary>
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(
           Direction.Input,
           StreamBaseNode.StreamConfigurationReferenceDataType,
           StreamBaseNode.ReferenceInTermName);

        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(
            Direction.Input,
           PFTypes.Error,
            DataCommsBaseNode.ErrorInTermName);

        /// <summary>
        /// This type is the only difference from the writer endpoint.
        /// </summary>
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(
            Direction.Output,
            StreamBaseNode.ReadStreamReferenceDataType,
            StreamBaseNode.ReferenceOutTermName);

        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(
            Direction.Output,
            PFTypes.Error,
            DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamCreateReaderEndpoint"/> class.
        /// </summary>
        private StreamCreateReaderEndpoint()
        {
            // With no GetDefaultValueForTerminal override, every terminal default comes from the
            // base class.
            SetIconViewGeometry();
            _components = new OwnerComponentCollection(this);
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets the Reference Out <see cref="NodeTerminal"/>.
        /// </summary>
        public NodeTerminal RefOutTerminal => _refOutTerminal;

        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _components;

        /// <summary>
        /// Ensures that the element is set up correctly for the given template.
        /// </summary>
        /// <param name="hints">Hints about what is being done to the element to provide context
        /// into what adjustments are being made.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // When TemplateChange and TerminalAdd are both set, only the template branch runs.
            if (hints.HasFlag(EnsureViewHints.Template))
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasFlag(EnsureViewHints.CreatingTerminal))
            {
                // Only the outputs are rearranged, whatever the current template is.
                ArrangeListViewOutputs();
            }
        }

        /// <inheritdoc/>
        protected override void SetIconViewGeometry()
        {
            // The 40 by 40 box is smaller than the linked nodes' height of 50, because the lowest
            // terminal row here is 3 rather than 4.
            Bounds = new SMRect(
                Left,
                Top,
                40,
                40);

            // The ref terminals share row 0 and the error terminals share row 3, so each pair
            // lines up across the icon.
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            // The x offset 40 equals the icon width and must change with it.
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 0);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 3);
        }

        /// <summary>
        /// Builds a <see cref="Node"/> from this element.
        /// </summary>
        /// <param name="terminalInfo">The <see cref="Element"/> this <see cref="Node"/> is built from. It contains references to the terminals implicated in the node.</param>
        /// <param name="helper">A <see cref="IPluginNodeDfirBuilderHelper"/> that is used to get information from the source model to help build the <see cref="Node"/>.</param>
        /// <returns>The newly created <see cref="Node"/>.</returns>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper) =>
            new StreamCreateReaderEndpointNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));

        /// <summary>
        /// Persists the fixed node terminals of this node in expanded XML attributes.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
                 ExposeFixedNodeTerminalsProperty<StreamCreateReaderEndpoint>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
