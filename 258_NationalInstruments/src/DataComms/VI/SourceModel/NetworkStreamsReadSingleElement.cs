using Direction = NationalInstruments.SourceModel.Direction;
using System;
using System.Linq;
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
using NationalInstruments.MocCommon.SourceModel;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
// ReSharper disable once CheckNamespace
namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// Reads single element from network stream.
    /// </summary>
    public class NetworkStreamsReadSingleElement : NetworkStreamsBase, IDfirSourceModelReflector
    {
        /// <summary>
        /// Element name
        /// </summary>
        public const string ElementName = "NWStreamsReadSingleElement";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // Uses the same ElementName and namespace as the parser attribute on Create, so the
            // element name written out is the one that parser is registered under.
            get { return XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Symbol for the node terminal property on any <see cref="NetworkStreamsBase"/>.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<NetworkStreamsReadSingleElement>(
            PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Parses this starting at XElement.
        /// </summary>
        /// <param name="elementCreateInfo">Element create info.</param>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static NetworkStreamsReadSingleElement Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor only creates an empty component collection. The terminals are added
            // in Init, so the element is not complete until Init has run.
            var element = new NetworkStreamsReadSingleElement();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Called after Element construction to set up element state
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // These adds fix each terminal's index: the references at 0 and 1, the errors at 2 and
            // 3, and the data type at 4. Two places depend on this. ReflectDfirToSourceModel
            // reinserts the data type at index 4, and HasDataTypeTerminal expects exactly eight
            // entries. Change the order or count only together with them.
            _components.Add(_refIn);
            _components.Add(_refOut);
            _components.Add(_errIn);
            _components.Add(_errOut);
            _components.Add(_dataType);
            _components.Add(_timeout);
            _components.Add(_timedOut);
            _components.Add(_data);
        }

        private readonly NodeTerminal _errOut = new NodeTerminal(
            Direction.Output,
            PFTypes.Error,
            NetworkStreamsBaseNode.ErrorOutTerminalName);

        private readonly NodeTerminal _timedOut = new NodeTerminal(
            Direction.Output,
            PFTypes.Boolean,
            NetworkStreamsBaseNode.TimedOutTerminalName);

        private readonly NodeTerminal _data = new NodeTerminal(
           Direction.Output,
           PFTypes.Void,
           NetworkStreamsBaseNode.DataOutTerminalName);

        private readonly NodeTerminal _refOut = new NodeTerminal(
            Direction.Output,
            NetworkStreamsBaseNode.ReadNetworkStreamsReferenceType,
            NetworkStreamsBaseNode.ReferenceOutTerminalName);

        private readonly NodeTerminal _errIn = new NodeTerminal(
            Direction.Input,
            PFTypes.Error,
            NetworkStreamsBaseNode.ErrorInTerminalName);

        private readonly NodeTerminal _timeout = new NodeTerminal(
            Direction.Input,
            PFTypes.Int32,
            NetworkStreamsBaseNode.TimeoutTerminalName);

        private readonly NodeTerminal _dataType = new NodeTerminal(
            Direction.Input,
            PFTypes.Double,
            NetworkStreamsBaseNode.DataTypeTerminalName);

        private readonly NodeTerminal _refIn = new NodeTerminal(
            Direction.Input,
            NetworkStreamsBaseNode.ReadNetworkStreamsReferenceType,
            NetworkStreamsBaseNode.ReferenceInTerminalName);

        /// <summary>
        /// Holds the terminals in Init order. Unlike the write nodes, this list is not fixed,
        /// because the data type terminal can be removed and inserted again.
        /// </summary>
        private readonly OwnerComponentCollection _components;

        /// <summary>
        /// Constructor for Single Element Reader
        /// </summary>
        protected NetworkStreamsReadSingleElement()
        {
            // This is built in the constructor rather than in a field initializer because it needs
            // this as its owner.
            _components = new OwnerComponentCollection(this);
        }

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
            // The node is a 40 by 40 box. The 40 passed to each output hotspot matches that width,
            // so change both together. The last argument is the slot: 0 for the reference pair, 1
            // for data, 2 for timeout and 3 for error. Each input therefore sits level with its
            // matching output.
            Bounds = new SMRect(Left, Top, 40, 40);

            _errOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small,
                40,
                3);
            _timedOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small,
                40,
                2);
            _data.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small,
                40,
                1);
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
        /// True only when all eight terminals from Init are present. Seven means the data type
        /// terminal was removed. Any other count, for example after a terminal is added, also reads
        /// as false.
        /// </summary>
        private bool HasDataTypeTerminal()
        {
            return Components.Count() == 8;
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
        /// Terminal representing the maximum length of time(ms) to read a single element from the network stream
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
        /// Data read from the network stream
        /// </summary>
        public NodeTerminal DataOutTerminal
        {
            get { return _data; }
        }

        /// <summary>
        /// Gets the Components contained by this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _components; }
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
            // every time this runs.
            return new NetworkStreamsReadSingleElementNode(
                                null,
                                terminalInfo,
                                Dependencies.FindNetworkStreamsElementAllocationModeDataType(),
                                Dependencies.FindNetworkStreamsFlushAndWaitDataType(),
                                CreateDependencies(helper.BuildSpec));
        }
        /// <summary>
        /// Makes the data type terminal match the compiled node: it is removed when the node has
        /// none and put back when the node has one. A null or different node type leaves the
        /// terminals as they are. The two checks exclude each other, so at most one acts per call.
        /// </summary>
        public void ReflectDfirToSourceModel(NationalInstruments.Dfir.Node dfirNode)
        {
            //check if we should remove data type terminal
            var networkStreamsReadSingleElementNode = dfirNode as NetworkStreamsReadSingleElementNode;
            if (networkStreamsReadSingleElementNode != null &&
                HasDataTypeTerminal() &&
                !networkStreamsReadSingleElementNode.HasDataTypeTerminal)
            {
                RemoveComponent(_dataType);
            }

            if (networkStreamsReadSingleElementNode != null &&
                !HasDataTypeTerminal() &&
                networkStreamsReadSingleElementNode.HasDataTypeTerminal)
            {
                // Index 4 is the slot Init gave this terminal, right after the reference and error
                // terminals, so the original order is restored.
                InsertComponent(4, _dataType);
            }
        }
    }
}
