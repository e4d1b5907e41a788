using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source model for the build waveform node, as it lives on a diagram.
    /// </summary>
    public class BuildWaveformNode : Node, IDfirBuilderNodeProvider
    {
        #region XmlParserFactoryMethod
        
        /// <summary>
        /// Gets the fixed element name of this node
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }
        
        /// <summary>
        /// Creates a new node when an instance of this class is deserialized.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The node instance.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static BuildWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            return new BuildWaveformNode();
        }
        #endregion
        /// <summary>
        /// Gets the Y input terminal.
        /// </summary>
        public NodeTerminal YTerminal { get { return _y; } }
        /// <summary>
        /// Gets the delta time input terminal.
        /// </summary>
        public NodeTerminal DeltaTime { get { return _dt; } }
        /// <summary>
        /// Gets the start time input terminal.
        /// </summary>
        public NodeTerminal StartTime { get { return _t0; } }
        /// <summary>
        /// Gets the attributes input terminal.
        /// </summary>
        public NodeTerminal Attributes { get { return _attributes; } }
        /// <summary>
        /// Gets the output waveform terminal.
        /// </summary>
        public NodeTerminal WaveformOut { get { return _waveformOut; } }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BuildWaveformNode"/> class.
        /// </summary>
        public BuildWaveformNode()
        {
            // The output terminal is inserted first, ahead of the inputs, so terminal order here
            // differs from the order Components yields them in.
            OnComponentInserted(_waveformOut = new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, OutputWaveformTerminalIdentifier));
            OnComponentInserted(_y = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, YTerminalIdentifier));
            OnComponentInserted(_dt = new NodeTerminal(Direction.Input, PFTypes.Double, DeltaTimeTerminalIdentifier));
            OnComponentInserted(_t0 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, StartTimeTerminalIdentifier));
            OnComponentInserted(_attributes = new NodeTerminal(Direction.Input, PFTypes.Variant, AttributesTerminalIdentifier));
            SetIconViewGeometry();
        }
        /// <summary>
        /// Places the terminals on a fixed 40 by 40 icon: inputs take hotspot slots 0 to 3 on the
        /// left edge, and the output sits at slot 0 on the right edge.
        /// </summary>
        void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and resets only the size, so re-running this after a
            // template switch does not move the node.
            Bounds = new SMRect(Left, Top, 40f, 40f);
            _y.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            _dt.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            _t0.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
            _attributes.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            // The output hotspot is computed from Width, so it must come after Bounds is set or it
            // would use the old width.
            _waveformOut.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
        }
        /// <summary>
        /// Gets the components of this node
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // The order here, inputs first and the output last, is the order other code sees the
            // terminals in; changing it can change what the fixed terminal reference serializer
            // writes.
            get
            {
                yield return _y;
                yield return _dt;
                yield return _t0;
                yield return _attributes;
                yield return _waveformOut;
            }
        }
        
        /// <summary>
        /// This method is where any one-time view setup should be done. It is called in the following situations:
        /// 1. When a node is first inserted into a diagram
        /// 2. When a node is being converted between icon/template
        /// 3. When switching between templates, we won't call EnsureView the first time we edit a new template because we call OnViewModelChanged() instead
        /// 4. When the user selects "Reset Item to Original" menu item
        /// 
        /// Note that this can be called multiple times during a node's lifetime, so subclasses/overrides of this function should be wary of stepping on the user's view customizations.
        /// </summary>
        /// <param name="hints"> Hints that tell what triggered this call. Can be null if the caller has no specific information. </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);
            // Geometry is reset only when the call comes from a template change to the icon view,
            // so the user's sizing in other views is left alone.
            if (hints.HasTemplateHint() && Template == ViewElementTemplate.IconView)
            {
                SetIconViewGeometry();
            }
        }
        
        /// <summary>
        /// Gets default value for a data terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The default value for the terminal.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Only dt gets a default here. Every other terminal falls through to the base default,
            // so an unwired dt means a step of 1.0 between samples.
            if (terminal.TerminalIdentifier == DeltaTimeTerminalIdentifier)
            {
                return DeltaTimeDefaultValue;
            }
            
            return base.GetDefaultValueForTerminal(terminal);
        }
        #region IDfirBuilderNodeProvider Methods
        /// <summary>
        /// Build the dfir node for the build waveform node.
        /// </summary>
        /// <param name="terminalInfo">Terminal info containing data and direction for the node's terminals.</param>
        /// <param name="helper">Helper instance containing useful tools for defining the dfir node.</param>
        /// <returns>The best dfir node that models the build waveform node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Only terminalInfo is passed on; the helper is not used by this node.
            return new BuildWaveformDfirImplementation(null, terminalInfo);
        }
        #endregion
        #region Constants
        /// <summary>
        /// Y input terminal.
        /// </summary>
        private readonly NodeTerminal _y;
        /// <summary>
        /// Delta time input terminal.
        /// </summary>
        private readonly NodeTerminal _dt;
        /// <summary>
        /// Start time input terminal.
        /// </summary>
        private readonly NodeTerminal _t0;
        /// <summary>
        /// Attributes input terminal.
        /// </summary>
        private readonly NodeTerminal _attributes;
        /// <summary>
        /// Output waveform terminal.
        /// </summary>
        private readonly NodeTerminal _waveformOut;
        /// <summary>
        /// These identifiers are written to and read from saved files, so renaming one breaks
        /// loading of existing diagrams unless a rename mutation is added.
        /// </summary>
        private const string ElementName = "BuildWaveformNode";
        private const string YTerminalIdentifier = "Y";
        private const string DeltaTimeTerminalIdentifier = "dt";
        private const string StartTimeTerminalIdentifier = "t0";
        private const string AttributesTerminalIdentifier = "attributes";
        private const string OutputWaveformTerminalIdentifier = "output waveform";
        /// <summary>
        /// Used when dt is unwired; 1.0 gives one time unit per sample.
        /// </summary>
        private const double DeltaTimeDefaultValue = 1.0;
        #endregion
        #region Node Terminals Property
        
        /// <summary>
        /// Statically cached PropertySymbol for accessing the NodeTerminals property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<BuildWaveformNode>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
    }
}
