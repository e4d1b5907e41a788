using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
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
    /// The flush node takes a write stream reference and passes it through. Alongside the error
    /// pair, it reports whether the wait timed out.
    /// </summary>
    public class NetworkStreamsFlush : NetworkStreamsBase
    {
        /// <summary> XML element name. </summary>
        public const string ElementName = "NWStreamFlush";

        #region Create

        /// <summary>
        /// Gets the name of the XML element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms"); }
        }

        /// <summary>
        /// Method to create the node.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns> The element </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static NetworkStreamsFlush Create(IElementCreateInfo elementCreateInfo)
        {
            NetworkStreamsFlush newElement = new NetworkStreamsFlush();
            newElement.Init(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Custom <see cref="NetworkStreamsBase" /> constructor.
        /// </summary>
        protected NetworkStreamsFlush()
        {
        }

        /// <summary>
        /// Change the connector pane as necessary.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            // Inputs fill left slots 0 to 3. Outputs use right slots 0, 2 and 3 at x 40, matching
            // the 40-wide bounds, and right slot 1 stays empty.
            Bounds = new SMRect(Left, Top, 40, 40);
            _errOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Size16x16, 40, 3);
            _timedOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Size16x16, 40, 2);
            _refOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Size16x16, 40, 0);
            _errIn.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size16x16, 3);
            _timeOut.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size16x16, 2);
            _waitCondition.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size16x16, 1);
            _refIn.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Size16x16, 0);
        }
        #endregion

        #region Terminals

        /// <summary>
        /// These initializers run at construction, before Init or SetIconViewGeometry.
        /// </summary>
        private readonly NodeTerminal _errOut = new NodeTerminal(Direction.Output, PFTypes.Error, NetworkStreamsBaseNode.ErrorOutTerminalName);
        private readonly NodeTerminal _timedOut = new NodeTerminal(Direction.Output, PFTypes.Boolean, NetworkStreamsBaseNode.TimedOutTerminalName);
        /// <summary>
        /// The output uses the concrete write reference type, while the input below accepts the
        /// generic write reference type.
        /// </summary>
        private readonly NodeTerminal _refOut = new NodeTerminal(Direction.Output, NetworkStreamsBaseNode.WriteNetworkStreamsReferenceType, NetworkStreamsBaseNode.ReferenceOutTerminalName);

        private readonly NodeTerminal _errIn = new NodeTerminal(Direction.Input, PFTypes.Error, NetworkStreamsBaseNode.ErrorInTerminalName);
        /// <summary>
        /// Int32, so the -1 default returned below fits this terminal's type.
        /// </summary>
        private readonly NodeTerminal _timeOut = new NodeTerminal(Direction.Input, PFTypes.Int32, NetworkStreamsBaseNode.TimeoutTerminalName);
        /// <summary>
        /// This terminal gets no default value override, only the default text supplied in
        /// GetDefaultValueTextForTerminal.
        /// </summary>
        private readonly NodeTerminal _waitCondition = new NodeTerminal(Direction.Input, PFTypes.UInt8, NetworkStreamsBaseNode.WaitConditionInTerminalName);
        private readonly NodeTerminal _refIn = new NodeTerminal(Direction.Input, NetworkStreamsBaseNode.WriteNetworkStreamsGenericReferenceType, NetworkStreamsBaseNode.ReferenceInTerminalName);
        #endregion Terminals

        #region Get Related Terminals
        /// <summary>
        /// The Network Reference In terminal
        /// </summary>
        public NodeTerminal RefInTerminal
        {
            get { return _refIn; }
        }

        /// <summary>
        /// The Network Reference Out terminal
        /// </summary>
        public NodeTerminal RefOutTerminal
        {
            get { return _refOut; }
        }

        /// <summary>
        /// The Error In terminal
        /// </summary>
        public NodeTerminal ErrInTerminal
        {
            get { return _errIn; }
        }

        /// <summary>
        /// The Error Out terminal
        /// </summary>
        public NodeTerminal ErrOutTerminal
        {
            get { return _errOut; }
        }

        /// <summary>
        /// The Timeout terminal
        /// </summary>
        public NodeTerminal TimeoutTerminal
        {
            get { return _timeOut; }
        }

        /// <summary>
        /// The TimedOut terminal
        /// </summary>
        public NodeTerminal TimedOutTerminal
        {
            get { return _timedOut; }
        }

        /// <summary>
        /// The Wait For All Elements to be Written After Flush terminal
        /// </summary>
        public NodeTerminal WaitConditionTerminal
        {
            get { return _waitCondition; }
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
                // Outputs are yielded before inputs, in this fixed order.
                yield return _errOut;
                yield return _timedOut;
                yield return _refOut;
                yield return _errIn;
                yield return _timeOut;
                yield return _waitCondition;
                yield return _refIn;
            }
        }
        #endregion Front Panel Terminals

        /// <summary>
        /// Overrides the default value for the specified terminal
        /// </summary>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Compares by reference with the field, so only this node's own timeout terminal
            // matches.
            if (terminal == _timeOut)
            {
                // Returned as a boxed int to match the Int32 terminal type.
                return -1;
            }
            // Every terminal other than the timeout falls back to the base default.
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Gets the default value text to display on the front panel of a generic call node for the terminal
        /// </summary>
        public override string GetDefaultValueTextForTerminal(WireableTerminal terminal)
        {
            // Only the wait condition terminal gets custom text. The shown value comes from
            // localized resources, not from a stored default.
            if (terminal == _waitCondition)
            {
                return LocalizedStrings.NetworkStreamFlushWaitConditionAllElementsReadFromStream;
            }
            return base.GetDefaultValueTextForTerminal(terminal);
        }

        /// <summary>
        /// Builds the Dfir node created by this source model node
        /// </summary>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Uses the same two data type lookups as the destroy node, allocation mode and
            // flush-and-wait.
            return new NetworkStreamsFlushNode(null, terminalInfo, Dependencies.FindNetworkStreamsElementAllocationModeDataType(), Dependencies.FindNetworkStreamsFlushAndWaitDataType(), CreateDependencies(helper.BuildSpec));
        }

        /// <summary>
        /// The property symbol for serializing and un-serializing NodeTerminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<NetworkStreamsFlush>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
