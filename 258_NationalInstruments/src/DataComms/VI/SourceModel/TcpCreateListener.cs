using System;
using System.Collections.Generic;
using System.Linq;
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
    /// <summary> Represents the TCP Create Listener polymorphic instance. </summary>
    public class TcpCreateListener : Node, IDfirBuilderNodeProvider
    {
        /// <summary> Name of the element when serializing to disk. </summary>
        public const string ElementName = "TcpCreateListener";

        /// <summary>
        /// This holds all eight terminals in the order the constructor adds them.
        /// GetDefaultValueForTerminal and SetIconViewGeometry both address terminals by that
        /// position.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        #region Constructors/Factory method

        /// <summary> Initializes a new instance of the <see cref = "TcpCreateListener"/> class. </summary>
        protected TcpCreateListener()
        {
            _terminals = new OwnerComponentCollection(this);

            // Do not reorder these adds. Error out must stay at position 0 and timeout ms at
            // position 5, because the hotspot array and the timeout default are keyed by position.
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.UInt16, "actual port"));
            _terminals.Add(new NodeTerminal(Direction.Output, Restricted.DataComms.DataTypes.TcpUdp.TcpNetworkConnectionRefnum, "listener ID"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, "net address"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, "timeout ms"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.UInt16, "port"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, "service name"));
            // This runs only after all eight adds, since SetIconViewGeometry indexes terminals[0]
            // to terminals[7]. With fewer terminals it would throw IndexOutOfRangeException.
            SetIconViewGeometry();
        }

        /// <summary> Creates a new instance of the TCP Create Listener element. </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>A new instance of the TCP Create Listener element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static TcpCreateListener Create(IElementCreateInfo elementCreateInfo)
        {
            var createListener = new TcpCreateListener();
            createListener.Init(elementCreateInfo);
            return createListener;
        }
        #endregion 

        #region Overrides

        /// <summary> Gets the components. </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // This returns the owned collection itself, so enumeration order is the
                // constructor's add order.
                return _terminals;
            }
        }

        /// <summary> Gets the name to be stored in the persisted axml. </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms");
            }
        }

        /// <summary> Gets diagram default value for the specified terminal. </summary>
        /// <param name="terminal">Value/constant to retrieve for this terminal.</param>
        /// <returns>Value for this terminal.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The match is by position, not by reference, so it holds only while timeout ms is the
            // sixth terminal added.
            int terminalId = terminal.Index;
            // Index 5 is the timeout value
            if (terminalId == 5)
            {
                // 25000 ms is 25 s, boxed as int to match the Int32 type of timeout ms.
                return 25000;
            }

            return base.GetDefaultValueForTerminal(terminal);
        }
        #endregion

        #region Ensure View

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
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
            // The size is hard-coded to 40 x 40. The hotspots below assume it, with x = 40 on the
            // right edge, x = 0 on the left and y = 0 on the top.
            Bounds = new SMRect(Left, Top, 40, 40);

            // Positions 0 to 7 follow the add order. Side rows are 10 apart (y = 5, 15, 25, 35)
            // inside the 40-high box, and net address alone sits on the top edge at x = 15.
            var terminals = this._terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 35); // right bottom - error out
            terminals[1].Hotspot = new SMPoint(40, 15); // right middle top - actual port
            terminals[2].Hotspot = new SMPoint(40, 5); // right top - listener ID
            terminals[3].Hotspot = new SMPoint(15, 0); // top - net address
            terminals[4].Hotspot = new SMPoint(0, 35); // left bottom - error in
            terminals[5].Hotspot = new SMPoint(0, 25); // left middle bottom - timeout
            terminals[6].Hotspot = new SMPoint(0, 15); // left middle top - port
            terminals[7].Hotspot = new SMPoint(0, 5); // left top - service name
        }
        #endregion

        #region IDfirBuilderNodeProvider

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return Restricted.DataComms.VI.Dfir.TcpCreateListenerNode.Create(null);
        }
        #endregion IDfirBuilderNodeProvider

        /// <summary> Defines the persistence property symbol for the dynamic property. </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TcpCreateListener>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
