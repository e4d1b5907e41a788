using NationalInstruments.Compiler;
using NationalInstruments.Core;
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
    /// StreamLink element
    /// </summary>
    internal class StreamLink : StreamBase
    {
        /// <summary>
        /// The name of the XML element used to represent an StreamLink
        /// </summary>
        private const String ElementName = "StreamLink";

        /// <summary>
        /// The XML namespace of the element
        /// </summary>
        private const String ElementNamespace = "http://www.ni.com/LabVIEW.DataComms";

        /// <summary>
        /// collection describing all of the components contained in StreamLink
        /// </summary>
        OwnerComponentCollection _components;

        /// <summary>
        /// factory method for creating an StreamLink in the SourceModel
        /// </summary>
        /// <param name="elementCreateInfo">create info (file and parent)</param>
        /// <returns>new StreamLink</returns>
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        public static StreamLink Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so this factory is the only way to create the element.
            // Init must follow so the terminals join the component collection.
            var element = new StreamLink();
            element.Init(elementCreateInfo);

            return element;
        }

        /// <summary>
        /// Initializes the node
        /// </summary>
        /// <param name="info">creation information</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Inputs are added before outputs. Timeout is listed fourth here even though its icon
            // hotspot is on the top edge.
            _components.Add(_refInTerminal);
            _components.Add(_refUrlTerminal);
            _components.Add(_scopeTerminal);
            _components.Add(_timeoutTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_timedOutTerminal);
            _components.Add(_errorOutTerminal);
        }

        /// <summary>
        /// StreamLink terminals
        /// </summary>
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(Direction.Input, StreamBaseNode.StreamReferenceDataType, StreamBaseNode.ReferenceInTermName);
        /// <summary>
        /// The url and scope terminals have fixed literal names rather than shared constants.
        /// </summary>
        private readonly NodeTerminal _refUrlTerminal = new NodeTerminal(Direction.Input, PFTypes.String, "url");
        private readonly NodeTerminal _scopeTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt16, "scope");
        private readonly NodeTerminal _timeoutTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "timeout");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, StreamBaseNode.StreamReferenceDataType, StreamBaseNode.ReferenceOutTermName);
        private readonly NodeTerminal _timedOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Boolean, "timed out");
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// Creates an instance of StreamLink
        /// </summary>
        private StreamLink()
        {
            // Field initializers have already created the terminals, so their hotspots can be set
            // before _components exists.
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
        /// Retrieves the ref out terminal.
        /// </summary>
        public NodeTerminal RefOutTerminal
        {
            get { return _refOutTerminal; }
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
        /// Gets the default value for a terminal to be used in the Attach Terminal dialog box in the block diagram editor
        /// </summary>
        /// <param name="terminal">The terminal</param>
        /// <returns>null if no default value is specified, else the default value</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Only timeout and scope get their own defaults here. Every other terminal, including
            // url, falls through to the base class.
            if (terminal == _timeoutTerminal)
            {
                // This timeout default differs from the -1 that StreamFlush offers for its timeout
                // terminal.
                return 10000;
            }

            if (terminal == _scopeTerminal)
            {
                // Returned as a UInt16, the scope terminal's type.
                return (ushort)2;
            }

            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Implementation of the ensure view functionality
        /// </summary>
        /// <param name="hints">ensure view hints</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // ChangeTemplate takes precedence. When both hints are set, only the template branch
            // runs and ArrangeListViewOutputs is skipped.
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

            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 0);
            // Timeout sits at top slot 0, not on the left. That leaves left slots 0 to 3 for ref
            // in, url, scope and error in.
            _timeoutTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.BD, 0);
            _refUrlTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 1);
            _scopeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 2);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 3);
            // Outputs use right slots 0, 2 and 3, leaving 1 empty. The 40f offset equals the 40f
            // width in Bounds, so change both together.
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.BD, 40f, 0);
            _timedOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.BD, 40f, 2);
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
            return new StreamLinkNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
        }

        /// <summary>
        /// Exposes the NodeTerminals so we can use them in playback.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<StreamLink>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
