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
    /// <summary> Represent TCP Read Binary polymorphic VI. </summary>
    public class TcpReadBinary : Node, IDfirBuilderNodeProvider
    {
        /// <summary>Name of the element when serializing to disk.</summary>
        private const string ElementName = "TcpReadBinary";

        /// <summary> This is the preferred width of the node </summary>
        public const float NodeWidth = 40;

        /// <summary> This is the preferred height of the node </summary>
        public const float NodeHeight = 40;

        #region Construction/Factory Method

        /// <summary> Creates TCP Read Binary instance. </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns> The TCP Read Binary instance.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static TcpReadBinary Create(IElementCreateInfo elementCreateInfo)
        {
            TcpReadBinary tcpReadBinary = new TcpReadBinary();
            tcpReadBinary.Init(elementCreateInfo);
            return tcpReadBinary;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // The terminals are plain fields, so each one yielded by Components is passed to
            // OnComponentInserted once base initialization is done.
            this.Components.ForEach(this.OnComponentInserted);
        }

        /// <summary>
        /// Field initializers have already run here, so all eight terminals exist when their
        /// hotspots are set.
        /// </summary>
        private TcpReadBinary()
        {
            SetIconViewGeometry();
        }
        #endregion Construction/Factory Method

        #region NodeTerminals

        /// <summary>
        /// Every terminal field also needs a matching yield in Components. Otherwise Init and the
        /// layouts never see it.
        /// </summary>
        private readonly NodeTerminal _refInTerminal = new NodeTerminal(
            Direction.Input,
            Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum,
            "connection ID");

        private readonly NodeTerminal _bytesToReadTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Int32,
            "bytes to read");

        private readonly NodeTerminal _timeoutMsTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Int32,
            "timeout ms");

        private readonly NodeTerminal _modeTerminal = new NodeTerminal(
            Direction.Input,
            Restricted.DataComms.DataTypes.TcpUdp.TcpReadBinaryModeEnum,
            "mode");

        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Error,
            "error in");

        private readonly NodeTerminal _refOutTerminal = new NodeTerminal(
            Direction.Output,
            Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum,
            "connection ID out");

        private readonly NodeTerminal _dataOutTerminal = new NodeTerminal(
            Direction.Output,
            PFTypes.UInt8Array1D,
            "data out");

        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(
            Direction.Output,
            PFTypes.Error,
            "error out");
        #endregion NodeTerminals

        #region Overrides

        /// <summary> Gets the XmlElementName with the language specific namespace. </summary>
        public override XName XmlElementName
        {
            get
            {
                // This must keep the same name and namespace as the XmlParserFactoryMethod
                // attribute on Create, or saved nodes are not read back through it.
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

        /// <summary> Gets the components. </summary>
        public override System.Collections.Generic.IEnumerable<Element> Components
        {
            get
            {
                // The timeout check below uses index 2, which is where timeout ms falls in this
                // order (connection ID 0, bytes to read 1). Mode is listed after error in,
                // although its hotspot is on the top edge.
                yield return _refInTerminal;
                yield return _bytesToReadTerminal;
                yield return _timeoutMsTerminal;
                yield return _errorInTerminal;
                yield return _modeTerminal;
                yield return _refOutTerminal;
                yield return _dataOutTerminal;
                yield return _errorOutTerminal;
            }
        }

        /// <summary> Returns the default value for the specified terminal. </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns> Returns the default value for the specified terminal</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The match is by index, not by reference, so moving timeout ms within Components
            // changes which terminal gets this default.
            int terminalId = terminal.Index;
            // Index 2 is the timeout value
            if (terminalId == 2)
            {
                // 25000 ms is 25 s, boxed as int for the Int32 timeout ms terminal.
                return 25000;
            }

            return base.GetDefaultValueForTerminal(terminal);
        }
        #endregion Overrides

        #region EnsureView

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // InitHint takes precedence when both hints are set. CreatingTerminalHint on its own
            // only rearranges the outputs in the list view.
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
            // Left and Top are kept, and the size is reset to NodeWidth x NodeHeight, which is 40
            // x 40.
            Bounds = new NationalInstruments.Core.SMRect(Left, Top, NodeWidth, NodeHeight);

            // Our icon layout is not fixed.
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            // The inputs fill left rows 0 to 3 in the same order they appear in Components.
            _bytesToReadTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            _timeoutMsTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);

            // Mode is the only terminal on the top edge, at slot 1.
            _modeTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 1);
            // The outputs use right rows 0, 1 and 3, leaving row 2 empty. This keeps connection ID
            // out and error out level with their inputs.
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, NodeWidth, 0);
            _dataOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, NodeWidth, 1);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, NodeWidth, 3);
        }
        #endregion EnsureView

        #region IDfirBuilderNodeProvider

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Each call builds a new compiler node, given terminalInfo unchanged.
            return new TcpReadBinaryNode(null, terminalInfo);
        }
        #endregion IDfirBuilderNodeProvider

        /// <summary> Defines the persistence property symbol for the dynamic property. </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TcpReadBinary>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
