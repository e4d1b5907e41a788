/*
 * Defines the editor model of the node that creates or looks up an RT FIFO. It has eleven fixed
 * terminals built in the constructor, defaults for four unwired inputs, a 40 by 40 icon layout and
 * XML persistence under the RealTime namespace. Both loading and new instances go through Create,
 * which builds the terminals before Init applies the creation info. GetDefaultValueForTerminal and
 * SetIconViewGeometry both address terminals by their position in the constructor, so reordering
 * terminals means changing all three together. BuildDfirNode maps the element to its compiler
 * node.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using static NationalInstruments.Restricted.RealTime.DataTypes.RTFIFO;
using NationalInstruments.Restricted.RealTime.Dfir;
using NationalInstruments.Restricted.RealTime.SourceModel;
using NationalInstruments.RealTime.SystemModel;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.RealTime.SourceModel
{
    /// <summary>
    /// SourceModel element for the RTFIFO Create Node.
    /// </summary>
    public class RTFIFOCreate : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Node Terminals Property Symbol.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<RTFIFOCreate>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The element name for this element.
        /// </summary>
        public const string ElementName = "RTFIFOCreate";

        /// <summary>
        /// GetDefaultValueForTerminal hands these out for unwired inputs: index 2 'create if not
        /// found?' gets true, index 4 'size' gets 10, and indices 5 'datapoints in waveform' and 6
        /// 'elements in array' each get 1.
        /// </summary>
        private const bool CreateIfNotFoundDefaultValue = true;
        private const uint SizeDefaultValue = 10u;
        private const uint DataPointsInWaveformDefaultValue = 1u;
        private const uint ElementsInArrayDefaultValue = 1u;

        /// <summary>
        /// Owned child collection of the eleven terminals; its insertion order fixes each
        /// terminal's position, and the other members rely on that position.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        private RTFIFOCreate()
        {
            // Inputs are added first as indices 0 to 7, then the outputs as 8 to 10 (the refnum,
            // 'created new?' and 'error out').
            _terminals = new OwnerComponentCollection(this);
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, "name"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, "type"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Boolean, "create if not found?"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.UInt32, "size"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.UInt32, "datapoints in waveform"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.UInt32, "elements in array"));
            _terminals.Add(new NodeTerminal(Direction.Input, RTFifoRWModes, "r/w modes"));
            _terminals.Add(new NodeTerminal(Direction.Output, RTFifoRefnum, "rt fifo"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Boolean, "created new?"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));

            // Applies the icon size and hotspots at once, so a new element has a usable layout
            // before any view hint arrives.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Child sourcemodel elements of this element.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Returns the XML element name for the sourcemodel element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, RealTimeConstants.RealTimeNamespace); }
        }

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Index follows constructor order, so index 4 is 'size' and yields 10u. Indices
            // without a case, such as 0 'name' or any output, fall through to the base default.
            switch (terminal.Index)
            {
                case 2:
                    return CreateIfNotFoundDefaultValue;
                case 4:
                    return SizeDefaultValue;
                case 5:
                    return DataPointsInWaveformDefaultValue;
                case 6:
                    return ElementsInArrayDefaultValue;
            }
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Factory method to create new instances of this element.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, RealTimeConstants.RealTimeNamespace)]
        static public RTFIFOCreate Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs after the constructor has built the terminals and icon geometry, so the
            // creation info is applied to a fully formed element.
            var element = new RTFIFOCreate();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout, either the fixed icon or a list
            // arrangement. A bounds change only repositions the outputs in the list view, and any
            // other hint leaves the layout as it is.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry(); // The icon view has a fixed size.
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
        /// Keeps the current Left and Top and forces a 40 by 40 box. Hotspots are offsets inside
        /// that box: x=0 is the left edge, x=40 the right, y=0 the top and y=40 the bottom.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);
            // Every child is a NodeTerminal, so the array holds all eleven in constructor order.
            // Removing a terminal without also removing its line below would index past the end.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // 'name', 'type', 'create if not found?' and 'error in' sit on the left edge, 10 units
            // apart from y=5 to y=35.
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(0, 15);
            terminals[2].Hotspot = new SMPoint(0, 25);
            terminals[3].Hotspot = new SMPoint(0, 35);
            // The sizing inputs pair up across the top and bottom edges. 'size' and 'elements in
            // array' sit on top at x=15 and x=25, and 'datapoints in waveform' and 'r/w modes' sit
            // below them on the bottom edge.
            terminals[4].Hotspot = new SMPoint(15, 0);
            terminals[5].Hotspot = new SMPoint(15, 40);
            terminals[6].Hotspot = new SMPoint(25, 0);
            terminals[7].Hotspot = new SMPoint(25, 40);
            // The outputs sit on the right edge at y=5, 15 and 35, level with the input rows on
            // the left.
            terminals[8].Hotspot = new SMPoint(40, 5);
            terminals[9].Hotspot = new SMPoint(40, 15);
            terminals[10].Hotspot = new SMPoint(40, 35);
        }

        #region IDFirBuilderNodeProvider
        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return RTFIFOCreateNode.Create(null);
        }
        #endregion
    }
}
