using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.DataComms.VI.SourceModel
{
    /// <summary>
    /// StreamDestroyEndpoint element
    /// </summary>
    internal class StreamDestroyEndpoint : StreamBase
    {
        /// <summary>
        /// The name of the XML element used to represent an StreamDestroyEndpoint
        /// </summary>
        private const String ElementName = "StreamDestroyEndpoint";

        /// <summary>
        /// The XML namespace of the element
        /// </summary>
        private const String ElementNamespace = "http://www.ni.com/LabVIEW.DataComms";

        /// <summary>
        /// collection describing all of the components contained in StreamDestroyEndpoint
        /// </summary>
        OwnerComponentCollection _components;

        /// <summary>
        /// factory method for creating an StreamDestroyEndpoint in the SourceModel
        /// </summary>
        /// <param name="elementCreateInfo">create info (file and parent)</param>
        /// <returns>new StreamDestroyEndpoint</returns>
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        public static StreamDestroyEndpoint Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so this factory is the only way to create the element.
            // The XML parser finds it through the attribute above. Init must follow construction
            // so the terminals join the component collection.
            var element = new StreamDestroyEndpoint();
            element.Init(elementCreateInfo);

            return element;
        }

        /// <summary>
        /// Initializes the node
        /// </summary>
        /// <param name="info">creation information</param>
        protected override void Init(IElementCreateInfo info)
        {
            // The base initialization runs before the terminals are added. Create calls this once
            // per new instance, so each terminal is added exactly once.
            base.Init(info);

            // There are only three terminals and no reference output, so the reference wired in
            // here is not passed on downstream.
            _components.Add(_refInTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_errorOutTerminal);
        }

        /// <summary>
        /// StreamDestroyEndpoint terminals
        /// </summary>
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(Direction.Input, StreamBaseNode.StreamReferenceDataType, StreamBaseNode.ReferenceInTermName);
        /// <summary>
        /// Field initializers run before the constructor body, so these terminals already exist
        /// when the constructor sets their hotspots.
        /// </summary>
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// Creates an instance of StreamDestroyEndpoint
        /// </summary>
        private StreamDestroyEndpoint()
        {
            // Geometry is set before the collection exists. This works because SetIconViewGeometry
            // touches only Bounds and the terminal fields, never _components.
            SetIconViewGeometry();
            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Gets the name of the XML element used to represent this node
        /// </summary>
        public override XName XmlElementName
        {
            // This must match the name and namespace in the factory attribute, or a saved element
            // would not load back as this class.
            get { return XName.Get(ElementName, ElementNamespace); }
        }

        /// <summary>
        /// The terminal to which the stream reference input wire is attached.
        /// </summary>
        public NodeTerminal RefInTerminal
        {
            get { return _refInTerminal; }
        }

        /// <summary>
        /// Gets the enumeration of Element objects that describe all of the components
        /// contained within the element.
        /// How this is persisted depends on the persistence mechanism. This in turn is
        /// selected by the persistence factory used to create it.
        /// To change the mechanism, simply return a different collection implementing
        /// that mechanism.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _components; }
        }

        /// <summary>
        /// Implementation of the ensure view functionality
        /// </summary>
        /// <param name="hints">ensure view hints</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // ChangeTemplate takes precedence. When both hints are set, only the template branch
            // runs and the outputs are not arranged on their own.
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
            else if (hints.HasFlag(EnsureViewHints.AnonymousTerminals))
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the optimal icon view geometry.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            // Set bounds first.
            Bounds = new SMRect
                (
                Left,
                Top,
                40f,
                40f
                );

            // Inputs use left slots 0 and 3, leaving 1 and 2 empty. The error pair shares slot 3
            // on both sides, so error wires run straight across.
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 0);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 3);
            // The 40f offset equals the 40f width set in Bounds above, so the outputs sit on the
            // right edge. Change both together.
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.BD, 40f, 3);
        }

        /// <summary>
        /// Builds a node in DFIR
        /// </summary>
        /// <param name="terminalInfo">The terminal info to build the dfir node for</param>
        /// <param name="helper">a helper to use when converting a SourceModel Node to Dfir</param>
        /// <returns>a DFIR node</returns>
        public override NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new StreamDestroyEndpointNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
        }

        /// <summary>
        /// Exposes the NodeTerminals so we can use them in playback.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<StreamDestroyEndpoint>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
