/*
 * Defines a diagram node that takes a one-dimensional double array, a double time step, a start
 * timestamp and a variant of attributes, and produces a double analog waveform. The constructor
 * creates the five terminals, registers each one as a component, and lays them out on a 40 by 40
 * icon. EnsureView repeats that layout when the icon template is applied. The XML factory builds a
 * node and then calls Init on it. For compilation, BuildDfirNode wraps the terminal wiring info in
 * a dfir implementation, and GetDefaultValueForTerminal supplies 1 as the default for dt.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Constructs a waveform.
    /// </summary>
    public class BuildWaveformNode : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        private const string YTerminalIdentifier = "Y";
        /// <summary>
        /// GetDefaultValueForTerminal matches this string against the terminal identifier, so
        /// changing it changes which terminal receives the default of 1.
        /// </summary>
        private const string DeltaTimeTerminalIdentifier = "dt";
        private const string StartTimeTerminalIdentifier = "t0";
        private const string AttributesTerminalIdentifier = "attributes";
        private const string OutputWaveformTerminalIdentifier = "output waveform";

        private readonly NodeTerminal _y;
        private readonly NodeTerminal _dt;
        private readonly NodeTerminal _t0;
        private readonly NodeTerminal _attributes;
        private readonly NodeTerminal _waveformOut;
        /// <summary>
        /// Returned boxed as the double 1.0 for the dt terminal.
        /// </summary>
        private const double DeltaTimeDefaultValue = 1;
        private const string ElementName = "BuildWaveformNode";
        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Whether node terminals have been persisted in the order they
        /// are declared in DeclaredNodeTerminalsProperty.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<BuildWaveformNode>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static BuildWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor creates and lays out all terminals before Init applies the create
            // info to the node.
            var node = new BuildWaveformNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Default ctor.
        /// </summary>
        public BuildWaveformNode()
        {
            // Each terminal is assigned to its readonly field inside the call, so the field and
            // the registered component are the same instance.
            OnComponentInserted(_waveformOut = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, OutputWaveformTerminalIdentifier));
            OnComponentInserted(_y = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, YTerminalIdentifier));
            OnComponentInserted(_dt = new NodeTerminal(Direction.Input, PFTypes.Double, DeltaTimeTerminalIdentifier));
            OnComponentInserted(_t0 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, StartTimeTerminalIdentifier));
            OnComponentInserted(_attributes = new NodeTerminal(Direction.Input, PFTypes.Variant, AttributesTerminalIdentifier));

            SetIconViewGeometry();
        }

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and fixes the size at 40 by 40. This must run before
            // the output hotspot is set, because that hotspot reads Width.
            Bounds = new Core.SMRect(Left, Top, 40, 40);

            // Slot indices 0 to 3 stack the inputs in the order y, dt, t0, attributes.
            _y.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Medium, 0);
            _dt.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Medium, 1);
            _t0.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Medium, 2);
            _attributes.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Medium, 3);
            // Width is 40 after the bounds assignment above, so the output sits on the right edge
            // in the first slot.
            _waveformOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Medium, Width, 0);
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                // Yields the inputs in slot order and the output last, which is not the order in
                // which they were inserted.
                yield return _y;
                yield return _dt;
                yield return _t0;
                yield return _attributes;
                yield return _waveformOut;
            }
        }

        /// <summary>
        /// Gets the Y terminal.
        /// </summary>
        public NodeTerminal YTerminal => _y;

        /// <summary>
        /// Gets the Delta Time terminal.
        /// </summary>
        public NodeTerminal DeltaTime => _dt;

        /// <summary>
        /// Gets the Start Time terminal.
        /// </summary>
        public NodeTerminal StartTime => _t0;

        /// <summary>
        /// Gets the Attributes terminal.
        /// </summary>
        public NodeTerminal Attributes => _attributes;

        /// <summary>
        /// Gets the Waveform Out terminal.
        /// </summary>
        public NodeTerminal WaveformOut => _waveformOut;

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);

            // The icon layout is reapplied only when a template hint arrives and the template is
            // Icon. In every other case the base layout stands.
            if (hints.HasTemplateHint() && Template == ViewElementTemplate.Icon)
            {
                SetIconViewGeometry();
            }
        }

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            if (terminal.TerminalIdentifier == DeltaTimeTerminalIdentifier)
            {
                return DeltaTimeDefaultValue;
            }
            // Every terminal other than dt falls back to the base default.
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Construct the Dfir node
        /// </summary>
        /// <param name="terminalInfo">Info on how to connect the created node</param>
        /// <param name="helper">The helper class</param>
        /// <returns>The created node</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Only terminalInfo is passed on, and the helper is not used here.
            return new BuildWaveformDfirImplementation(null, terminalInfo);
        }
    }
}
