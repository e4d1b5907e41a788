/*
 * Defines a diagram node that takes a double array, a delta time, a start time and a variant of
 * attributes, and outputs a double analog waveform. The constructor creates the five terminals in
 * a fixed order. The typed terminal properties and the icon-view hotspots both index into that
 * order, so reordering the list changes all three together. EnsureView reapplies the icon layout
 * when the default template is chosen, and GetDefaultValueForTerminal supplies 1.0 for an unwired
 * dt input. BuildDfirNode hands the terminal information to a Dfir.BuildWaveformNode for
 * compilation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    //------------------------------------------------------------------------------------------
    /// <summary> BuildWaveform class. </summary>
    public class BuildWaveform : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Owns the five terminals: positions 0 to 3 are the inputs Y, dt, t0 and attributes, and
        /// position 4 is the output waveform.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Must match the name in the factory attribute on Create, so that elements written through
        /// XmlElementName are parsed back into this class.
        /// </summary>
        private const string ElementName = "BuildWaveformNode";

        #region Plugin Constants
        /// <summary>
        /// Terminal identifiers. The dt identifier is also compared in GetDefaultValueForTerminal,
        /// so renaming it changes which terminal gets the default.
        /// </summary>
        private const string YTerminalIdentifier = "Y";
        private const string DeltaTimeTerminalIdentifier = "dt";
        private const string StartTimeTerminalIdentifier = "t0";
        private const string AttributesTerminalIdentifier = "attributes";
        private const string OutputWaveformTerminalIdentifier = "output waveform";
        /// <summary>
        /// Value reported for an unwired dt terminal, giving a spacing of 1.0 between samples.
        /// </summary>
        private const double DeltaTimeDefaultValue = 1.0;
        #endregion

        #region Constructors
        /// <summary>
        /// Registers Create as the parser factory for BuildWaveformNode elements in the LabVIEW VI
        /// namespace.
        /// </summary>
        [XmlParserFactoryMethodAttribute("BuildWaveformNode", "http://www.ni.com/LabVIEW.VI")]
        public static BuildWaveform Create(IElementCreateInfo elementCreateInfo)
        {
            // The element create info is not used here; all setup happens in the constructor.
            return new BuildWaveform();
        }

        /// <summary> BuildWaveform constructor.</summary>
        public BuildWaveform() 
        {
            // Passing this as owner makes the node the parent of each terminal. The collection
            // order fixes the indices used by the properties and by SetIconViewGeometry.
            _terminals = new OwnerComponentCollection(this)
                {
                    new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, YTerminalIdentifier),
                    new NodeTerminal(Direction.Input, SolvaNia.Double, DeltaTimeTerminalIdentifier),
                    new NodeTerminal(Direction.Input, SolvaNia.Timestamp, StartTimeTerminalIdentifier),
                    new NodeTerminal(Direction.Input, SolvaNia.Variant, AttributesTerminalIdentifier),
                    new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, OutputWaveformTerminalIdentifier)
                };

            // Gives a new node its icon layout immediately, before any view hint arrives.
            SetIconViewGeometry();
        }

        /// <summary> Set the geometry of the node in the icon view.</summary>
        private void SetIconViewGeometry()
        {
            // Sets a 40 by 40 box at the current position before the hotspots are placed, so the
            // Width passed for the output hotspot is read after the resize.
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The four inputs take the small-terminal input slots 0 to 3 in the same order as the
            // collection, and the output takes output slot 0 on the right edge.
            terminals[0].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            terminals[1].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            terminals[2].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
            terminals[3].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            terminals[4].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
        }

        #endregion

        #region Properties
        /// <summary><para>Gets the terminal for the Array input.</para></summary>
        public NodeTerminal ArrayInTerminal => (NodeTerminal)_terminals[0];

        /// <summary><para>Gets the terminal for the Delta Time input.</para></summary>
        public NodeTerminal DeltaTimeTerminal => (NodeTerminal)_terminals[1];

        /// <summary><para>Gets the terminal for the Start Time input.</para></summary>
        public NodeTerminal StartTimeTerminal => (NodeTerminal)_terminals[2];

        /// <summary><para>Gets the terminal for the Attributes input.</para></summary>
        public NodeTerminal AttributesTerminal => (NodeTerminal)_terminals[3];

        /// <summary><para>Gets the terminal for the Waveform output.</para></summary>
        public NodeTerminal WaveformOutTerminal => (NodeTerminal)_terminals[4];
        #endregion

        #region Overridable Methods
        #region Element overrides
        /// <inheritdoc cref="Element.XmlElementName"/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <inheritdoc cref="Node.Components"/>
        public override IEnumerable<Element> Components => _terminals;
        #endregion

        /// <inheritdoc cref="Node.EnsureView" />
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);

            // Only a template hint that selects the default template re-runs the icon layout;
            // other hints and templates keep the layout the base class produced.
            if (hints.HasTemplateHint() && Template == ViewElementTemplate.Default)
            {
                SetIconViewGeometry();
            }
        }

        /// <inheritdoc cref="SourceModel.Node.GetDefaultValueForTerminal" />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Identifiers are compared as strings, so only the dt terminal gets 1.0; for example,
            // an unwired t0 falls through to the base default.
            if (terminal.TerminalIdentifier == DeltaTimeTerminalIdentifier)
            {
                return DeltaTimeDefaultValue;
            }
            return base.GetDefaultValueForTerminal(terminal);
        }

        #endregion

        #region IDfirBuilderNodeProvider Methods
        /// <inheritdoc cref="IDfirBuilderNodeProvider.BuildDfirNode" />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Passes the terminal infos straight to the Dfir node; the helper is not used.
            return new Dfir.BuildWaveformNode(null, terminalInfo.TerminalInfos);
        }
        #endregion

        #region Static Fields
        /// <summary>
        /// Exposes the node's fixed terminals as a dynamic property, serialized through
        /// PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<BuildWaveform>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #endregion
    }
}
