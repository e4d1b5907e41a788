using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.VI.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Linking;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// The destroy node takes a stream reference but has no reference output, so the reference is
    /// not passed on. It has only reference in, error in and error out.
    /// </summary>
    public class NetworkStreamsDestroy : NetworkStreamsBase
    {
        /// <summary> XML element name. </summary>
        public const string ElementName = "NWStreamDestroy";

        #region Create

        /// <summary>
        /// Specify the unique name for an element in the system
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms"); }
        }

        /// <summary>
        /// Method to create the network streams element.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns> The element </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static NetworkStreamsDestroy Create(IElementCreateInfo elementCreateInfo)
        {
            // Create is the only path shown that runs Init. Init adds the network streams type
            // dependency in the base class.
            NetworkStreamsDestroy newElement = new NetworkStreamsDestroy();
            newElement.Init(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Custom <see cref="NetworkStreamsBase" /> constructor.
        /// </summary>
        protected NetworkStreamsDestroy()
        {
        }

        /// <summary>
        /// Changes the connector pane as necessary.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            // Fixed 40x40 size. The reference goes in at left slot 0, and the error pair sits
            // level at slot 3 on both sides.
            this.Bounds = new SMRect(this.Left, this.Top, 40, 40);
            _refIn.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size16x16, 0);
            _errOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Size16x16, 40, 3);
            _errIn.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size16x16, 3);
        }
        #endregion

        #region Terminals

        /// <summary>
        /// These field initializers run at construction, before Init or SetIconViewGeometry, even
        /// though they are declared below the methods that use them.
        /// </summary>
        private readonly NodeTerminal _errOut = new NodeTerminal(Direction.Output, PFTypes.Error, NetworkStreamsBaseNode.ErrorOutTerminalName);
        private readonly NodeTerminal _errIn = new NodeTerminal(Direction.Input, PFTypes.Error, NetworkStreamsBaseNode.ErrorInTerminalName);
        private readonly NodeTerminal _refIn = new NodeTerminal(Direction.Input, NetworkStreamsBaseNode.NetworkStreamsReferenceType, NetworkStreamsBaseNode.ReferenceInTerminalName);
        #endregion Terminals

        #region Get Related Terminals
        /// <summary>
        /// The Reference In terminal
        /// </summary>
        public NodeTerminal RefInTerminal
        {
            get { return _refIn; }
        }

        /// <summary>
        /// The Error Out terminal
        /// </summary>
        public NodeTerminal ErrOutTerminal
        {
            get { return _errOut; }
        }

        /// <summary>
        /// The Error In terminal
        /// </summary>
        public NodeTerminal ErrInTerminal
        {
            get { return _errIn; }
        }
        #endregion Get Related Terminals

        #region Front Panel Terminals

        /// <summary>
        /// Gets the components.
        /// </summary>
        /// <value>
        /// The components.
        /// </value>
        public override IEnumerable<Element> Components
        {
            get
            {
                // Each enumeration yields the same three terminals in this fixed order.
                yield return _errOut;
                yield return _errIn;
                yield return _refIn;
            }
        }
        #endregion Front Panel Terminals

        /// <summary>
        /// Builds the Dfir node created by this source model node
        /// </summary>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Destroy passes the same two looked-up data types as the flush node, allocation mode
            // and flush-and-wait.
            return new NetworkStreamsDestroyEndpointNode(null, terminalInfo, Dependencies.FindNetworkStreamsElementAllocationModeDataType(), Dependencies.FindNetworkStreamsFlushAndWaitDataType(), CreateDependencies(helper.BuildSpec));
        }

        /// <summary>
        /// The property symbol for serializing and un-serializing NodeTerminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<NetworkStreamsDestroy>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
