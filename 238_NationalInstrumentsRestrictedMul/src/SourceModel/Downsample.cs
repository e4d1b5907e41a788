using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary> A downsample node. </summary>
    public class Downsample : SampleBase, IMultipleRateNode
    {
        private const string ElementName = "Downsample";
        private const string StreamTerminalId = "stream";
        private const string SamplingFactorTerminalId = "sampling factor";
        private const string DownSampledStreamTerminalId = "downsampled stream";


        /// <summary>
        /// Phase is transacted so edits take part in undo and redo with the rest of the model.
        /// </summary>
        private readonly TransactedProperty<uint> _phase;
        private const string PhasePropertyName = "Phase";
        /// <summary>
        /// Default value for the phase parameter
        /// </summary>
        public const uint DefaultPhase = 0x0u;

        /// <summary>
        /// Symbol for the TransactedProperty methodology wrapper around the underlying Phase parameter.
        /// </summary>
        public static readonly PropertySymbol PhasePropertySymbol = ExposeStaticProperty(
            PhasePropertyName,
            (Downsample obj) => obj.Phase,
            (obj, value) => obj.Phase = (uint)value,
            PropertySerializers.UnsignedIntegerSerializer,
            DefaultPhase);

        /// <summary> Default constructor. </summary>
        public Downsample()
        {
            // The three terminals are created once here and exposed through the read-only
            // overrides below.
            StreamInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, StreamTerminalId);
            SamplingFactorParameterTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, SamplingFactorTerminalId);
            SampledStreamOutputTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, DownSampledStreamTerminalId);
            _phase = new TransactedProperty<uint>(this, PhasePropertyName, DefaultPhase);
        }

        /// <summary> Create the Downsample from XML. </summary>
        /// <param name="elementCreateInfo"> Create information. </param>
        /// <returns> The new instance of the Downsample. </returns>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static Downsample Create(IElementCreateInfo elementCreateInfo)
        {
            var inst = new Downsample();
            inst.Init(elementCreateInfo);
            return inst;
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, Constants.DspDiagramDocument.Namespace);

        /// <summary> Gets the stream input terminal.</summary>
        /// <value> The stream input terminal.</value>
        public override NodeTerminal StreamInputTerminal { get; }

        /// <summary> Gets the sampling factor input terminal.</summary>
        /// <value> The sampling factor input terminal.</value>
        public override NodeTerminal SamplingFactorParameterTerminal { get; }

        /// <summary> Gets the downsampled stream terminal.</summary>
        /// <value> The downsampled stream terminal.</value>
        public override NodeTerminal SampledStreamOutputTerminal { get; }

        /// <inheritdoc/>
        protected override NodeTerminal TokenCountResultTerminal => StreamInputTerminal;

        /// <inheritdoc/>
        public override uint ConfiguredSamplingFactor
        {
            get { return base.ConfiguredSamplingFactor; }
            set
            {
                // Lowering the factor can leave the phase out of range, so it is re-clamped right
                // away. Example: factor 4 with phase 3 changed to factor 2 gives phase 1.
                base.ConfiguredSamplingFactor = value;
                Phase = ConstrainPhase(Phase);
            }
        }

        /// <summary> Returns the phase value after applying the sample factor bounds.</summary>
        /// <remarks>This validation necessarily happens immediately with the recalculation of the
        /// sample factor.  Even though only the Dfir generation depends on the validated value,
        /// we have to enforce the constraint on the model.</remarks>
        /// <param name="value"> The new value. </param>
        /// <returns> The inout value if it is less than the effective sampling factor, the effective sampling factor - 1 otherwise. </returns>
        public uint ConstrainPhase(uint value)
        {
            // the phase must always be less than the sampling factor
            var maxPhase = EffectiveSamplingFactor - 1;
            // Clamps rather than rejects. Example: an effective factor of 4 allows phases 0 to 3,
            // so 7 becomes 3.
            return value <= maxPhase ? value : maxPhase;
        }

        /// <summary> Gets or sets the phase value.</summary>
        /// <value> The phase value.</value>
        public uint Phase
        {
            get { return _phase.Value; }
            set { _phase.Value = value; }
        }

        /// <inheritdoc/>
        public override NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // Passes the configured factor and the phase clamped by ConstrainPhase.
            var dfirNode = DownsampleNode.Create(owningDiagram, ConfiguredSamplingFactor, ConstrainPhase(Phase));
            dfirNode.InitializeActorAttributes(this);
            return dfirNode;
        }

        /// <inheritdoc/>
        public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // The input consumes one block of factor samples per firing. The output and the factor
            // parameter each move one token.
            return nodeTerminal == StreamInputTerminal ? EffectiveSamplingFactor: 1u;
        }
    }
}
