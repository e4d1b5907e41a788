namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    using NationalInstruments;
    using NationalInstruments.Core;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using System.Collections.Generic;

    /// <summary>
    /// Base class for Sample and MinMaxDecimation as both these actors have same terminal behavior.
    /// </summary>
    public abstract class SampleBase : BaseNode, IDspNodeDfirGenerator, IDataTypeReflectionNode, IAdornerOptions
    {
        /// <summary>
        /// Default sampling factor.
        /// </summary>
        private const uint DefaultSamplingFactor = 2;

        /// <summary>
        /// The default node width.
        /// </summary>
        private const float NodeWidth = 30f;

        /// <summary>
        /// The default node height.
        /// </summary>
        private const float NodeHeight = 20f;

        /// <summary>
        /// Hotspot for the stream input terminal.
        /// </summary>
        private static readonly SMPoint _streamInputTerminalHotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);

        /// <summary>
        /// Hotspot for the parameter terminal.
        /// </summary>
        private static readonly SMPoint _samplingFactorParameterTerminalHotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 1);

        /// <summary>
        /// Hotspot for the output terminal.
        /// </summary>
        private static readonly SMPoint _sampledStreamOutputTerminalHotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, NodeWidth, 0);

        /// <summary>
        /// The default terminal values.
        /// </summary>
        private static readonly IDictionary<string, object> _terminalDefaultValues = new Dictionary<string, object>() { { @"sampling factor", 2 } };

        /// <summary>
        /// The sampling factor property name.
        /// </summary>
        public static readonly string SamplingFactorPropertyName = @"SamplingFactor".NotLocalized();

        /// <summary>
        /// The sampling factor property symbol.
        /// </summary>
        public static readonly PropertySymbol SamplingFactorPropertySymbol = ExposeStaticProperty<SampleBase>(SamplingFactorPropertyName, obj => obj.ConfiguredSamplingFactor, (obj, value) => obj.ConfiguredSamplingFactor = (uint)value, PropertySerializers.UnsignedIntegerSerializer, DefaultSamplingFactor);

        /// <summary>
        /// Transacted property for the sampling factor.
        /// </summary>
        private readonly TransactedProperty<uint> _samplingFactor;

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleBase"/> class.
        /// </summary>
        protected SampleBase()
        {
            // Starts at 2 under the same property name, matching the default the property symbol
            // reports.
            _samplingFactor = new TransactedProperty<uint>(this, SamplingFactorPropertyName, DefaultSamplingFactor);
        }

        /// <summary>
        /// Gets or sets the configured sampling factor.
        /// </summary>
        public virtual uint ConfiguredSamplingFactor
        {
            get { return _samplingFactor.Value; }
            // The property symbol's setter also goes through here, so saved values that are loaded
            // are coerced the same way as edits.
            set { _samplingFactor.Value = ModelHelpers.CoerceStreamLength(value); }
        }

        /// <summary>
        /// Gets the StreamInput terminal on the Sample node.
        /// </summary>
        public abstract NodeTerminal StreamInputTerminal { get; }

        /// <summary>
        /// Gets the SamplingFactor parameter terminal on the Sample node.
        /// </summary>
        public abstract NodeTerminal SamplingFactorParameterTerminal { get; }

        /// <summary>
        /// Gets the SampledStreamOutput terminal on the Sample node.
        /// </summary>
        public abstract NodeTerminal SampledStreamOutputTerminal { get; }

        /// <summary>
        /// Gets the result terminal on the Sample node.
        /// </summary>
        protected abstract NodeTerminal TokenCountResultTerminal { get; }

        /// <summary>
        /// Creates a DFIR node for this actor.
        /// </summary>
        /// <param name="owningDiagram">The diagram in which the node is going to be created.</param>
        /// <returns>Reference to the created node.</returns>
        public abstract NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram);

        /// <summary>
        /// Gets all the children of this node.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // Only these three terminals are reported as children, and
                // TokenCountResultTerminal is not among them.
                yield return StreamInputTerminal;
                yield return SamplingFactorParameterTerminal;
                yield return SampledStreamOutputTerminal;
            }
        }

        /// <summary>
        /// Gets the terminal default values.
        /// </summary>
        protected override IDictionary<string, object> TerminalDefaultValues
        {
            get { return _terminalDefaultValues; }
        }

        /// <summary>
        /// Sets the icon view geometry.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            Width = NodeWidth;
            Height = NodeHeight;
            // The output hotspot was computed once from NodeWidth, so it sits on the right edge
            // only while Width stays 30.
            StreamInputTerminal.Hotspot = _streamInputTerminalHotspot;
            SamplingFactorParameterTerminal.Hotspot = _samplingFactorParameterTerminalHotspot;
            SampledStreamOutputTerminal.Hotspot = _sampledStreamOutputTerminalHotspot;
        }

        /// <summary>
        /// Gets the sampling factor used for compilation.
        /// Value of configured sampling factor is returned when the Parameter terminal is not connected or the model has not been compiled.
        /// Value of upstream parameter (might be through node inlining) is returned when Parameter terminal is connected and the model has been compiled.
        /// </summary>
        public uint EffectiveSamplingFactor
        {
            get
            {
                // Without a diagram model there are no token counts, so the upstream parameter
                // value is used, falling back to ConfiguredSamplingFactor. With a model, an
                // unconnected terminal always yields the configured value, and a calculated count
                // on TokenCountResultTerminal wins over the upstream value.
                if (DspDiagramModel != null)
                {
                    if (!SamplingFactorParameterTerminal.Connected)
                    {
                        return ConfiguredSamplingFactor;
                    }

                    return DspDiagramModel.HasCalculatedTokenCount(TokenCountResultTerminal) ?
                        DspDiagramModel.GetDisplayTokenCount(TokenCountResultTerminal) :
                        ParameterPort.GetUpstreamParameterDisplayValue(SamplingFactorParameterTerminal, ConfiguredSamplingFactor);
                }

                return ParameterPort.GetUpstreamParameterDisplayValue(SamplingFactorParameterTerminal, ConfiguredSamplingFactor);
            }
        }

        /// <summary>
        /// Called each time the data type on a terminal is reflected.
        /// </summary>
        public void TerminalDataTypesReflected()
        {
            // The sampling factor itself is not changed here. The notification lets listeners
            // re-read values that depend on it after terminal types change.
            TransactionRecruiter.EnlistPropertyChanged(this, SamplingFactorPropertyName);
        }

        /// <summary>
        /// Determines whether the specified node terminal is a parameter terminal.
        /// </summary>
        /// <param name="terminal">The node terminal to check.</param>
        /// <returns>
        /// <c>true</c> if the specified node terminal is a parameter terminal; otherwise, <c>false</c>.
        /// </returns>
        public bool IsParameterTerminal(NodeTerminal terminal)
        {
            // This is a reference comparison, so the stream input and output terminals never count
            // as parameters.
            return terminal == this.SamplingFactorParameterTerminal;
        }
    }
}
