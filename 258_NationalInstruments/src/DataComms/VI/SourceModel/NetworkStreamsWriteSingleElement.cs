using Direction = NationalInstruments.SourceModel.Direction;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

// ReSharper disable once CheckNamespace
namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// Writes a single element on the network stream.
    /// </summary>
    public class NetworkStreamsWriteSingleElement : NetworkStreamsBase
    {
        /// <summary>
        /// Element name
        /// </summary>
        public const string ElementName = "NWStreamsWriteSingleElement";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // Uses the same ElementName and namespace as the parser attribute on Create, so saved
            // elements are read back by this factory.
            get { return XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName); }
        } 

        /// <summary>
        /// Symbol for the node terminal property on any <see cref="NetworkStreamsBase"/>.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<NetworkStreamsWriteSingleElement>(
            PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Parses this starting at XElement.
        /// </summary>
        /// <param name="elementCreateInfo">Element create info.</param>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static NetworkStreamsWriteSingleElement Create(IElementCreateInfo elementCreateInfo)
        {
            // Init is not overridden here. The terminals are field initializers, and no component
            // list has to be filled.
            var element = new NetworkStreamsWriteSingleElement();
            element.Init(elementCreateInfo);
            return element;
        }

        private readonly NodeTerminal _errOut = new NodeTerminal(
            Direction.Output,
            PFTypes.Error,
            NetworkStreamsBaseNode.ErrorOutTerminalName);

        private readonly NodeTerminal _timedOut = new NodeTerminal(
            Direction.Output,
            PFTypes.Boolean,
            NetworkStreamsBaseNode.TimedOutTerminalName);

        private readonly NodeTerminal _refOut = new NodeTerminal(
            Direction.Output,
            NetworkStreamsBaseNode.WriteNetworkStreamsReferenceType,
            NetworkStreamsBaseNode.ReferenceOutTerminalName);

        private readonly NodeTerminal _errIn = new NodeTerminal(
            Direction.Input,
            PFTypes.Error,
            NetworkStreamsBaseNode.ErrorInTerminalName);

        private readonly NodeTerminal _timeout = new NodeTerminal(
            Direction.Input,
            PFTypes.Int32,
            NetworkStreamsBaseNode.TimeoutTerminalName);

        /// <summary>
        /// The input takes a single double, matching the read-single node. The multiple-element
        /// writer takes a 1D array instead.
        /// </summary>
        private readonly NodeTerminal _dataType = new NodeTerminal(
            Direction.Input,
            PFTypes.Double,
            NetworkStreamsBaseNode.DataTypeTerminalName);

        /// <summary>
        /// The reference type is the write type, as on the reference output, so a read reference is
        /// a different type here.
        /// </summary>
        private readonly NodeTerminal _refIn = new NodeTerminal(
            Direction.Input,
            NetworkStreamsBaseNode.WriteNetworkStreamsReferenceType,
            NetworkStreamsBaseNode.ReferenceInTerminalName);

        /// <summary>
        /// Contructor for NetworkStreamsWrite V3+
        /// </summary>
        protected NetworkStreamsWriteSingleElement() {}

        /// <summary>
        /// Set the value of the Origin, Size, Foreground and Background properties of this element in IconView.
        /// This method is called after the object is loaded or placed, or if any of the properties in IconViewProperties change.
        /// If the element has terminals then the method should also set the Hotspot in every terminal.
        /// It is not necessary to Measure and Invalidate here; the caller will do that as appropriate.
        /// If this method would have no effect it should be a no-op.
        /// IconViewSymbol is a predefined symbol whose default value is a reasonable geometry for most VI elements;
        /// it is the base symbol of IconViewProperties.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);

            // The 40 passed to output hotspots matches the width in Bounds, so change both
            // together. Output slot 1 stays empty because there is no data output, and the
            // remaining slots line up with the other two nodes.
            _errOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small,
                40,
                3);
            _timedOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small,
                40,
                2);
            _refOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small,
                40,
                0);
            _errIn.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small,
                3);
            _timeout.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small,
                2);
            _dataType.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small,
                1);
            _refIn.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small,
                0);
        }

        /// <summary>
        /// Type reference inputs
        /// </summary>
        public NodeTerminal RefInTerminal
        {
            get { return _refIn; }
        }

        /// <summary>
        /// The output terminal for reference in input
        /// </summary>
        public NodeTerminal RefOutTerminal
        {
            get { return _refOut; }
        }

        /// <summary>
        /// Terminal that represents the LabVIEW error-in terminal
        /// </summary>
        public NodeTerminal ErrInTerminal
        {
            get { return _errIn; }
        }

        /// <summary>
        /// Terminal that represents the labview error-out terminal
        /// </summary>
        public NodeTerminal ErrOutTerminal
        {
            get { return _errOut; }
        }

        /// <summary>
        /// Terminal for data type
        /// </summary>
        public NodeTerminal DataTypeTerminal
        {
            get { return _dataType; }
        }

        /// <summary>
        /// Terminal representing the maximum length of time(ms) to write a single element to the network stream
        /// </summary>
        public NodeTerminal TimeoutTerminal
        {
            get { return _timeout; }
        }

        /// <summary>
        /// Terminal representing whether this Node timed out or not
        /// </summary>
        public NodeTerminal TimedOutTerminal
        {
            get { return _timedOut; }
        }

        /// <summary>
        /// Gets the Components contained by this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The list is rebuilt in a fixed order on each enumeration. The data type terminal
                // is always included and cannot be removed, unlike on the read node.
                yield return _refIn;
                yield return _refOut;
                yield return _errIn;
                yield return _errOut;
                yield return _dataType;
                yield return _timeout;
                yield return _timedOut;
            }
        }
        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Only the timeout input has a default of its own here. Every other terminal uses the
            // base class default.
            if (terminal == _timeout)
            {
                return -1; //dont timeout previously constructed ref
            }
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <inheritdoc />
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The node is made without a parent. Both data types are looked up from Dependencies
            // every time this runs. Nothing reflects back from the compiled node, so the terminal
            // set stays fixed.
            return new NetworkStreamsWriteSingleElementNode(
                                null,
                                terminalInfo,
                                Dependencies.FindNetworkStreamsElementAllocationModeDataType(),
                                Dependencies.FindNetworkStreamsFlushAndWaitDataType(),
                                CreateDependencies(helper.BuildSpec));
        }
    }
}
