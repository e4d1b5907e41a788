/*
 * Defines the editor model of the node that writes to an RT FIFO. It has nine fixed terminals,
 * defaults of 0 for the timeout and true for 'overwrite on timeout', a 40 by 40 icon layout and
 * XML persistence under the RealTime namespace. Create builds the terminals and geometry and then
 * calls Init with the creation info. GetDefaultValueForTerminal and SetIconViewGeometry address
 * terminals by their constructor position, so all three must be kept in step. BuildDfirNode maps
 * the element to its compiler node.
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
    /// SourceModel element for the RTFIFOWrite Node.
    /// </summary>
    public class RTFIFOWrite : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Node Terminals Property Symbol.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<RTFIFOWrite>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The element name for this element.
        /// </summary>
        public const string ElementName = "RTFIFOWrite";

        /// <summary>
        /// For unwired inputs, index 2 'timeout in ms' gets 0 and index 4 'overwrite on timeout'
        /// gets true.
        /// </summary>
        private const int TimeoutDefaultValue = 0;
        private const bool OverwriteOnTimeoutDefaultValue = true;

        /// <summary>
        /// Nine terminals in insertion order. 'overwrite on timeout' is an input at index 4, placed
        /// after 'error in', so the outputs start at index 5 with 'number of elements'.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        private RTFIFOWrite()
        {
            _terminals = new OwnerComponentCollection(this);
            _terminals.Add(new NodeTerminal(Direction.Input, RTFifoRefnum, "rt fifo"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, "element"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, "timeout in ms"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, "error in"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Boolean, "overwrite on timeout"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.UInt32, "number of elements"));
            _terminals.Add(new NodeTerminal(Direction.Output, RTFifoRefnum, "rt fifo out"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Boolean, "timed out?"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, "error out"));

            // Applies the fixed icon layout at construction, so a new element has hotspots before
            // any view hint.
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
            // For example, index 4 yields true, while index 5, an output, has no case and falls to
            // the base default.
            switch (terminal.Index)
            {
                case 2:
                    return TimeoutDefaultValue;
                case 4:
                    return OverwriteOnTimeoutDefaultValue;
            }
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Factory method to create new instances of this element.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, RealTimeConstants.RealTimeNamespace)]
        static public RTFIFOWrite Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new RTFIFOWrite();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint gives either the fixed icon or a full list arrangement. A bounds
            // hint alone only rearranges the outputs, and any other hint leaves the layout
            // unchanged.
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
        /// Forces a 40 by 40 box at the current Left and Top; hotspots are offsets inside it,
        /// indexed in constructor order.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The four leading inputs run down the left edge from y=5 to y=35.
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(0, 15);
            terminals[2].Hotspot = new SMPoint(0, 25);
            terminals[3].Hotspot = new SMPoint(0, 35);
            // Index 4, the 'overwrite on timeout' input, and index 5, the 'number of elements'
            // output, both sit on the bottom edge, at x=15 and x=30.
            terminals[4].Hotspot = new SMPoint(15, 40);
            terminals[5].Hotspot = new SMPoint(30, 40);
            // The remaining outputs sit on the right edge at y=5, 25 and 35, leaving y=15 free.
            terminals[6].Hotspot = new SMPoint(40, 5);
            terminals[7].Hotspot = new SMPoint(40, 25);
            terminals[8].Hotspot = new SMPoint(40, 35);
        }

        #region IDFirBuilderNodeProvider
        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return RTFIFOWriteNode.Create(null);
        }
        #endregion
    }
}
