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
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;


namespace NationalInstruments.Restricted.DataComms.VI.SourceModel
{
    /// <summary>
    /// Diagram node that takes a stream configuration reference plus name, url, scope and timeout
    /// inputs, and outputs a read stream reference. ElementName is used both by the factory
    /// attribute that loads the node and by XmlElementName when it is saved, so renaming it stops
    /// files saved under the old name from matching this factory.
    /// </summary>
    internal class StreamCreateLinkedReader : StreamBase
    {
         /// <summary>
        /// The heigth of the node.
        /// </summary>
        public const float NodeHeight = 50;

        /// <summary>
        /// The name of this element.
        /// </summary>
        private const string ElementName = "StreamCreateLinkedReader";

        /// <summary>
        /// This element's owner component collection.
        /// </summary>
        private OwnerComponentCollection _components;

        /// <summary>
        /// Create a <see cref="StreamCreateLinkedReader"/>.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static StreamCreateLinkedReader Create(IElementCreateInfo elementCreateInfo)
        {
            // The private constructor lays out the icon and creates the component collection. Init
            // must run after it, because Init adds the terminals to that collection.
            StreamCreateLinkedReader result = new StreamCreateLinkedReader();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            // The base setup runs before any terminal is registered as a component.
            base.Init(info);

            // A terminal that is not added here is not reported by Components. The writer variant
            // adds the same terminals in the same order.
            _components.Add(_refInTerminal);

            _components.Add(_nameTerminal);
            _components.Add(_scopeTerminal);
            _components.Add(_timeoutTerminal);
            _components.Add(_uriTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_errorOutTerminal);

            // The node depends on both the configuration and the stream configuration type
            // definitions. The ref in terminal carries a stream configuration reference.
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.ConfigurationQualifiedName));
            QualifiedDependencies.Add(new TypeDefinitionDependency(this, DataCommsRefnumInformation.StreamConfigurationQualifiedName));
        }

        /// <summary>
        /// Field initializers run before any constructor body, wherever they appear in the file.
        /// That is why SetIconViewGeometry, called from the constructor, can already set these
        /// hotspots.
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
        /// This is the only terminal whose type differs from the linked writer: the output is a
        /// read stream reference.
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
        /// Initializes a new instance of the <see cref="StreamCreateLinkedReader"/> class.
        /// </summary>
        private StreamCreateLinkedReader()
        {
            // Bounds and hotspots are set before any template is known. EnsureView sets them again
            // when the template changes back to Icon.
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
            // The timeout default 10000 is a boxed int, which matches the Int32 terminal type.
            if (terminal == _timeoutTerminal)
            {
                return 10000;
            }
            else if(terminal==_scopeTerminal)
            {
                return (ushort)2;
            }
            // Terminals other than timeout and scope fall back to the base default.
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Ensures that the element is set up correctly for the given template.
        /// </summary>
        /// <param name="hints">Hints about what is being done to the element to provide context
        /// into what adjustments are being made.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change takes precedence. When TemplateChange and TerminalAdd are both
            // set, only the template branch runs.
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
                // This runs whatever the current template is, including Icon.
                ArrangeListViewOutputs();
            }
        }

        /// <inheritdoc/>
        protected override void SetIconViewGeometry()
        {
            // Width 40 matches the x offset of 40 passed to the output hotspots below. Keep the
            // two in step if the width changes.
            Bounds = new SMRect(
                Left,
                Top,
                40,
                NodeHeight);

            // Timeout is the only terminal on the top edge. The other inputs take left rows 0
            // through 4.
            _timeoutTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 0);
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            _nameTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            _uriTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
            _scopeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 4);
            // Ref out shares row 0 with ref in, and error out shares row 4 with error in, so each
            // pair lines up across the icon.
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
            new StreamCreateLinkedReaderNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));

        /// <summary>
        /// Persists the fixed node terminals of this node in expanded XML attributes.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
                 ExposeFixedNodeTerminalsProperty<StreamCreateLinkedReader>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
