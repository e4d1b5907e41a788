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
    /// StreamPublish element
    /// </summary>
    internal class StreamPublish : StreamBase
    {
        /// <summary>
        /// The name of the XML element used to represent an StreamPublish
        /// </summary>
        private const String ElementName = "StreamPublish";

        /// <summary>
        /// The XML namespace of the element
        /// </summary>
        private const String ElementNamespace = "http://www.ni.com/LabVIEW.DataComms";

        /// <summary>
        /// collection describing all of the components contained in StreamPublish
        /// </summary>
        OwnerComponentCollection _components;

        /// <summary>
        /// factory method for creating an StreamPublish in the SourceModel
        /// </summary>
        /// <param name="elementCreateInfo">create info (file and parent)</param>
        /// <returns>new StreamPublish</returns>
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        public static StreamPublish Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so this factory is the only way to create the element.
            // Init must follow so the terminals join the component collection.
            var element = new StreamPublish();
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

            // Inputs are added before outputs. There is no timeout input and no timed out output,
            // unlike StreamLink and StreamFlush.
            _components.Add(_refInTerminal);
            _components.Add(_nameTerminal);
            _components.Add(_scopeTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_errorOutTerminal);
        }

        /// <summary>
        /// StreamPublish terminals
        /// </summary>
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(Direction.Input, StreamBaseNode.StreamReferenceDataType, StreamBaseNode.ReferenceInTermName);
        /// <summary>
        /// These names are capitalised, unlike the lower-case url and scope names on StreamLink.
        /// </summary>
        private readonly NodeTerminal _nameTerminal = new NodeTerminal(Direction.Input, PFTypes.String, "Name");
        /// <summary>
        /// There is no GetDefaultValueForTerminal override, so Scope gets only the base default,
        /// not the 2 that StreamLink offers.
        /// </summary>
        private readonly NodeTerminal _scopeTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt16, "Scope");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, StreamBaseNode.StreamReferenceDataType, StreamBaseNode.ReferenceOutTermName);
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// Creates an instance of StreamPublish
        /// </summary>
        private StreamPublish()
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

            // Inputs fill left slots 0 to 3 in order. Outputs use only 0 and 3, so ref out faces
            // ref in and error out faces error in.
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 0);
            _nameTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 1);
            _scopeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 2);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 3);
            // The 40f offset equals the 40f width set in Bounds above. Change both together.
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.BD, 40f, 0);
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
            return new StreamPublishNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
        }

        /// <summary>
        /// Exposes the NodeTerminals so we can use them in playback.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<StreamPublish>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
