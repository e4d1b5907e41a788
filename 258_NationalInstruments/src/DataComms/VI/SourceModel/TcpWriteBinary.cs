using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary> Class for the TCP Write Binary instance. </summary>
    public class TcpWriteBinary : Node, IDfirBuilderNodeProvider
    {
         /// <summary> Name of the element when serializing to disk. </summary>
        private const string ElementName = "TcpWriteBinary";

        /// <summary> This is the preferred width of the node </summary>
        public const float NodeWidth = 40;

        /// <summary> This is the preferred height of the node </summary>
        public const float NodeHeight = 40;

        #region Construction/Factory Method
        /// <summary> Factory Method that creates instance of TCP Write Binary. </summary>
        /// <param name="elementCreateInfo">Element creation info.</param>
        /// <returns>The TCP Write Binary instance.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static TcpWriteBinary Create(IElementCreateInfo elementCreateInfo)
        {
            TcpWriteBinary tcpRead = new TcpWriteBinary();
            tcpRead.Init(elementCreateInfo);
            return tcpRead;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // Field-held terminals are passed one by one to OnComponentInserted after base
            // initialization. Only those yielded by Components are included.
            this.Components.ForEach(this.OnComponentInserted);
        }

        /// <summary>
        /// Field initializers have already run here, so SetIconViewGeometry sees all seven
        /// terminals.
        /// </summary>
        private TcpWriteBinary()
        {
            SetIconViewGeometry();
        }
        #endregion

        #region NodeTerminals

        /// <summary>
        /// Every terminal field must also be yielded by Components, which feeds Init and fixes the
        /// index used for the timeout default.
        /// </summary>
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(
            Direction.Input,
            Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum,
            "connection ID");

        private readonly NodeTerminal _dataInTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.UInt8Array1D,
            "data in");

        private readonly NodeTerminal _timeoutMsTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Int32,
            "timeout ms");

        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Error,
            "error in");

        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(
            Direction.Output,
            Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum,
            "connection ID out");

        private readonly NodeTerminal _bytesWrittenTerminal = new NodeTerminal(
            Direction.Output,
            PFTypes.Int32,
            "bytes written");

        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(
            Direction.Output,
            PFTypes.Error,
            "error out");

        #endregion NodeTerminals

        #region Overrides
        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                // This must equal the name and namespace given to XmlParserFactoryMethod on
                // Create, so saved nodes are parsed back by it.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms");
            }
        }

        /// <summary> Gets the terminal for <see cref="Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum"/>. </summary>
        public NodeTerminal RefInTerminal
        {
            get
            {
                return _refInTerminal;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                // The positions are connection ID 0, data in 1, timeout ms 2 and error in 3,
                // followed by the outputs at 4 to 6. The timeout default depends on timeout ms
                // staying at 2.
                yield return _refInTerminal;
                yield return _dataInTerminal;
                yield return _timeoutMsTerminal;
                yield return _errorInTerminal;
                yield return _refOutTerminal;
                yield return _bytesWrittenTerminal;
                yield return _errorOutTerminal;
            }
        }

        /// <summary> Returns the default value for the specified terminal. </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns> Returns the default value for the specified terminal</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // This matches by index rather than by reference. Reordering Components without
            // updating the check would give the 25 s default to another input.
            int terminalId = terminal.Index;
            // Index 2 is the timeout value
            if (terminalId == 2)
            {
                // 25000 ms, or 25 s, returned as an int to match the Int32 timeout ms terminal.
                return 25000;
            }

            return base.GetDefaultValueForTerminal(terminal);
        }
        #endregion Overrides

        #region EnsureView

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // InitHint is tested first, so it wins over CreatingTerminalHint when both are set.
            if (hints.HasFlag(EnsureViewHints.Initialize))
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasFlag(EnsureViewHints.CreatingTerminal))
            {
                // This will get hit if we are creating a new terminal by wiring it. We are
                // adding a new terminal in our constructor and want the view to update when we do so.
                this.ArrangeListViewOutputs();
            }            
        }

        private void SetIconViewGeometry()
        {
            // Left and Top are kept, and the size returns to 40 x 40 on each call.
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, NodeWidth, NodeHeight);

            // Our icon layout is not fixed.
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            // The left rows 0 to 3 follow the input order in Components.
            _dataInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            _timeoutMsTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);

            // The outputs use right rows 0, 1 and 3. Row 2 is empty, so error out stays level with
            // error in.
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, NodeWidth, 0);
            _bytesWrittenTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, NodeWidth, 1);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, NodeWidth, 3);
        }
        #endregion EnsureView

        #region IDfirBuilderNodeProvider

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Each call creates a new compiler node, with terminalInfo passed straight through.
            return new TcpWriteBinaryNode(null, terminalInfo);
        }
        #endregion IDfirBuilderNodeProvider

        /// <summary> Defines the persistence property symbol for the dynamic property. </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TcpWriteBinary>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
