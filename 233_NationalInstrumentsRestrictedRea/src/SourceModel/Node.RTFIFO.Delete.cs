/*
 * Defines the editor model of the node that destroys an RT FIFO. It has four fixed terminals
 * (refnum, 'force destroy?', 'error in', 'error out'), a false default for the unwired force flag,
 * a 40 by 40 icon layout and XML persistence under the RealTime namespace. Create builds the
 * terminals and geometry and then calls Init with the creation info. GetDefaultValueForTerminal
 * and SetIconViewGeometry rely on the terminal order by position, so all three must change
 * together. BuildDfirNode maps the element to its compiler node.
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
    /// SourceModel element for the RTFIFODelete Node.
    /// </summary>
    public class RTFIFODelete : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Node Terminals Property Symbol.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<RTFIFODelete>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The element name for this element.
        /// </summary>
        public const string ElementName = "RTFIFODelete";

        /// <summary>
        /// Returned for terminal index 1, 'force destroy?', when that input is unwired.
        /// </summary>
        private const bool ForceDestroyDefaultValue = false;

        /// <summary>
        /// Holds exactly four terminals in Item0 to Item3, which is all this node has. Item order
        /// sets each position, and only the last item is an output.
        /// </summary>
        private readonly NationalInstruments.SourceModel.FourItemEnumerable<NationalInstruments.SourceModel.Element> _terminals;

        private RTFIFODelete()
        {
            _terminals = new NationalInstruments.SourceModel.FourItemEnumerable<NationalInstruments.SourceModel.Element>
            {
                Item0 = new NodeTerminal(Direction.Input, RTFifoRefnum, "rt fifo"),
                Item1 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "force destroy?"),
                Item2 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in"),
                Item3 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out")
            };

            // Applies the fixed icon layout at construction, so a fresh element is laid out before
            // any view hint.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Child sourcemodel elements of this element.
        /// </summary>
        public override IEnumerable<NationalInstruments.SourceModel.Element> Components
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
            // Only index 1 has a node-specific default. The refnum, both error terminals and any
            // other index get the base default.
            switch (terminal.Index)
            {
                case 1:
                    return ForceDestroyDefaultValue;
            }
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Factory method to create new instances of this element.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, RealTimeConstants.RealTimeNamespace)]
        static public RTFIFODelete Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new RTFIFODelete();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint gives either the fixed icon geometry or a full list arrangement. A
            // bounds hint alone rearranges only the outputs, and any other hint changes nothing.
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
        /// Sizes the node to 40 by 40 at its current Left and Top; the hotspots below are offsets
        /// inside that box.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);
            // The array holds four entries in Item order, and indices 0 to 3 below must match it.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Inputs go on the left edge at y=5, 25 and 35, leaving y=15 free. 'error out' sits
            // opposite 'error in' on the right edge at y=35.
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(0, 25);
            terminals[2].Hotspot = new SMPoint(0, 35);
            terminals[3].Hotspot = new SMPoint(40, 35);
        }

        #region IDFirBuilderNodeProvider
        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return RTFIFODeleteNode.Create(null);
        }
        #endregion
    }
}
