using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;
using Direction = NationalInstruments.SourceModel.Direction;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;


namespace NationalInstruments.Restricted.DataComms.VI.SourceModel
{
    /// <summary>
    /// Diagram node with only ref in, error in, ref out and error out terminals, producing a write
    /// stream reference. ElementName is shared by the loading factory attribute and XmlElementName,
    /// so renaming it stops files saved under the old name from matching this factory.
    /// </summary>
    internal class StreamCreateWriterEndpoint : StreamBase
    {
        /// <summary>
        /// The name of this element.
        /// </summary>
        private const string ElementName = "StreamCreateWriterEndpoint";

        /// <summary>
        /// This element's owner component collection.
        /// </summary>
        private OwnerComponentCollection _components;

        /// <summary>
        /// Create a <see cref="StreamCreateWriterEndpoint"/>.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static StreamCreateWriterEndpoint Create(IElementCreateInfo elementCreateInfo)
        {
            // Init must come after construction, because the component collection it fills is
            // created in the constructor.
            StreamCreateWriterEndpoint result = new StreamCreateWriterEndpoint();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Components reports only the terminals added here.
            _components.Add(_refInTerminal);

            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_errorOutTerminal);

            // These record dependencies on the configuration and stream configuration type
            // definitions, as the other stream nodes do.
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.ConfigurationQualifiedName));
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.StreamConfigurationQualifiedName));
        }

        /// <summary>
        /// Field initializers run before any constructor body, so the constructor can already
        /// assign hotspots to these terminals.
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
        /// This type is the only difference from the reader endpoint.
        /// </summary>
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(
            Direction.Output,
            StreamBaseNode.WriteStreamReferenceDataType,
            StreamBaseNode.ReferenceOutTermName);

        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(
            Direction.Output,
            PFTypes.Error,
           DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamCreateWriterEndpoint"/> class.
        /// </summary>
        private StreamCreateWriterEndpoint()
        {
            // No GetDefaultValueForTerminal override exists here, so all terminal defaults come
            // from the base class.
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
            // A template change wins over TerminalAdd when both flags are set.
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
                // Only the outputs are rearranged, even under the Icon template.
                ArrangeListViewOutputs();
            }
        }

        /// <inheritdoc/>
        protected override void SetIconViewGeometry()
        {
            // The 40 by 40 box fits terminal rows 0 through 3, one row fewer than the linked
            // nodes, which are 50 tall.
            Bounds = new SMRect(
                Left,
                Top,
                40,
                40);

            // The ref pair is on row 0 and the error pair on row 3, so each input faces its
            // output.
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            // The x offset 40 equals the icon width and must follow any width change.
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
            new StreamCreateWriterEndpointNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));

        /// <summary>
        /// Persists the fixed node terminals of this node in expanded XML attributes.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
                 ExposeFixedNodeTerminalsProperty<StreamCreateWriterEndpoint>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
