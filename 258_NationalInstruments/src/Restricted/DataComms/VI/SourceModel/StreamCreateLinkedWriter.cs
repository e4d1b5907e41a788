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
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using System;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;


namespace NationalInstruments.Restricted.DataComms.VI.SourceModel
{
    /// <summary>
    /// Diagram node that takes a stream configuration reference plus name, url, scope and timeout
    /// inputs, and outputs a write stream reference. ElementName serves both the loading factory
    /// attribute and XmlElementName, so renaming it stops files saved under the old name from
    /// matching this factory.
    /// </summary>
    internal class StreamCreateLinkedWriter : StreamBase
    {
         /// <summary>
        /// The heigth of the node.
        /// </summary>
        public const float NodeHeight = 50;

        /// <summary>
        /// The name of this element.
        /// </summary>
        private const string ElementName = "StreamCreateLinkedWriter";

        /// <summary>
        /// This element's owner component collection.
        /// </summary>
        private OwnerComponentCollection _components;

        /// <summary>
        /// Create a <see cref="StreamCreateLinkedWriter"/>.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static StreamCreateLinkedWriter Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction comes first, since Init adds the terminals to the collection that the
            // constructor creates.
            StreamCreateLinkedWriter result = new StreamCreateLinkedWriter();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            // The base setup completes before the terminals are registered.
            base.Init(info);

            // Every terminal has to be added here to be reported by Components. The order matches
            // the linked reader.
            _components.Add(_refInTerminal);

            _components.Add(_nameTerminal);
            _components.Add(_scopeTerminal);
            _components.Add(_timeoutTerminal);
            _components.Add(_uriTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_errorOutTerminal);

            // These dependencies record the configuration and stream configuration type
            // definitions that the ref in terminal relies on.
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.ConfigurationQualifiedName));
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.StreamConfigurationQualifiedName));
        }

        /// <summary>
        /// Field initializers run before the constructor body, whatever their position in the file,
        /// so the hotspots can be assigned from the constructor.
        /// </summary>
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(
           Direction.Input,
           StreamBaseNode.StreamConfigurationReferenceDataType,
           StreamBaseNode.ReferenceInTermName);

        private readonly NodeTerminal _nameTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.String,
            "name");

        private readonly NodeTerminal _scopeTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.UInt16,
            "scope");

        private readonly NodeTerminal _timeoutTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Int32,
            "timeout");

        private readonly NodeTerminal _uriTerminal = new NodeTerminal(
          Direction.Input,
          PFTypes.String,
          "url");

        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Error,
            DataCommsBaseNode.ErrorInTermName);

        /// <summary>
        /// The only type difference from the linked reader: the output is a write stream reference.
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
        /// Initializes a new instance of the <see cref="StreamCreateLinkedWriter"/> class.
        /// </summary>
        private StreamCreateLinkedWriter()
        {
            // The icon layout is applied before any template is set. EnsureView repeats it when
            // the template returns to Icon.
            SetIconViewGeometry();
            _components = new OwnerComponentCollection(this);
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets the Ref In <see cref="NodeTerminal"/>.
        /// </summary>
        public NodeTerminal RefInTerminal => _refInTerminal;

        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _components;

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // 10000 is returned as a boxed int, which matches the Int32 timeout terminal.
            if (terminal == _timeoutTerminal)
            {
                return 10000;
            }
            else if (terminal == _scopeTerminal)
            {
                return (ushort)2;
            }
            // All other terminals use the base default.
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Ensures that the element is set up correctly for the given template.
        /// </summary>
        /// <param name="hints">Hints about what is being done to the element to provide context
        /// into what adjustments are being made.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // If TemplateChange and TerminalAdd arrive together, only the template branch runs.
            if (hints.HasFlag(EnsureViewHints.Template))
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    // Any template other than Icon gets the full list layout.
                    ArrangeListView();
                }
            }
            else if (hints.HasFlag(EnsureViewHints.CreatingTerminal))
            {
                // Only the outputs are rearranged, and this happens even when the template is
                // Icon.
                ArrangeListViewOutputs();
            }
        }

        /// <inheritdoc/>
        protected override void SetIconViewGeometry()
        {
            // The width of 40 must stay equal to the x offset of 40 used for the output hotspots
            // below.
            Bounds = new SMRect(
                Left,
                Top,
                40,
                NodeHeight);

            // Timeout sits alone on the top edge. The remaining inputs occupy left rows 0 through
            // 4.
            _timeoutTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 0);
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            _nameTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            _uriTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
            _scopeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 4);
            // Output rows 0 and 4 mirror the ref in and error in rows, so the matching pairs face
            // each other.
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 0);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 4);
        }

        /// <summary>
        /// Builds a <see cref="Node"/> from this element.
        /// </summary>
        /// <param name="terminalInfo">The <see cref="Element"/> this <see cref="Node"/> is built from. It contains references to the terminals implicated in the node.</param>
        /// <param name="helper">A <see cref="IPluginNodeDfirBuilderHelper"/> that is used to get information from the source model to help build the <see cref="Node"/>.</param>
        /// <returns>The newly created <see cref="Node"/>.</returns>
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper) =>
            new StreamCreateLinkedWriterNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));

        /// <summary>
        /// Persists the fixed node terminals of this node in expanded XML attributes.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
                 ExposeFixedNodeTerminalsProperty<StreamCreateLinkedWriter>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
