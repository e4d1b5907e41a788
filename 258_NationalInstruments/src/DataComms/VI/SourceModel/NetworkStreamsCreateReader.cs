/*
 * Defines the diagram node that opens the reader end of a network stream. It has nine fixed
 * terminals: seven inputs and two outputs. The XML parser builds it through Create, which calls
 * Init on a fresh instance. SetIconViewGeometry sizes it to a square icon and pins every terminal
 * to a hotspot. Components reports the same nine terminals to the source model, and an unwired
 * timeout defaults to -1. When compiled, BuildDfirNode turns the node into a
 * NetworkStreamsCreateReaderEndpointNode that receives the compiler's terminal info and data types
 * looked up through Dependencies.
 */
using NationalInstruments.Restricted.DataComms.DataTypes;
using Direction = NationalInstruments.SourceModel.Direction;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using XnodeTerminal = NationalInstruments.SourceModel.NodeTerminal;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    public class NetworkStreamsCreateReader : NetworkStreamsBase
    {
        #region construction and initialization

        /// <summary>
        /// One constant feeds both XmlElementName and the parser factory attribute, so renaming it
        /// changes what is written and what is parsed together. Files saved under the old name
        /// would then no longer match this factory.
        /// </summary>
        public const string ElementName = "NWStreamCreateReader";

        public override XName XmlElementName => XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// The parser's entry point. Because the constructor is protected, code outside the class
        /// hierarchy gets instances only through here, always already initialised from the create
        /// info.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static NetworkStreamsCreateReader Create(IElementCreateInfo elementCreateInfo)
        {
            var inst = new NetworkStreamsCreateReader();
            inst.Init(elementCreateInfo);
            return inst;
        }

        protected NetworkStreamsCreateReader()
        {
        }

        protected override void SetIconViewGeometry()
        {
            // Keeps the current top-left corner and makes the node a square whose side is
            // LargeIconSize.
            Bounds = new SMRect(Left, Top, LargeIconSize, LargeIconSize);
            // Output hotspots come from the helper with the icon size and a slot index: error out
            // takes slot 3 and reference out takes slot 0.
            _errOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, LargeIconSize, 3);
            _refOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, LargeIconSize, 0);
            // Timeout and buffer size sit on the top edge (y = 0), 5 units right and left of the
            // centre. With a LargeIconSize of 40, for example, they land at x = 25 and x = 15.
            _timeout.Hotspot = new SMPoint(LargeIconSize / 2 + 5, 0);
            _timeout.Direction = Direction.Input;
            // Allocation mode sits on the bottom edge (y = LargeIconSize), 5 units left of the
            // centre.
            _allocMode.Hotspot = new SMPoint(LargeIconSize / 2 - 5, LargeIconSize);
            _allocMode.Direction = Direction.Input;
            _bufferSize.Hotspot = new SMPoint(LargeIconSize / 2 - 5, 0);
            _bufferSize.Direction = Direction.Input;
            // Input hotspots use slot indexes 3 down to 0 for error in, data type, writer URL and
            // reader name.
            _errIn.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            _dataType.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
            _writerUrl.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            _readerName.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);

        }

        #endregion


        #region Fixed Terminals

        /// <summary>
        /// The terminals are created with the node and never replaced. The reference output carries
        /// the generic read reference type, and the data type input is declared as Double.
        /// </summary>
        readonly XnodeTerminal _errOut = new XnodeTerminal(Direction.Output, PFTypes.Error, NetworkStreamsBaseNode.ErrorOutTerminalName);
        readonly XnodeTerminal _refOut = new XnodeTerminal(Direction.Output, NetworkStreamsBaseNode.ReadNetworkStreamsGenericReferenceType, NetworkStreamsBaseNode.ReferenceOutTerminalName);
        readonly XnodeTerminal _timeout = new XnodeTerminal(Direction.Input, PFTypes.Int32, NetworkStreamsBaseNode.TimeoutTerminalName);
        readonly XnodeTerminal _allocMode = new XnodeTerminal(Direction.Input, PFTypes.UInt32, NetworkStreamsBaseNode.AllocationModeTerminalName);
        readonly XnodeTerminal _bufferSize = new XnodeTerminal(Direction.Input, PFTypes.Int32, NetworkStreamsBaseNode.BufferSizeTerminalName);
        readonly XnodeTerminal _errIn = new XnodeTerminal(Direction.Input, PFTypes.Error, NetworkStreamsBaseNode.ErrorInTerminalName);
        readonly XnodeTerminal _dataType = new XnodeTerminal(Direction.Input, PFTypes.Double, NetworkStreamsBaseNode.DataTypeTerminalName);
        readonly XnodeTerminal _writerUrl = new XnodeTerminal(Direction.Input, PFTypes.String, NetworkStreamsBaseNode.WriterTerminalName);
        readonly XnodeTerminal _readerName = new XnodeTerminal(Direction.Input, PFTypes.String, NetworkStreamsBaseNode.ReaderNameTerminalName);
        #endregion

        #region Public Properties

        /// <summary>
        /// Registers this node type's fixed terminals as a dynamic property, serialized through
        /// NodeTerminalsConnectedFixedReferenceSerializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<NetworkStreamsCreateReader>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        public NodeTerminal RefOutTerminal => _refOut;

        public NodeTerminal ErrInTerminal => _errIn;

        public NodeTerminal ErrOutTerminal => _errOut;

        public NodeTerminal DataTypeTerminal => _dataType;

        public NodeTerminal TimeoutTerminal => _timeout;

        public NodeTerminal AllocationModeTerminal => _allocMode;

        public NodeTerminal BufferSizeTerminal => _bufferSize;

        public NodeTerminal ReaderNameTerminal => _readerName;

        public NodeTerminal WriterUrlTerminal => _writerUrl;

        /// <summary>
        /// Builds the list anew on each enumeration, outputs first and then inputs. The set is
        /// fixed at these nine terminals and cannot gain or lose members.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                yield return _errOut;
                yield return _refOut;
                yield return _timeout;
                yield return _allocMode;
                yield return _bufferSize;
                yield return _errIn;
                yield return _dataType;
                yield return _writerUrl;
                yield return _readerName;
            }
        }

        #endregion

        #region SourceModel Override

        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Compares by reference against the timeout field, so only that terminal gets -1 here.
            if (terminal == _timeout)
                return -1;
            // Every other terminal takes NetworkStreamsBase's default.
            return base.GetDefaultValueForTerminal(terminal);
        }

        // Build the corresponding DFIR node.
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo,
            IPluginNodeDfirBuilderHelper helper)
        {
            // The first constructor argument is null. The others pass the compiler's terminal
            // layout, the allocation-mode and flush-and-wait data types found through
            // Dependencies, and the dependency set built for the current build spec.
            return new NetworkStreamsCreateReaderEndpointNode(null,
                terminalInfo, Dependencies.FindNetworkStreamsElementAllocationModeDataType(),
                Dependencies.FindNetworkStreamsFlushAndWaitDataType(), CreateDependencies(helper.BuildSpec));
        }
        #endregion
    }
}
