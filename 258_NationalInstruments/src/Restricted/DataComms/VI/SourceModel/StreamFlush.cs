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
    /// StreamFlush element
    /// </summary>
    internal class StreamFlush : StreamBase
    {
        /// <summary>
        /// The name of the XML element used to represent an StreamFlush
        /// </summary>
        private const String ElementName = "StreamFlush";

        /// <summary>
        /// The XML namespace of the element
        /// </summary>
        private const String ElementNamespace = "http://www.ni.com/LabVIEW.DataComms";

        /// <summary>
        /// collection describing all of the components contained in StreamFlush
        /// </summary>
        OwnerComponentCollection _components;

        /// <summary>
        /// factory method for creating an StreamFlush in the SourceModel
        /// </summary>
        /// <param name="elementCreateInfo">create info (file and parent)</param>
        /// <returns>new StreamFlush</returns>
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        public static StreamFlush Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so this factory is the only way to create the element.
            // Init must follow so the terminals join the component collection.
            var element = new StreamFlush();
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

            // Inputs are added before outputs, and each group follows the slot order used in
            // SetIconViewGeometry.
            _components.Add(_refInTerminal);
            _components.Add(_waitConditionTerminal);
            _components.Add(_timeoutTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_timedOutTerminal);
            _components.Add(_errorOutTerminal);
        }

        /// <summary>
        /// StreamFlush terminals
        /// </summary>
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(Direction.Input, StreamBaseNode.WriteStreamReferenceDataType, StreamBaseNode.ReferenceInTermName);
        private readonly NodeTerminal _waitConditionTerminal = new NodeTerminal(Direction.Input, DataTypesUtilities.WaitConditionDataType, "wait condition");
        private readonly NodeTerminal _timeoutTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "timeout");
        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);
        /// <summary>
        /// Both reference terminals use the write-stream reference type, unlike the other stream
        /// elements here. Only a write-stream reference can be wired in, and the same type is
        /// passed out.
        /// </summary>
        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, StreamBaseNode.WriteStreamReferenceDataType, StreamBaseNode.ReferenceOutTermName);
        private readonly NodeTerminal _timedOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Boolean, "timed out");
        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// Creates an instance of StreamFlush
        /// </summary>
        private StreamFlush()
        {
            // Field initializers have already created the terminals, so their hotspots can be set
            // here, before _components exists.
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
            // Only the timeout terminal has its own default. Every other terminal, including wait
            // condition, falls through to the base class.
            if (terminal == _timeoutTerminal)
            {
                // This is an Int32 value, matching the timeout terminal's Int32 type.
                return -1;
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

            // Inputs fill left slots 0 to 3 in order. Outputs use 0, 2 and 3 and leave slot 1
            // empty, so ref out lines up with ref in, timed out with timeout, and error out with
            // error in.
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 0);
            _waitConditionTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 1);
            _timeoutTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 2);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 3);
            // The 40f offset equals the 40f width set in Bounds above. Change both together.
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
            return new StreamFlushNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
        }

        /// <summary>
        /// Exposes the NodeTerminals so we can use them in playback.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<StreamFlush>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
