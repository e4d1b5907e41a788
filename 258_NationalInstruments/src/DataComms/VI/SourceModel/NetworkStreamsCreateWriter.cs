/*
 * Defines the diagram node that opens the writer end of a network stream. It mirrors the reader
 * node but carries reader URL and writer name inputs, and its reference output uses the generic
 * write reference type. Create and Init build it from XML, and SetIconViewGeometry places its nine
 * fixed terminals on a square icon. Components lists those terminals, and
 * GetDefaultValueForTerminal gives an unwired timeout -1. BuildDfirNode produces a
 * NetworkStreamsCreateWriterEndpointNode from the terminal info, two data types found through
 * Dependencies, and the build spec's dependencies.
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
    public class NetworkStreamsCreateWriter : NetworkStreamsBase
    {
        #region construction and initialization

        /// <summary>
        /// XmlElementName and the factory attribute both read this constant, so a change here
        /// renames the saved element and the parsed element at once.
        /// </summary>
        public const string ElementName = "NWStreamCreateWriter";

        public override XName XmlElementName => XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// The only public way to obtain an instance, since the constructor is protected. Init is
        /// applied before the instance is returned.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
        public static NetworkStreamsCreateWriter Create(IElementCreateInfo elementCreateInfo)
        {
            var inst = new NetworkStreamsCreateWriter();
            inst.Init(elementCreateInfo);
            return inst;
        }

        protected NetworkStreamsCreateWriter()
        {
        }

        protected override void SetIconViewGeometry()
        {
            // Preserves the node's position and resizes it to a LargeIconSize square.
            Bounds = new SMRect(Left, Top, LargeIconSize, LargeIconSize);
            // Error out uses output slot 3 and reference out uses slot 0, both computed by the
            // helper from the icon size.
            _errOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, LargeIconSize, 3);
            _refOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, LargeIconSize, 0);
            // Timeout and buffer size share the top edge, 5 units either side of centre. With a
            // LargeIconSize of 40 they sit at x = 25 and x = 15, while allocation mode sits on the
            // bottom edge at x = 15.
            _timeout.Hotspot = new SMPoint(LargeIconSize / 2 + 5, 0);
            _allocMode.Hotspot = new SMPoint(LargeIconSize / 2 - 5, LargeIconSize);
            _bufferSize.Hotspot = new SMPoint(LargeIconSize / 2 - 5, 0);
            // The remaining inputs fill input slots 3 to 0: error in, data type, reader URL,
            // writer name.
            _errIn.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            _dataType.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
            _readerUrl.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            _writerName.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
        }

        #endregion


        #region Fixed Terminals

        /// <summary>
        /// Nine terminals fixed for the node's lifetime. Error and reference go out; timeout,
        /// allocation mode, buffer size, error, data type and the two strings come in.
        /// </summary>
        readonly XnodeTerminal _errOut = new XnodeTerminal(Direction.Output, PFTypes.Error, NetworkStreamsBaseNode.ErrorOutTerminalName);
        readonly XnodeTerminal _refOut = new XnodeTerminal(Direction.Output, NetworkStreamsBaseNode.WriteNetworkStreamsGenericReferenceType, NetworkStreamsBaseNode.ReferenceOutTerminalName);
        readonly XnodeTerminal _timeout = new XnodeTerminal(Direction.Input, PFTypes.Int32, NetworkStreamsBaseNode.TimeoutTerminalName);
        readonly XnodeTerminal _allocMode = new XnodeTerminal(Direction.Input, PFTypes.UInt32, NetworkStreamsBaseNode.AllocationModeTerminalName);
        readonly XnodeTerminal _bufferSize = new XnodeTerminal(Direction.Input, PFTypes.Int32, NetworkStreamsBaseNode.BufferSizeTerminalName);
        readonly XnodeTerminal _errIn = new XnodeTerminal(Direction.Input, PFTypes.Error, NetworkStreamsBaseNode.ErrorInTerminalName);
        readonly XnodeTerminal _dataType = new XnodeTerminal(Direction.Input, PFTypes.Double, NetworkStreamsBaseNode.DataTypeTerminalName);
        readonly XnodeTerminal _readerUrl = new XnodeTerminal(Direction.Input, PFTypes.String, NetworkStreamsBaseNode.ReaderTerminalName);
        readonly XnodeTerminal _writerName = new XnodeTerminal(Direction.Input, PFTypes.String, NetworkStreamsBaseNode.WriterNameTerminalName);

        #endregion

        #region Public Properties

        /// <summary>
        /// Exposes this type's fixed terminals as a dynamic property, persisted with
        /// NodeTerminalsConnectedFixedReferenceSerializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<NetworkStreamsCreateWriter>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        public NodeTerminal RefOutTerminal => _refOut;

        public NodeTerminal ErrInTerminal => _errIn;

        public NodeTerminal ErrOutTerminal => _errOut;

        public NodeTerminal DataTypeTerminal => _dataType;

        public NodeTerminal TimeoutTerminal => _timeout;

        public NodeTerminal AllocationModeTerminal => _allocMode;

        public NodeTerminal BufferSizeTerminal => _bufferSize;

        public NodeTerminal WriterNameTerminal => _writerName;

        public NodeTerminal ReaderUrlTerminal => _readerUrl;

        /// <summary>
        /// Rebuilt on every enumeration in the same order, outputs first. The set never changes.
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
                yield return _readerUrl;
                yield return _writerName;
            }
        }

        #endregion

        #region SourceModel Override

        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Reference comparison against the timeout field: only that terminal defaults to -1
            // when unwired.
            if (terminal == _timeout)
                return -1;
            // All other terminals use the default from NetworkStreamsBase.
            return base.GetDefaultValueForTerminal(terminal);
        }

        // Build the corresponding DFIR node.
        public override Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo,
            IPluginNodeDfirBuilderHelper helper)
        {
            // Null goes in as the first argument, followed by the terminal layout, the
            // allocation-mode and flush-and-wait data types from Dependencies, and dependencies
            // created for the current build spec.
            return new NetworkStreamsCreateWriterEndpointNode(null,
                terminalInfo, Dependencies.FindNetworkStreamsElementAllocationModeDataType(),
                Dependencies.FindNetworkStreamsFlushAndWaitDataType(), CreateDependencies(helper.BuildSpec));
        }
        #endregion
    }
}
