using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Reads data from the TDMS file you specify.
    /// </summary>
    public class TdmsRead : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Private so that instances come only from Create, which runs Initialize after the
        /// fourteen terminals exist.
        /// </summary>
        private TdmsRead()
        {
            // Inputs and outputs are interleaved, each output sitting right after the input it
            // passes through. The accessors, the default for index 2 and the icon hotspots all
            // rely on this exact order.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Input, VITypes.TDMSFileRefnum, "tdms file"),
                new NodeTerminal(Direction.Input, SolvaNia.Int64, "offset"),
                new NodeTerminal(Direction.Input, SolvaNia.Int64, "count"),
                new NodeTerminal(Direction.Output, VITypes.TDMSFileRefnum, "tdms file out"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "group name in"),
                new NodeTerminal(Direction.Output, SolvaNia.String, "group name out"),
                new NodeTerminal(Direction.Input, SolvaNia.StringArray1D, "channel name(s) in"),
                new NodeTerminal(Direction.Output, SolvaNia.StringArray1D, "channel name(s) out"),
                new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveformArray1D, "data"),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
                new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveformArray1D, "data type"),
                new NodeTerminal(Direction.Input, SolvaNia.Boolean, "return channels in file order"),
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "end of file?"),
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out")
            };

            // Sets the 50x50 icon layout before any view hint is applied.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the NodeTerminal for the "tdms file" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "tdms file" terminal.</value>
        public NodeTerminal ReferenceInTerminal => (NodeTerminal)_terminals[0];

        /// <summary>
        /// Gets the NodeTerminal for the "offset" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "offset" terminal.</value>
        public NodeTerminal OffsetTerminal => (NodeTerminal)_terminals[1];

        /// <summary>
        /// Gets the NodeTerminal for the "count" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "count" terminal.</value>
        public NodeTerminal CountTerminal => (NodeTerminal)_terminals[2];

        /// <summary>
        /// Gets the NodeTerminal for the "tdms file out" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "tdms file out" terminal.</value>
        public NodeTerminal ReferenceOutTerminal => (NodeTerminal)_terminals[3];

        /// <summary>
        /// Gets the NodeTerminal for the "group name in" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "group name in" terminal.</value>
        public NodeTerminal GroupNameInTerminal => (NodeTerminal)_terminals[4];

        /// <summary>
        /// Gets the NodeTerminal for the "group name out" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "group name out" terminal.</value>
        public NodeTerminal GroupNameOutTerminal => (NodeTerminal)_terminals[5];

        /// <summary>
        /// Gets the NodeTerminal for the "channel name(s) in" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "channel name(s) in" terminal.</value>
        public NodeTerminal ChannelNameInTerminal => (NodeTerminal)_terminals[6];

        /// <summary>
        /// Gets the NodeTerminal for the "channel name(s) out" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "channel name(s) out" terminal.</value>
        public NodeTerminal ChannelNameOutTerminal => (NodeTerminal)_terminals[7];

        /// <summary>
        /// Gets the NodeTerminal for the "data" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "data" terminal.</value>
        public NodeTerminal ValueOutTerminal => (NodeTerminal)_terminals[8];

        /// <summary>
        /// Gets the NodeTerminal for the "error in" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "error in" terminal.</value>
        public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[9];

        /// <summary>
        /// Gets the NodeTerminal for the "data type" terminal.
        /// </summary>
        /// <value>The NodeTerminal for the "data type" terminal.</value>
        public NodeTerminal  TypeTerminal => (NodeTerminal) _terminals[10];

        /// <summary>
        /// Index 11, the "return channels in file order" input.
        /// </summary>
        public NodeTerminal ReturnChannelsInFileOrderTerminal => (NodeTerminal)_terminals[11];

        /// <summary>
        /// Index 12, the "end of file?" output.
        /// </summary>
        public NodeTerminal IsEndOfFileTerminal => (NodeTerminal)_terminals[12];

        /// <summary>
        /// Index 13, the last terminal and the "error out" output.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[13];

        #region Element

        /// <summary>
        /// the element name of the TDMS Read node.
        /// </summary>
        private const string ElementName = "TDMSRead";

        /// <summary>
        /// Fourteen terminals in constructor order. The accessors cast by index.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Gets the components belonging to this element.
        /// </summary>
        /// <value>Member <see cref="ElementModelComponent"/>'s.</value>
        public override IEnumerable<Element> Components => _terminals;

        #endregion

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Index 2 is "count". It is the only input with a non-base default.
            if (terminal.Index == 2)
            {
                // "count" defaults to -1, converted to the Int64 runtime type using invariant
                // culture.
                return System.Convert.ChangeType(-1, terminal.DataType.ValriTorToRuntimeType(), CultureInfo.InvariantCulture);
            }

            // Every other terminal, including "offset", gets the base default.
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Creates an instance of <see cref="TdmsRead"/> from the definition in xml.
        /// </summary>
        /// <param name="elementCreateInfo">the create info.</param>
        /// <returns>the <see cref="TdmsRead"/> instance.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TdmsRead Create(IElementCreateInfo elementCreateInfo)
        {
            // Initialize must run after the constructor has created the terminals.
            var instance = new TdmsRead();
            instance.Initialize(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// this dependent node property is used to expose the node terminals for serialization.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<TdmsRead>(
                 PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the full layout. A bounds change only re-arranges the
            // list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// 50x50 icon. Inputs are on the left (x = 0) and outputs on the right (x = 50), each
        /// pass-through pair at the same height (5, 15, 25). "offset" and "count" are on the top
        /// edge, and "data type", file-order and end-of-file are on the bottom edge.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 50, 50);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(10, 0);
            terminals[2].Hotspot = new SMPoint(20, 0);
            terminals[3].Hotspot = new SMPoint(50, 5);
            terminals[4].Hotspot = new SMPoint(0, 15);
            terminals[5].Hotspot = new SMPoint(50, 15);
            terminals[6].Hotspot = new SMPoint(0, 25);
            terminals[7].Hotspot = new SMPoint(50, 25);
            terminals[8].Hotspot = new SMPoint(50, 35);
            // The error pair shares y = 45, with "error in" on the left and "error out" at index
            // 13 on the right.
            terminals[9].Hotspot = new SMPoint(0, 45);
            terminals[10].Hotspot = new SMPoint(10, 50);
            terminals[11].Hotspot = new SMPoint(20, 50);
            terminals[12].Hotspot = new SMPoint(30, 50);
            terminals[13].Hotspot = new SMPoint(50, 45);
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // One primitive serves every instance. Terminal info and the helper are not consulted.
            return TdmsReadPrimitive.Create(null);
        }
    }
}
