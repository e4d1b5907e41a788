/*
 * Models a node that takes one analog waveform and reports its maximum and minimum values as
 * doubles and their indexes as 32-bit integers. The constructor creates all five terminals in a
 * fixed order and stores them in _terminals, which backs the terminal accessors, Components and
 * the icon layout, so each of these depends on the same positions. Create, registered for the
 * WaveformArrayMaxAndMin element, constructs the node and then calls Initialize, which reports
 * each terminal as an inserted component. BuildDfirNode supplies the compiled node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Waveform Array Max and Min is NI:WaveformArrayMaxAndMin
    /// </summary>
    [ExportOverloadInformation("NI:ArrayMaxAndMin")]
    public sealed class WaveformArrayMaxAndMin : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Fixed, read-only list in the order input, max value, max index, min value, min index;
        /// every accessor and hotspot reads it by position, so reordering the constructor's
        /// arguments changes them all.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        private const string ArrayTerminalIdentifier = "array";
        private const string MaxValueTerminalIdentifier = "max value";
        private const string MaxIndexTerminalIdentifier = "max index(es)";
        private const string MinValueTerminalIdentifier = "min value";
        private const string MinIndexTerminalIdentifier = "min index(es)";
        private const string ElementName = "WaveformArrayMaxAndMin";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Create an element
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveformArrayMaxAndMin Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction builds the terminals; Initialize must follow so they are reported as
            // components.
            var ret = new WaveformArrayMaxAndMin();
            ret.Initialize(elementCreateInfo);
            return ret;
        }

        /// <summary>
        /// ctor
        /// </summary>
        private WaveformArrayMaxAndMin()
        {
            NodeTerminal input = new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, ArrayTerminalIdentifier);
            NodeTerminal outMaxValue = new NodeTerminal(Direction.Output, SolvaNia.Double, MaxValueTerminalIdentifier);
            NodeTerminal outMaxIndex = new NodeTerminal(Direction.Output, SolvaNia.Int32, MaxIndexTerminalIdentifier);
            NodeTerminal outMinValue = new NodeTerminal(Direction.Output, SolvaNia.Double, MinValueTerminalIdentifier);
            NodeTerminal outMinIndex = new NodeTerminal(Direction.Output, SolvaNia.Int32, MinIndexTerminalIdentifier);
            _terminals = ReadOnlyList.Create(input, outMaxValue, outMaxIndex, outMinValue, outMinIndex);
            SetIconViewGeometry();
        }

        private void SetIconViewGeometry()
        {
            // Fixes the icon at 40 by 40: the input sits on the left edge at y 5 and the four
            // outputs on the right edge at x 40, spaced 10 apart from y 5 to y 35 in the order max
            // value, max index, min value, min index.
            Bounds = new SMRect(Left, Top, 40f, 40f);
            Terminal[] array = _terminals.OfType<NodeTerminal>().ToArray<NodeTerminal>();
            array[0].Hotspot = new SMPoint(0f, 5f);
            array[1].Hotspot = new SMPoint(40f, 5f);
            array[2].Hotspot = new SMPoint(40f, 15f);
            array[3].Hotspot = new SMPoint(40f, 25f);
            array[4].Hotspot = new SMPoint(40f, 35f);
        }

        /// <summary>
        /// Gets the array in terminal
        /// </summary>
        public NodeTerminal ArrayInTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the Max Value out terminal
        /// </summary>
        public NodeTerminal MaxValueTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Gets the Max Index out terminal
        /// </summary>
        public NodeTerminal MaxIndexTerminal
        {
            get
            {
                return _terminals[2];
            }
        }

        /// <summary>
        /// Gets the Min Value out terminal
        /// </summary>
        public NodeTerminal MinValueTerminal
        {
            get
            {
                return _terminals[3];
            } 
        }

        /// <summary>
        /// Gets the Min Index out terminal
        /// </summary>
        public NodeTerminal MinIndexTerminal
        {
            get
            {
                return _terminals[4];
            }
        }

        /// <summary>
        /// Gets the Parts of the element
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // Exposes exactly the five terminals as the node's children.
                return _terminals;
            }
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            // Base initialization runs first, then OnComponentInserted is called once per terminal
            // from Components, since the terminals were created in the constructor before
            // initialization.
            base.Initialize(info);
            foreach (Element terminal in Components)
            {
                OnComponentInserted(terminal);
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins: the icon template restores the 40 by 40 layout and any other
            // template uses the list layout. A bounds-only hint moves the outputs to the right
            // side through TerminalHotspots; without either hint the node is left as is.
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
                TerminalHotspots.ArrangeOutputsOnRight(this);
            }
        }

        /// <summary>
        /// Symbol that gives access to the Node Terminals Property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<WaveformArrayMaxAndMin>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Builds Dfir node for waveform array max and min node.
        /// </summary>
        /// <param name="terminalInfo">Mapping from terminals to their terminal info</param>
        /// <param name="helper">Helper object for Dfir node builder</param>>
        /// <returns>Dfir node for the WFArrayMaxAndMin primitive</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Produces the compiler-side node through WaveformArrayMaxAndMinNode.Create with a
            // null argument.
            return WaveformArrayMaxAndMinNode.Create(null);
        }
    }
}
