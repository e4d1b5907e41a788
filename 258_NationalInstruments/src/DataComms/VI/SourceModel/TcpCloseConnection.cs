using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    #region TcpCloseConnection

    /// <summary>
    /// Class for the TCP Close Connection instance.
    /// </summary>
    public class TcpCloseConnection : Node, IDfirBuilderNodeProvider
    {
        /// <summary> Name of the element when serializing to disk. </summary>
        public const string ElementName = "TcpCloseConnection";

        /// <summary>
        /// This is the preferred Width for the node.
        /// </summary>
        public const float NodeWidth = 40;

        /// <summary>
        /// This is the preferred height for the node.
        /// </summary>
        public const float NodeHeight = 40;

        #region Construction, Factory Method

        #region TcpCloseConnection

        /// <summary>
        /// Field initializers run before this body, so all four terminals already exist when
        /// SetIconViewGeometry sets their hotspots.
        /// </summary>
        private TcpCloseConnection()
        {
            SetIconViewGeometry();
        }
        #endregion

        /// <summary> Creates TCP Close Connection instance. </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The TCP Close Connection instance.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static TcpCloseConnection Create(IElementCreateInfo elementCreateInfo)
        {
            var tcpClose = new TcpCloseConnection();
            tcpClose.Init(elementCreateInfo);
            return tcpClose;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // These terminals are plain fields rather than entries in an owner collection, so each
            // is passed to OnComponentInserted after base initialization. A field left out of
            // Components is never passed.
            this.Components.ForEach(this.OnComponentInserted);
        }
        #endregion Construction, Factory Method

        #region NodeTerminals

        private readonly NodeTerminal _refInTerminal = new NodeTerminal(
            Direction.Input,
            Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum,
            "connection ID");

        private readonly NodeTerminal _abortTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Boolean,
            "abort");

        private readonly NodeTerminal _errorInTerminal = new NodeTerminal(
            Direction.Input,
            PFTypes.Error,
            "error in");

        private readonly NodeTerminal _errorOutTerminal = new NodeTerminal(
            Direction.Output,
            PFTypes.Error,
            "error out");
        #endregion Node teminals

        #region Overrides

        /// <summary> Gets the XmlElementName with the language specific namespace. </summary>
        public override XName XmlElementName
        {
            get
            {
                // Keep the name and namespace identical to the XmlParserFactoryMethod attribute on
                // Create, so a saved node is parsed back through Create.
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
                // This is the enumeration order used by Init. The abort default below compares by
                // reference, so reordering here does not move it.
                yield return _errorOutTerminal;
                yield return _errorInTerminal;
                yield return _abortTerminal;
                yield return _refInTerminal;
            }
        }

        /// <summary> Returns the default value for the specified terminal. </summary>
        /// <param name="terminal">The terminals index.</param>
        /// <returns> Returns <code>false</code> if <code>terminal</code> refers to abort input, otherwise, returns the base get value.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // This compares against the field rather than an index. The value false is boxed as
            // bool to match the Boolean type of abort.
            if (terminal == _abortTerminal)
            {
                return false;
            }
            return base.GetDefaultValueForTerminal(terminal);
        }
        #endregion Overrides

        #region EnsureView

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // InitHint is tested first, so when both hints are set only the init layout runs. The
            // Icon template gets the fixed 40 x 40 geometry, and any other template is laid out as
            // a list.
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
            // Left and Top are kept and the size is reset to 40 x 40 on every call, including each
            // icon init from EnsureView.
            Bounds = new SMRect(Left, Top, NodeWidth, NodeHeight);

            // Our icon layout is not fixed.
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, NodeHeight, 3);
            // The inputs use left rows 0, 1 and 3, and row 2 stays empty. Error out sits on row 3,
            // level with error in.
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            _abortTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);            
        }
        #endregion EnsureView

        #region IDfirBuilderNodeProvider

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Each call builds a new compiler node, with terminalInfo passed through as given.
            return new Restricted.DataComms.VI.Dfir.TcpCloseConnectionNode(null, terminalInfo);
        }
        #endregion IDfirBuilderNodeProvider

        /// <summary> Defines the persistence property symbol for the dynamic property. </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TcpCloseConnection>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
    #endregion TCP Close Connection
}
