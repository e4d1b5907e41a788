/*
 * Defines a diagram node that builds a digital waveform from a digital table, a time step, a start
 * timestamp and attribute data. The constructor creates five fixed terminals, four inputs and one
 * output, and lays them out for the icon view. EnsureView later reapplies that layout or a list
 * layout, depending on the hints it receives. When the dt input is left unwired, the node supplies
 * 1.0 for it. At compile time the node is turned into a dataflow implementation that receives the
 * terminal information.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Compiler;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    public class BuildDigitalWaveform : Node, IDfirBuilderNodeProvider
    {
        public const string ElementName = "BuildDigitalWaveform";
        /// <summary>
        /// Holds exactly five terminals in a fixed order; SetIconViewGeometry addresses them by
        /// index 0 to 4, so reordering these items moves their hotspots.
        /// </summary>
        private readonly FiveItemEnumerable<Element> _terminals;
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<BuildDigitalWaveform>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        const double DeltaTimeDefaultValue = 1.0;
        const string DeltaTimeTerminalIdentifier = "dt";

        protected BuildDigitalWaveform()
        {
            _terminals = new FiveItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Input, PFTypes.DigitalTable, "Y");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, DeltaTimeTerminalIdentifier);
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "t0");
            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.Variant, "attributes");
            _terminals.Item4 = new NodeTerminal(Direction.Output, PFTypes.DigitalWaveform, "output waveform");

            SetIconViewGeometry();
        }

        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlUtilities.LVNamespace); }
        }

        [XmlParserFactoryMethod(ElementName, XmlUtilities.LVNamespace)]
        public static BuildDigitalWaveform Create(IElementCreateInfo elementCreateInfo)
        {
            BuildDigitalWaveform node = new BuildDigitalWaveform();
            node.Init(elementCreateInfo);
            return node;
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout, icon or list, while a bounds-only
            // change just re-spreads the outputs in list view.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // Force geometry to Icon Template geometry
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

        private void SetIconViewGeometry()
        {
            // The icon is 40 by 40; the four inputs sit on the left edge at y 5, 15, 25 and 35,
            // ten units apart, and the single output sits on the right edge at the vertical
            // middle, y 20.
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Inputs
            nodeTerminals[0].Hotspot = new SMPoint(0, 5);
            nodeTerminals[1].Hotspot = new SMPoint(0, 15);
            nodeTerminals[2].Hotspot = new SMPoint(0, 25);
            nodeTerminals[3].Hotspot = new SMPoint(0, 35);
            // Outputs
            nodeTerminals[4].Hotspot = new SMPoint(40, 20);
        }

        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // An unwired dt terminal reads 1.0; every other terminal falls back to the base node's
            // default.
            if (terminal.TerminalIdentifier == DeltaTimeTerminalIdentifier)
            {
                return DeltaTimeDefaultValue;
            }
            return base.GetDefaultValueForTerminal(terminal);
        }

        NationalInstruments.Dfir.Node IDfirBuilderNodeProvider.BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes the terminal info through to the dataflow implementation; the helper argument
            // is not used.
            return new Dfir.BuildWaveformDfirImplementation(null, terminalInfo);
        }
    }
}
